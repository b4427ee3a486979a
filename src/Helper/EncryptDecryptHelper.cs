using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace ChartnotesManager.Helper
{
    /// <summary>
    /// Encrypts the provider and patient fields stored in the XML files: AES with a key and IV
    /// derived here, followed by an HMAC of the cipher text, written as Base64. Null and empty
    /// text are returned unchanged.
    /// </summary>
    public static class EncryptDecryptHelper
    {
        private const int MacLength = 32;
        private static readonly byte[] Key;
        private static readonly byte[] IV;
        private static readonly byte[] MacKey;

        static EncryptDecryptHelper()
        {
            using (var derivedBytes = new Rfc2898DeriveBytes("ChartnotesManager local storage", Encoding.UTF8.GetBytes("GRID-Charting"), 1000))
            {
                Key = derivedBytes.GetBytes(32);
                IV = derivedBytes.GetBytes(16);
                MacKey = derivedBytes.GetBytes(MacLength);
            }
        }

        public static string Encrypt(this string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            byte[] plainBytes = Encoding.UTF8.GetBytes(text);
            using (var aes = Aes.Create())
            using (var encryptor = aes.CreateEncryptor(Key, IV))
            using (var hmac = new HMACSHA256(MacKey))
            {
                byte[] cipherBytes = encryptor.TransformFinalBlock(plainBytes, 0, plainBytes.Length);
                return Convert.ToBase64String(cipherBytes.Concat(hmac.ComputeHash(cipherBytes)).ToArray());
            }
        }

        /// <summary>
        /// Throws (FormatException or CryptographicException) when the text was not made by
        /// Encrypt.
        /// </summary>
        public static string Decrypt(this string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            byte[] data = Convert.FromBase64String(text);
            if (data.Length <= MacLength)
            {
                throw new CryptographicException("The text is not an encrypted value.");
            }
            byte[] cipherBytes = data.Take(data.Length - MacLength).ToArray();
            using (var hmac = new HMACSHA256(MacKey))
            {
                if (!hmac.ComputeHash(cipherBytes).SequenceEqual(data.Skip(cipherBytes.Length)))
                {
                    throw new CryptographicException("The text is not an encrypted value.");
                }
            }
            using (var aes = Aes.Create())
            using (var decryptor = aes.CreateDecryptor(Key, IV))
            {
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipherBytes, 0, cipherBytes.Length));
            }
        }
    }
}
