using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace WELLATRO.Encryption
{
    /// <summary>
    /// Encrypts request fields for the server: AES with a 256-bit key (the SHA-256 of EncryptionKey),
    /// a fresh random IV written before the cipher text, the whole in Base64.
    /// </summary>
    public static class EncryptionHelper
    {
        private static readonly string EncryptionKey = "YOUR_API_ENCRYPTION_KEY";

        /// <summary>
        /// Null stays null, so an unset field is sent as it was.
        /// </summary>
        public static string EncryptString(string plainText)
        {
            if (plainText == null)
            {
                return null;
            }

            using (var aes = Aes.Create())
            {
                aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(EncryptionKey));
                aes.GenerateIV();
                using (var output = new MemoryStream())
                {
                    output.Write(aes.IV, 0, aes.IV.Length);
                    var cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(plainText), aes.IV);
                    output.Write(cipher, 0, cipher.Length);
                    return Convert.ToBase64String(output.ToArray());
                }
            }
        }
    }
}
