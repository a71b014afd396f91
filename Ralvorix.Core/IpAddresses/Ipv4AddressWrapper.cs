/*
 * IPv4 version of the address wrapper. It rejects any other address family when constructed, and
 * answers each query by inspecting the four octets returned by GetAddressBytes.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace Ralvorix.Core.IpAddresses
{
    internal class Ipv4AddressWrapper : NetIpAddressWrapper
    {
        public Ipv4AddressWrapper(IPAddress ip) : base(ip)
        {
            if (ip.AddressFamily != AddressFamily.InterNetwork)
                throw new ArgumentException("Address family is not ipv4", nameof(ip));
        }

        public override long? ToNumeric()
        {
            // RFC791, 3.2. Addressing
            //   Addresses are fixed length of four octets (32 bits).

            var ip = _internalIp.GetAddressBytes();

            // combine the four octets into a decimal number, three digits per octet
            long result = 0;
            for (int i = 0; i < 4; i++)
            {
                result *= 1000;
                result += ip[i];
            }

            return result;
        }

        public override bool IsPrivate()
        {
            // The 172 check keeps only the upper four bits of the second octet. That matches
            // 172.16 through 172.31 (20 is 0b0001_0100) but not 172.32 (0b0010_0000).
            var ip = _internalIp.GetAddressBytes();
            //10.0.0.0 - 10.255.255.255  (10/8 prefix)
            if (ip[0] == 10)
                return true;

            //192.168.0.0 - 192.168.255.255  (192.168/16 prefix)
            if (ip[0] == 192 && ip[1] == 168)
                return true;

            //172.16.0.0 - 172.31.255.255  (172.16/12 prefix)
            if (ip[0] == 172 && (ip[1] & 0b1111_0000) == 0b0001_0000)
                return true;

            return false;
        }

        public override bool IsLoopback()
        {
            var ip = _internalIp.GetAddressBytes();
            return ip[0] == 127;
        }

        public override bool IsLinkLocal()
        {
            var ip = _internalIp.GetAddressBytes();
            return ip[0] == 169 && ip[1] == 254;
        }
    }
}
