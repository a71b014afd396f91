using System.Net;
using System.Net.Sockets;

namespace Ralvorix.Core.IpAddresses
{
    /// <summary>
    /// Create IP address wrappers from string or System.Net.IPAddress 
    /// </summary>
    /// 
    /// <remarks>
    /// There are no global implicit conversions from string and IIPAddressWrapper to System.Net.IPAddress because they would
    /// introduce extra errors.
    /// So the code won't silently fail, you have to wrap your IPAddress objects or tell this factory you have a string...
    /// </remarks>
    /// 
    /// <example>
    /// //either way returns an IPv4AddressWrapper
    /// var ip4InBadForm = "10.0.0.0";
    /// var ip1 = IpAddressWrapperFactory.Build(ip4InBadForm);
    /// var ip2 = IpAddressWrapperFactory.Build(IPAddress.Parse(ip4InBadForm));
    /// 
    /// //both return an IPv6AddressWrapper
    /// var ip6InBadForm = "::";
    /// var ip3 = IpAddressWrapperFactory.Build(ip6InBadForm);
    /// var ip4 = IpAddressWrapperFactory.Build(IPAddress.Parse(ip6InBadForm));
    /// </example>
    public class IpAddressWrapperFactory
    {
        public static IIpAddressWrapper Build(string ip)
        {
            // Blank input gives null without parsing, so callers only need to check for null.
            if (string.IsNullOrWhiteSpace(ip))
                return null;

            if (!IPAddress.TryParse(ip, out var parsed))
                return null;

            // A parsed address always reaches this overload, which picks the wrapper by family.
            return Build(parsed);
        }

        public static IIpAddressWrapper Build(IPAddress ip)
        {
            if (ip == null)
                return null;

            switch (ip.AddressFamily)
            {
                case AddressFamily.InterNetwork:
                    return new Ipv4AddressWrapper(ip);

                case AddressFamily.InterNetworkV6:
                    return new Ipv6AddressWrapper(ip);

                // Any other address family gives null, the same result as unparsable text.
                default:
                    return null;
            }
        }
    }
}
