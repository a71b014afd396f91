using System;
using System.DirectoryServices.ActiveDirectory;

namespace GARTATRO
{
    /// <summary>
    /// The Windows domain this machine belongs to. A machine in no domain (a workgroup machine, or
    /// a host where the domain services are not there at all) gives IsInDomain false, and its
    /// "domain" is then its own machine name, as for a local account.
    /// </summary>
    public static class NetUtil
    {
        public static bool IsInDomain()
        {
            return ComputerDomain() != null;
        }

        /// <summary>The short (NetBIOS-style) name of the domain: the first label of its DNS name.</summary>
        public static string GetDomain()
        {
            string domain = ComputerDomain();
            return domain == null ? Environment.MachineName : domain.Split('.')[0].ToUpperInvariant();
        }

        /// <summary>The full DNS name of the domain, as PrincipalContext takes it.</summary>
        public static string OurDomain()
        {
            return ComputerDomain() ?? Environment.MachineName;
        }

        private static string ComputerDomain()
        {
            try
            {
                using (Domain domain = Domain.GetComputerDomain())
                    return domain.Name;
            }
            catch (Exception)
            {
                // ActiveDirectoryObjectNotFoundException when the machine is in no domain; other
                // runtimes throw their own kind when they have no domain services.
                return null;
            }
        }
    }
}
