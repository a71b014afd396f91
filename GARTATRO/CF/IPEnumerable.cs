/*
 * Yields IPv4 addresses between two 32-bit values as dotted-quad strings, inclusive of both ends.
 * Addresses whose last octet is 0 or 255 are skipped. Each call to GetEnumerator builds a new
 * enumerator, so enumerations do not share position.
 */
namespace GARTATRO.CF
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Text;

    public class IpEnumerable : IEnumerable<string>
    {
        private readonly uint _end;
        private readonly uint _start;

        public IpEnumerable(uint start, uint end)
        {
            _start = start;
            _end = end;
        }

        #region IEnumerable<string> Members

        public IEnumerator<string> GetEnumerator()
        {
            return new IpRangeEnumerator(_start, _end);
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        private sealed class IpRangeEnumerator : IEnumerator<string>
        {
            private readonly uint _s;
            private readonly uint _e;
            /// <summary>
            /// Holds the address last moved to; Reset puts it one below the start so the first
            /// MoveNext lands on the start address.
            /// </summary>
            private uint _current;

            public IpRangeEnumerator(uint i, uint j)
            {
                _s = i;
                _e = j;
                Reset();
            }

            #region IEnumerator<string> Members

            public string Current
            {
                get
                {
                    return
                        new StringBuilder().Append((_current & 0xFF000000) >> 24).Append(".").
                            Append((_current & 0xFF0000) >> 16).
                            Append(".").Append((_current & 0xFF00) >> 8).Append(".").Append(_current & 0xFF).ToString();
                }
            }

            object IEnumerator.Current
            {
                get { return Current; }
            }

            public void Dispose()
            {
            }

            /// <summary>
            /// Starting from x.x.x.254, the next step tries .255 and the following .0, skips both,
            /// and stops on .1 of the next block; false is returned once that value passes the end.
            /// </summary>
            public bool MoveNext()
            {
                uint i;
                do
                {
                    _current++;
                    i = _current & 0xFF;
                } while ((i == 0) || (i == 0xFF));

                return _current <= _e;
            }

            public void Reset()
            {
                _current = _s - 1;
            }

            #endregion
        }
    }
}
