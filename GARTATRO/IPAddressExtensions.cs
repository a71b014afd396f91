using System;
using System.Net;

namespace GARTATRO
{
    /// <summary>
    /// Summary description for IPAddressExtensions
    /// </summary>
    public sealed class IPAddressExtensions
    {
        /// <summary>
        /// Bitwise-ORs the address with the inverted mask
        /// </summary>
        /// <param name="IP">IP address as System.Net.IPAddress</param>
        /// <param name="Mask">Mask address as System.Net.IPAddress</param>
        /// <returns>Modified IP address as System.Net.IPAddress</returns>
        internal static IPAddress BitwiseOrWithInvertedMask(IPAddress IP, IPAddress Mask)
        {
            byte[] ipAdressBytes = IP.GetAddressBytes();
            byte[] subnetMaskBytes = Mask.GetAddressBytes();

            // An IPv4 address against an IPv6 mask (4 bytes against 16) cannot be combined byte by
            // byte, so this is rejected up front.
            if (ipAdressBytes.Length != subnetMaskBytes.Length)
                throw new ArgumentException("Lengths of IP address and subnet mask do not match.");

            byte[] broadcastAddress = new byte[ipAdressBytes.Length];
            for (int i = 0; i < broadcastAddress.Length; i++)
            {
                // XOR with 255 inverts the mask byte; the result of the OR never exceeds 255, so
                // Convert.ToByte cannot overflow.
                broadcastAddress[i] = Convert.ToByte(ipAdressBytes[i] | (subnetMaskBytes[i] ^ 255));
            }

            return new IPAddress(broadcastAddress);
        }

        /// <summary>
        /// Bitwise-ANDs the address with the mask
        /// </summary>
        /// <param name="IP">IP address as System.Net.IPAddress</param>
        /// <param name="Mask">Mask address as System.Net.IPAddress</param>
        /// <returns>Modified IP address as System.Net.IPAddress</returns>
        internal static IPAddress BitwiseAndWithMask(IPAddress IP, IPAddress Mask)
        {
            byte[] ipAdressBytes = IP.GetAddressBytes();
            byte[] subnetMaskBytes = Mask.GetAddressBytes();

            if (ipAdressBytes.Length != subnetMaskBytes.Length)
                throw new ArgumentException("Lengths of IP address and subnet mask do not match.");

            byte[] broadcastAddress = new byte[ipAdressBytes.Length];
            for (int i = 0; i < broadcastAddress.Length; i++)
            {
                // AND of two bytes always fits in a byte.
                broadcastAddress[i] = Convert.ToByte(ipAdressBytes[i] & subnetMaskBytes[i]);
            }

            return new IPAddress(broadcastAddress);
        }

        /// <summary>
        /// Check if the IP is inside the network
        /// </summary>
        /// <param name="IP">IP address as System.Net.IPAddress</param>
        /// <param name="Network">Network address as System.Net.IPAddress</param>
        /// <param name="Mask">Mask address as System.Net.IPAddress</param>
        /// <returns>True if IP is inside network, false otherwise</returns>
        internal static bool PortionOf(IPAddress IP, IPAddress Network, IPAddress Mask)
        {
            // Both sides are masked, so Network need not already be a network address; any host in
            // the subnet works.
            IPAddress networkAddress = BitwiseAndWithMask(Network, Mask);
            IPAddress ipAddress = BitwiseAndWithMask(IP, Mask);

            return networkAddress.Equals(ipAddress);
        }

        /// <summary>
        /// Convert an IPv4 address to UInt32
        /// </summary>
        /// <param name="IP">IPv4 address</param>
        /// <returns>UInt32</returns>
        internal static UInt32 IPToUInt32(IPAddress IP)
        {
            UInt32 result = 0;
            // Only meaningful for IPv4: a 16-byte IPv6 address would shift its leading bytes out
            // and keep only the last four.
            foreach (byte octet in IP.GetAddressBytes())
            {
                result <<= 8;
                result |= octet;
            }

            return result;
        }

        /// <summary>
        /// Convert an IPv4 string to UInt32
        /// </summary>
        /// <param name="IP">IPv4 address</param>
        /// <returns>UInt32</returns>
        internal static UInt32 IPToUInt32(string IP)
        {
            // Null, empty or blank input maps to 0, the same value as 0.0.0.0.
            if (string.IsNullOrWhiteSpace(IP)) return 0;

            UInt32 result = 0;

            foreach (string octet in IP.Split(new char[] { '.' }))
            {
                // byte.Parse throws on non-numeric octets or values above 255; the octet count is
                // not checked, so fewer than four parts give a smaller number.
                byte b = byte.Parse(octet);
                result <<= 8;
                result |= b;
            }

            return result;
        }

        /// <summary>
        /// Convert an UInt32 IPv4 to IPv4 string
        /// </summary>
        /// <param name="IP">IPv4 UInt32</param>
        /// <returns>IPv4 string</returns>
        internal static string UInt32ToIP(UInt32 IP)
        {
            return ((IP & 4278190080) >> 24) + "." +
                         ((IP & 16711680) >> 16) + "." +
                         ((IP & 65280) >> 8) + "." +
                         (IP & 255);
        }
    }
}
