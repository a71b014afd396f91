using System;
using System.Configuration;
using System.Web.Configuration;

namespace GARTATRO
{
    /// <summary>
    /// Keeps the database password out of plain sight: the connectionStrings section of
    /// web.config is stored encrypted by the framework's protected configuration.
    /// </summary>
    public static class PasswordChanger
    {
        /// <summary>
        /// Encrypts the connectionStrings section once; an already protected section is left as it
        /// is. Mono can write a protected section but cannot read one back (tried: its RSA provider
        /// fails to decrypt), so under Mono the section stays plain. Failures are logged.
        /// </summary>
        public static void EncryptConnectionString()
        {
            try
            {
                if (Type.GetType("Mono.Runtime") != null)
                    return;

                Configuration config = WebConfigurationManager.OpenWebConfiguration("~");
                ConfigurationSection section = config.GetSection("connectionStrings");
                if (section != null && !section.SectionInformation.IsProtected)
                {
                    section.SectionInformation.ProtectSection("DataProtectionConfigurationProvider");
                    config.Save();
                }
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "EncryptConnectionString");
            }
        }
    }
}
