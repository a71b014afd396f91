using System;
using System.Net;
using System.Collections.Generic;

namespace GARTATRO
{
    /// <summary>
    /// Inclusive range of IPv4 addresses held as UInt32 so ranges can be compared and walked
    /// numerically.
    /// </summary>
    public class IPInterval
    {
        public readonly uint StartIP;
        public readonly uint EndIP;

        public IPInterval(uint StartIP, uint EndIP)
        {
            this.StartIP = StartIP;
            this.EndIP = EndIP;
        }

        /// <summary>
        /// Blank strings become 0, so an empty start or end yields 0.0.0.0.
        /// </summary>
        public IPInterval(string StartIP, string EndIP)
            : this(IPAddressExtensions.IPToUInt32(StartIP), IPAddressExtensions.IPToUInt32(EndIP))
        {            
        }

        public IPInterval(IPAddress StartIP, IPAddress EndIP)
            : this(IPAddressExtensions.IPToUInt32(StartIP), IPAddressExtensions.IPToUInt32(EndIP))
        {            
        }

        /// <summary>
        /// Parse a string representing an IP or IP interval to create an IPInterval object.
        /// If the string represent a single IP, the interval the contains only that IP.
        ///     for example, the string "127.0.0.1" will produce an IPInterval object that 
        ///     has 127.0.0.1 as the start and end address.        
        /// </summary>
        /// <param name="target">a string representing an IP or IP interval.</param>
        /// <returns></returns>
        public static IPInterval Parse(string target)
        {
            // Ranges are written "start - end"; spaces around either address are trimmed.
            string[] parts = target.Split(new char[]{'-'});
            IPAddress ip, ip2;

            // Start and end are not checked for order; a reversed range enumerates nothing.
            if (parts.Length == 2 &&
                IPAddress.TryParse(parts[0].Trim(), out ip) &&
                IPAddress.TryParse(parts[1].Trim(), out ip2))

            {
                return new IPInterval(ip, ip2);
            }
            else if (IPAddress.TryParse(target, out ip))
            {
                return new IPInterval(ip, ip);
            }
            else
            {
                // Callers must handle null for anything that is neither a range nor a single
                // address; a null target throws.
                return null;
            }            
        }

        /// <summary>
        /// Both ends are inclusive.
        /// </summary>
        public bool In(uint ip)
        {
            return this.StartIP <= ip && ip <= this.EndIP;
        }

        override public string ToString()
        {
            return IPAddressExtensions.UInt32ToIP(this.StartIP) + " - " + 
                IPAddressExtensions.UInt32ToIP(this.EndIP);
        }

        /// <summary>
        /// Having a public GetEnumerator lets foreach walk the range without implementing
        /// IEnumerable.
        /// </summary>
        public IEnumerator<string> GetEnumerator()
        {
            return new IPEnumerator(this.StartIP, this.EndIP);
        }

        private sealed class IPEnumerator : IEnumerator<string>
        {
            private readonly uint start, end;
            private uint address;

            public IPEnumerator(uint start, uint end)
            {
                this.start = start;
                this.end = end;
                this.Reset();
            }

            public void Dispose()
            {
                return;
            }

            public bool MoveNext()
            {
                uint octet;
                do
                {
                    address++;
                    octet = address & 255; // (octet of 0s) or (octet of 255s) is an invalid assetidentifier.
                }
                while (octet == 0 || octet == 255);

                // The skip can step past end, so the bound is checked after skipping; an end
                // ending in .255 is never returned.
                return (address <= this.end);
            }

            public void Reset()
            {
                // Starts one below start so the first MoveNext lands on start; a start of 0 wraps
                // to UInt32.MaxValue and the first step wraps back to 0, which is then skipped.
                address = start - 1;
                return;
            }

            public string Current
            {
                get
                {
                    return IPAddressExtensions.UInt32ToIP(address);
                }
            }

            object System.Collections.IEnumerator.Current
            {
                get
                {
                    return this.Current;
                }
            }
        }
    }
}
