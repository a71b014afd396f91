/*
 * Static string helpers that parse the text through IpAddressWrapperFactory and pass the query to
 * the resulting IPv4 or IPv6 wrapper. Null, blank or unparsable input gives null from the numeric
 * helper and false from each boolean check.
 */
using System.Diagnostics.CodeAnalysis;

namespace Ralvorix.Core.IpAddresses
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public class IpTools
    {
        public static long? IPtoIPnumeric(string ipAddress)
        {
            var ip = IpAddressWrapperFactory.Build(ipAddress);
            return ip?.ToNumeric();
        }

        public static bool IsPublicIp(string ipAddress)
        {
            var ip = IpAddressWrapperFactory.Build(ipAddress);
            // Unparsable input counts as not public, so IsPrivate is only called on a real
            // wrapper.
            return ip != null && !ip.IsPrivate();
        }

        public static bool IsLoopBack(string ipAddress)
        {
            var ip = IpAddressWrapperFactory.Build(ipAddress);
            return ip?.IsLoopback() ?? false;
        }

        public static bool IsLinkLocal(string ipAddress)
        {
            var ip = IpAddressWrapperFactory.Build(ipAddress);
            return ip?.IsLinkLocal() ?? false;
        }
    }
}
