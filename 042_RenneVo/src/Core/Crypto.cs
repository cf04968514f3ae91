using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace RenneVo.Core
{
    /// <summary>
    /// String encryption: with a password (AES, key derived from the password and a random salt kept with the text),
    /// or for the current user through DPAPI. Results are base64 text.
    /// </summary>
    public static class Crypto
    {
        private const int SaltSize = 16;
        private const int Iterations = 10000;

        public static string EncryptData(string password, string data)
        {
            byte[] salt = new byte[SaltSize];
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
                random.GetBytes(salt);

            using (Aes aes = Aes.Create())
            using (Rfc2898DeriveBytes key = new Rfc2898DeriveBytes(password, salt, Iterations))
            {
                aes.Key = key.GetBytes(32);
                aes.GenerateIV();
                using (MemoryStream output = new MemoryStream())
                {
                    output.Write(salt, 0, salt.Length);
                    output.Write(aes.IV, 0, aes.IV.Length);
                    using (CryptoStream stream = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] plain = Encoding.UTF8.GetBytes(data);
                        stream.Write(plain, 0, plain.Length);
                    }
                    return Convert.ToBase64String(output.ToArray());
                }
            }
        }

        /// <summary>
        /// Throws when the text was not made by EncryptData with this password.
        /// </summary>
        public static string DecryptData(string password, string data)
        {
            byte[] input = Convert.FromBase64String(data);
            using (Aes aes = Aes.Create())
            {
                byte[] salt = new byte[SaltSize];
                byte[] iv = new byte[aes.BlockSize / 8];
                Array.Copy(input, 0, salt, 0, salt.Length);
                Array.Copy(input, salt.Length, iv, 0, iv.Length);
                using (Rfc2898DeriveBytes key = new Rfc2898DeriveBytes(password, salt, Iterations))
                {
                    aes.Key = key.GetBytes(32);
                    aes.IV = iv;
                    int offset = salt.Length + iv.Length;
                    using (ICryptoTransform decryptor = aes.CreateDecryptor())
                    {
                        byte[] plain = decryptor.TransformFinalBlock(input, offset, input.Length - offset);
                        return Encoding.UTF8.GetString(plain);
                    }
                }
            }
        }

        public static string EncryptDataDPAPI(string data)
        {
            return EncryptDataDPAPI(data, null);
        }

        /// <summary>
        /// Encrypts for the current user; entropy, when given, must be passed again to decrypt.
        /// </summary>
        public static string EncryptDataDPAPI(string data, string entropy)
        {
            byte[] protectedData = ProtectedData.Protect(Encoding.UTF8.GetBytes(data), GetEntropy(entropy), DataProtectionScope.CurrentUser);
            return Convert.ToBase64String(protectedData);
        }

        public static string DecryptDataDPAPI(string data)
        {
            return DecryptDataDPAPI(data, null);
        }

        public static string DecryptDataDPAPI(string data, string entropy)
        {
            byte[] plain = ProtectedData.Unprotect(Convert.FromBase64String(data), GetEntropy(entropy), DataProtectionScope.CurrentUser);
            return Encoding.UTF8.GetString(plain);
        }

        private static byte[] GetEntropy(string entropy)
        {
            return entropy == null ? null : Encoding.UTF8.GetBytes(entropy);
        }
    }
}
