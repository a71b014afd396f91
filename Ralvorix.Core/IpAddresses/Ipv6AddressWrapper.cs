/*
 * IPv6 version of the address wrapper. It rejects other address families, has no numeric form, and
 * classifies an address by testing prefix bits of its sixteen bytes.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace Ralvorix.Core.IpAddresses
{
    internal class Ipv6AddressWrapper : NetIpAddressWrapper
    {
        public Ipv6AddressWrapper(IPAddress ip) : base(ip)
        {
            if (ip.AddressFamily != AddressFamily.InterNetworkV6)
                throw new ArgumentException("Address family is not ipv6", nameof(ip));
        }

        public override long? ToNumeric()
        {
            return null;
        }

        public override bool IsPrivate()
        {
            var ip = _internalIp.GetAddressBytes();

            // Ignoring the lowest bit of the first byte matches both 0xFC and 0xFD, which is the
            // fc00::/7 unique local range.
            return (ip[0] & 0b1111_1110) == 0b1111_1100;
        }

        public override bool IsLoopback()
        {
            var ip = _internalIp.GetAddressBytes();
            // Only ::1 passes, because the first fifteen bytes must be zero and the last byte must
            // be one.
            for (int i = 0; i < ip.Length - 1; i++)
            {
                if (ip[i] != 0)
                    return false;
            }

            return ip[ip.Length - 1] == 1;
        }

        public override bool IsLinkLocal()
        {
            var ip = _internalIp.GetAddressBytes();

            //Shortened form when there are many zero octets: FE80::2:202:B3FF:FE1E:8329 (zero octets replaced by "::").
            return ip[0] == 0xFE && ((ip[1] & 0xC0) == 0x80);
        }
    }
}
