using System.Configuration;

namespace GARTATRO.Properties
{
    /// <summary>
    /// The site's stored license keys, read from the appSettings of web.config ("licensekey" for
    /// the main key, "licensekeyDE" for the agent key; CF.LicenseSaveKey writes the first). An
    /// absent setting reads as an empty key.
    /// </summary>
    public sealed class Settings
    {
        private static readonly Settings defaultInstance = new Settings();

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        public string licensekey
        {
            get { return ConfigurationManager.AppSettings["licensekey"] ?? ""; }
        }

        public string licensekeyDE
        {
            get { return ConfigurationManager.AppSettings["licensekeyDE"] ?? ""; }
        }
    }
}
