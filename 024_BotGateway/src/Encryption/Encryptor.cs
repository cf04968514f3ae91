using System;
using System.Text;
using EVVIVO.Apps.NativeClient.Security;

namespace AlvaDor.Encryption
{
    /// <summary>
    /// String form of the suite's AES helper: the gateway ticket is encrypted with it on the cloud side
    /// and decrypted by the bot from its installer token.
    /// </summary>
    public static class Encryptor
    {
        public static string EncryptKey(string value)
        {
            return Convert.ToBase64String(EVVIVO.Apps.NativeClient.Security.Encryption.Encrypt(Encoding.UTF8.GetBytes(value)));
        }

        public static string DecryptKey(string value)
        {
            // The decrypted buffer is as long as the cipher text; the padding left after the text is zeros.
            return Encoding.UTF8.GetString(EVVIVO.Apps.NativeClient.Security.Encryption.Decrypt(Convert.FromBase64String(value))).TrimEnd('\0');
        }
    }
}
