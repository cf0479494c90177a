using System.Security.Cryptography;

namespace SocketUtils
{
    /// <summary>
    /// AES with a 16-byte key, which also serves as the IV, so the same data and key always give
    /// the same bytes. A null key throws; data not encrypted with the key fails its padding check
    /// and throws.
    /// </summary>
    public class Crypter
    {
        public byte[] Encrypt(byte[] data, byte[] key)
        {
            using (Aes aes = Create(key))
            using (ICryptoTransform transform = aes.CreateEncryptor())
            {
                return transform.TransformFinalBlock(data, 0, data.Length);
            }
        }

        public byte[] Decrypt(byte[] data, byte[] key)
        {
            using (Aes aes = Create(key))
            using (ICryptoTransform transform = aes.CreateDecryptor())
            {
                return transform.TransformFinalBlock(data, 0, data.Length);
            }
        }

        private static Aes Create(byte[] key)
        {
            Aes aes = Aes.Create();
            aes.Key = key;
            aes.IV = key;
            return aes;
        }
    }
}
