namespace Ralvorix.Core.IpAddresses
{
    /// <summary>
    /// Creating instances through IpAddressWrapperFactory gives null instead of an exception for
    /// blank, unparsable or unsupported input.
    /// </summary>
    public interface IIpAddressWrapper
    {
        /// <summary>
        /// Parse a given IPv4 address into a numeric value
        /// For other address family types, or ipv6, return null
        /// </summary>
        /// <returns>IP address as a numeric value</returns>
        long? ToNumeric();

        bool IsPrivate();
        bool IsLoopback();
        bool IsLinkLocal();
    }
}
