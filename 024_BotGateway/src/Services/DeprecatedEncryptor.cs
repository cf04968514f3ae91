/*
 * Symmetric TripleDES encryption of byte arrays with one static key and IV shared by every
 * instance, so output from Encrypt on one instance decrypts with Decrypt on another. Both
 * directions push the input through a CryptoStream into a memory buffer and return its contents.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace BotGateway.Services
{
    public class DeprecatedEncryptor : IBytesEncryptor
    {
        public byte[] Encrypt(byte[] value, byte[] salt = null)
        {
            try
            {
                var encryptor = CryptoService.CreateEncryptor(key, iv);

                using (var memoryStream = new MemoryStream())
                using (var cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
                {
                    cryptoStream.Write(value, 0, value.Length);
                    // Writes the padded final block before the buffer is read.
                    cryptoStream.FlushFinalBlock();
                    return memoryStream.ToArray();
                }
            }
            finally
            {
                // Zeroes the caller's plaintext array after encryption, even when encryption
                // throws, so callers must not reuse value afterwards; Decrypt leaves its input
                // intact.
                Array.Clear(value, 0, value.Length);
            }
        }

        public byte[] Decrypt(byte[] value, byte[] salt = null)
        {
            using (var decryptor = CryptoService.CreateDecryptor(key, iv))
            {
                using (var memoryStream = new MemoryStream())
                using (var cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Write))
                {
                    cryptoStream.Write(value, 0, value.Length);
                    cryptoStream.FlushFinalBlock();
                    return memoryStream.ToArray();
                }
            }
        }

        private static readonly SymmetricAlgorithm CryptoService = new TripleDESCryptoServiceProvider();
        private static byte[] iv = Encoding.ASCII.GetBytes("initializationvector");
        private static byte[] key = Encoding.ASCII.GetBytes("REPLACE_WITH_24_CHAR_KEY");
    }
}
