/*
 * Encrypts and decrypts byte arrays with a 256-bit Rijndael key derived by PBKDF2 from a fixed
 * password and a random 16-byte salt, which also serves as the IV. Encrypt writes the salt ahead
 * of the ciphertext, and Decrypt reads those first 16 bytes back to rebuild the same key and IV.
 * Both methods must agree on salt length, iteration count and key size.
 */
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;

namespace EVVIVO.Apps.NativeClient.Security
{
    public class Encryption
    {
        #region Constants

        private static readonly int SALT_SIZE = 128;
        private static string password = "<ENCRYPTION_PASSWORD>";

        #endregion Constants

        #region Public Methods

        public const string DEFAULT_SSL_DOMAIN = "secure-portal.example";

        public static byte[] Encrypt(byte[] dataToEncrypt)
        {
            using (Rijndael rijndael = Rijndael.Create())
            {
                var provider = new RNGCryptoServiceProvider();
                byte[] salt = new byte[16];
                provider.GetBytes(salt);
                // The 506 iterations must match Decrypt, since any other count derives a different
                // key.
                Rfc2898DeriveBytes pwdBytes = new Rfc2898DeriveBytes(password, salt, 506);

                rijndael.KeySize = 256;
                rijndael.BlockSize = 128;
                rijndael.Key = pwdBytes.GetBytes(32);
                rijndael.IV = salt;

                using (var ms = new MemoryStream())
                {
                    // The salt goes in before the CryptoStream, so the output is 16 salt bytes
                    // followed by ciphertext; for example, 20 input bytes pad to 32, giving 48
                    // bytes in all.
                    ms.Write(salt, 0, 16);
                    using (var cs = new CryptoStream(ms, rijndael.CreateEncryptor(rijndael.Key, rijndael.IV), CryptoStreamMode.Write))
                    {
                        cs.Write(dataToEncrypt, 0, dataToEncrypt.Length);
                    }

                    // This runs after the CryptoStream is disposed, which flushes the final padded
                    // block into ms.
                    return ms.ToArray();
                }
            };
        }

        public static byte[] Decrypt(byte[] dataToDecrypt)
        {
            using (Rijndael rijndael = Rijndael.Create())
            {
                using (MemoryStream ms = new MemoryStream(dataToDecrypt))
                {
                    byte[] salt = new byte[16];
                    // Consumes the salt prefix, leaving the stream positioned at the ciphertext
                    // for the decryptor.
                    ms.Read(salt, 0, 16);
                    Rfc2898DeriveBytes pwdBytes = new Rfc2898DeriveBytes(password, salt, 506);

                    rijndael.KeySize = 256;
                    rijndael.BlockSize = 128;
                    rijndael.Key = pwdBytes.GetBytes(32);
                    rijndael.IV = salt;

                    using (CryptoStream cs = new CryptoStream(ms, rijndael.CreateDecryptor(rijndael.Key, rijndael.IV), CryptoStreamMode.Read))
                    {
                        MemoryStream plain = new MemoryStream();
                        // Padding is removed at the end of the stream, so plain holds only the
                        // original bytes.
                        cs.CopyTo(plain);
                        byte[] responseBytes = plain.ToArray();
                        return responseBytes;
                    }
                }
            };
        }

        #endregion Public Methods
    }
}
