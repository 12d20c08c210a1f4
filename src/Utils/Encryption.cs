using System;
using System.Security.Cryptography;
using System.Text;

namespace PELDEBEX.Utils.Common
{
    /// <summary>
    /// Protects values kept in the settings file with AES-GCM. The text is Base64 of nonce, tag and
    /// cipher text; DecryptRegistry throws on any text that EncryptRegistry did not make.
    /// </summary>
    public static class Encryption
    {
        private const int NonceSize = 12;
        private const int TagSize = 16;
        private static readonly byte[] Key = SHA256.HashData(Encoding.UTF8.GetBytes("PELDEBEX.Utils.Common.Encryption.Registry"));

        public static string EncryptRegistry(string value)
        {
            byte[] plain = Encoding.UTF8.GetBytes(value);
            byte[] data = new byte[NonceSize + TagSize + plain.Length];
            RandomNumberGenerator.Fill(data.AsSpan(0, NonceSize));
            using (var aes = new AesGcm(Key, TagSize))
            {
                aes.Encrypt(data.AsSpan(0, NonceSize), plain, data.AsSpan(NonceSize + TagSize), data.AsSpan(NonceSize, TagSize));
            }
            return Convert.ToBase64String(data);
        }

        public static string DecryptRegistry(string value)
        {
            byte[] data = Convert.FromBase64String(value);
            byte[] plain = new byte[data.Length - NonceSize - TagSize];
            using (var aes = new AesGcm(Key, TagSize))
            {
                aes.Decrypt(data.AsSpan(0, NonceSize), data.AsSpan(NonceSize + TagSize), data.AsSpan(NonceSize, TagSize), plain);
            }
            return Encoding.UTF8.GetString(plain);
        }
    }
}
