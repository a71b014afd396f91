using Ralvorix.Core.Logging;
using System;
using System.Security.Cryptography;
using System.Text;

namespace Ralvorix.Core.Hashing
{
        /// <summary>
        /// Helper class to calculate SHA1 hashes
        /// </summary>
        public class Sha1Hasher
        {
            ILogger logger;

            public Sha1Hasher(ILogger logger)
            {
                this.logger = logger;
            }

            /// <summary>
            /// Returns an uppercase hex digest of 40 characters, or an empty string if hashing
            /// fails; the failure is logged, not thrown.
            /// </summary>
            public string GetSHA1(string text)
            {
                string l_Sha1 = "";
                SHA1CryptoServiceProvider l_Sha1H = new SHA1CryptoServiceProvider();

                try
                {
                    // Convert the string to an array of bytes and do the hash
                    byte[] l_source = Encoding.ASCII.GetBytes(text);
                    // ASCII encoding turns each non-ASCII character into '?', so different texts
                    // can give the same digest.
                    byte[] l_hash = l_Sha1H.ComputeHash(l_source);

                    // Convert the result to a hex string
                    foreach (byte l_h in l_hash)
                    {
                        l_Sha1 += l_h.ToString("X2");
                    }
                }
                catch (Exception e)
                {
                    // A null text throws inside the try, so it lands here and yields an empty
                    // string.
                    logger.Log(e);
                }
                finally
                {
                    // Disposed in finally so the provider is released even when hashing throws.
                    l_Sha1H.Dispose();
                }
                return l_Sha1;
            }
        } 
    }
