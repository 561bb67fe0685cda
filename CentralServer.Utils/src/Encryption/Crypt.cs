/*
 * AES decryption keyed from a shared secret. The cipher text is Base64 of a 16-byte IV followed by
 * the AES-CBC (PKCS7) bytes of the UTF-8 plain text; the 256-bit key is derived from the secret with
 * PBKDF2 (SHA-256).
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace CentralServer.Utils.Encryption
{
    public static class Crypt
    {
        private static readonly byte[] Salt = Encoding.ASCII.GetBytes("CentralServer.Utils.Crypt");
        private const int Iterations = 1000;

        public static string DecryptStringAES(string cipherText, string sharedSecret)
        {
            byte[] data = Convert.FromBase64String(cipherText);
            using (var aes = Aes.Create())
            {
                aes.Key = Rfc2898DeriveBytes.Pbkdf2(sharedSecret, Salt, Iterations, HashAlgorithmName.SHA256, 32);
                aes.IV = data.AsSpan(0, 16).ToArray();
                using (var decryptor = aes.CreateDecryptor())
                using (var stream = new CryptoStream(new MemoryStream(data, 16, data.Length - 16), decryptor, CryptoStreamMode.Read))
                using (var reader = new StreamReader(stream, Encoding.UTF8))
                {
                    return reader.ReadToEnd();
                }
            }
        }
    }
}
