using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Mirenor.Passport
{
    /// <summary>
    /// AES-256 (ECB, PKCS7) for the passport cache file. The key is the UTF-8 bytes of the given
    /// string, zero-padded or cut to 32 bytes. Plain data is encrypted in pieces of 10000000 bytes,
    /// each padded on its own, so every 10000016-byte piece of the result decrypts by itself, as
    /// PassportDataMgr reads the file.
    /// </summary>
    public static class AES
    {
        private const int PlainChunk = 10000000;

        public static byte[] AESEncrypt(byte[] data, string key)
        {
            using (Aes aes = Create(key))
            using (MemoryStream result = new MemoryStream())
            {
                int offset = 0;
                do
                {
                    int count = Math.Min(PlainChunk, data.Length - offset);
                    using (ICryptoTransform encryptor = aes.CreateEncryptor())
                    {
                        byte[] piece = encryptor.TransformFinalBlock(data, offset, count);
                        result.Write(piece, 0, piece.Length);
                    }
                    offset += count;
                } while (offset < data.Length);
                return result.ToArray();
            }
        }

        public static byte[] AESDecrypt(byte[] data, string key)
        {
            using (Aes aes = Create(key))
            {
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    return decryptor.TransformFinalBlock(data, 0, data.Length);
                }
            }
        }

        private static Aes Create(string key)
        {
            byte[] keyBytes = new byte[32];
            byte[] given = Encoding.UTF8.GetBytes(key ?? string.Empty);
            Array.Copy(given, keyBytes, Math.Min(given.Length, keyBytes.Length));
            Aes aes = Aes.Create();
            aes.Mode = CipherMode.ECB;
            aes.Padding = PaddingMode.PKCS7;
            aes.Key = keyBytes;
            return aes;
        }
    }
}
