using System;
using System.Security.Cryptography;
using System.Text;

namespace RenneVo.Core.Cryptography
{
    /// <summary>
    /// Checks a licence signature against a strong-name public key (the signing assembly's).
    /// </summary>
    public static class SignatureUtil
    {
        // A strong-name public key is a 12-byte header (signature and hash algorithm, key length) followed by the
        // key as a CryptoAPI PUBLICKEYBLOB.
        private const int StrongNameHeaderSize = 12;

        /// <summary>
        /// True only when signatureBase64 is a valid RSA/SHA1 signature of data (UTF-8) under the key. An empty key
        /// (an assembly without a strong name) or a malformed signature gives false.
        /// </summary>
        public static bool IsSignatureValid(byte[] publicKey, string signatureBase64, string data)
        {
            if (publicKey == null || publicKey.Length <= StrongNameHeaderSize || string.IsNullOrEmpty(signatureBase64) || data == null)
                return false;
            try
            {
                byte[] blob = new byte[publicKey.Length - StrongNameHeaderSize];
                Array.Copy(publicKey, StrongNameHeaderSize, blob, 0, blob.Length);
                using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
                {
                    rsa.ImportCspBlob(blob);
                    return rsa.VerifyData(Encoding.UTF8.GetBytes(data), new SHA1CryptoServiceProvider(), Convert.FromBase64String(signatureBase64));
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
