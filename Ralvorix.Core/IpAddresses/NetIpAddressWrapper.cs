using System;
using System.Net;

namespace Ralvorix.Core.IpAddresses
{
    /// <summary>
    /// An IPv4 or IPv6 address
    /// </summary>
    internal abstract class NetIpAddressWrapper : IIpAddressWrapper
    {
        /// <summary>
        /// Never null once constructed; the constructor throws ArgumentNullException first.
        /// </summary>
        protected readonly IPAddress _internalIp;

        /// <summary>
        /// Parse a given IP address into a numeric value
        /// </summary>
        /// <returns>IP address as a numeric value</returns>
        public abstract long? ToNumeric();

        public abstract bool IsPrivate();
        public abstract bool IsLoopback();
        public abstract bool IsLinkLocal();

        /// <summary>
        /// Subclasses check the address family after this null check, because the base constructor
        /// runs first.
        /// </summary>
        protected NetIpAddressWrapper(IPAddress ip)
        {
            if (ip == null) throw new ArgumentNullException(nameof(ip));
            _internalIp = ip;
        }

        public override string ToString()
        {
            return _internalIp.ToString();
        }
    }
}
