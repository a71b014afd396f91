using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Web.Hosting;

namespace GARTATRO
{
    /// <summary>
    /// The key that protects stored credentials (scanning credentials, mail account and proxy
    /// passwords, the attachment folder password). One instance lives in
    /// Application["CredentialEncryption"]. The key is a 256-bit AES key kept in
    /// App_Data/Encryption.txt (base64), made there the first time when the file is absent.
    /// credentialEncryptionHash names the key: it is stored next to each encrypted value (KeyHash,
    /// PasswordKeyHash ...), so a value saved under another key can be recognised.
    /// </summary>
    public class CredentialEncryption
    {
        private readonly byte[] key;

        public int? credentialEncryptionHash { get; private set; }

        public CredentialEncryption()
        {
            string path = HostingEnvironment.MapPath("~/App_Data/Encryption.txt") ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data", "Encryption.txt");
            if (File.Exists(path))
                key = Convert.FromBase64String(File.ReadAllText(path).Trim());
            else
            {
                key = new byte[32];
                using (var rng = RandomNumberGenerator.Create())
                    rng.GetBytes(key);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, Convert.ToBase64String(key));
            }
            using (var sha = SHA256.Create())
                credentialEncryptionHash = BitConverter.ToInt32(sha.ComputeHash(key), 0) & int.MaxValue;
        }

        public Crypt GetActiveDataCrypt()
        {
            return new Crypt(key);
        }

        public Crypt GetEncryptor()
        {
            return new Crypt(key);
        }

        public Crypt Encrypt()
        {
            return new Crypt(key);
        }

        public Crypt CreateAESProvider()
        {
            return new Crypt(key);
        }

        /// <summary>
        /// AES-256-CBC with a random IV; the text form is base64 of IV followed by the cipher text.
        /// Encrypt / EncryptString protect a text, Format reads one back.
        /// </summary>
        public class Crypt
        {
            private readonly byte[] key;

            internal Crypt(byte[] key)
            {
                this.key = key;
            }

            public string Encrypt(string text)
            {
                using (Aes aes = CreateAes())
                {
                    aes.GenerateIV();
                    using (ICryptoTransform encryptor = aes.CreateEncryptor())
                    {
                        byte[] plain = Encoding.UTF8.GetBytes(text ?? "");
                        byte[] cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
                        byte[] result = new byte[aes.IV.Length + cipher.Length];
                        aes.IV.CopyTo(result, 0);
                        cipher.CopyTo(result, aes.IV.Length);
                        return Convert.ToBase64String(result);
                    }
                }
            }

            public string EncryptString(string text)
            {
                return Encrypt(text);
            }

            /// <summary>Reads back a value that Encrypt made; keyHash is the hash stored with it.</summary>
            public string Format(string text, int? keyHash)
            {
                byte[] data = Convert.FromBase64String(text);
                using (Aes aes = CreateAes())
                {
                    byte[] iv = new byte[aes.BlockSize / 8];
                    Array.Copy(data, iv, iv.Length);
                    aes.IV = iv;
                    using (ICryptoTransform decryptor = aes.CreateDecryptor())
                        return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length));
                }
            }

            private Aes CreateAes()
            {
                Aes aes = Aes.Create();
                aes.KeySize = 256;
                aes.Key = key;
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                return aes;
            }
        }
    }
}
