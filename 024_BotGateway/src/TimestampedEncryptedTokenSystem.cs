using Newtonsoft.Json;
using System;
using System.Text;
using DRAROLIO.Communication;
using DRAROLIO.Communication.Contracts.Authentication;
using DRAROLIO.Communication.Contracts.Encryption;

namespace BotGateway
{
    /// <summary>
    /// Stamps a token with the current time before encrypting it; validation rejects timestamps 2
    /// minutes or more from the current time.
    /// </summary>
    public class TimestampedEncryptedTokenSystem : IEncryptedTokenSystem
    {

        public TimestampedEncryptedTokenSystem(IEncryptDecryptProvider bytesEncrypter)
        {
            _encryption = bytesEncrypter;
        }

        /// <summary>
        /// Generate encrypted token wrapper by given key.
        /// </summary>
        /// <param name="encKey">key to be used to generate key for encryption.</param>
        /// <param name="token">token value.</param>
        /// <returns>Encrypted token wrapper value.</returns>
        public byte[] GenerateTokenWrapper<TToken>(byte[] encKey, TToken token)
        {
            // Generation and validation read time the same way, so any clock difference between
            // the two sides uses up part of the 2-minute window.
            var host = TimeSystem.GetNetworkTimeOrLocal("time.google.com");
            var clientServerKeyMessage = JsonConvert.SerializeObject(new TokenWrapper<TToken>
            {
                Token = token,
                TokenTimestamp = host
            });
            var bytesToEncrypt = Encoding.UTF8.GetBytes(clientServerKeyMessage);
            return _encryption.Encrypt(encKey, bytesToEncrypt);
        }

        /// <summary>
        /// Validate encrypted token wrapper.
        /// </summary>
        /// <param name="decKey">key to be used for decryption.</param>
        /// <param name="encToken">encrypted token value.</param>
        /// <param name="validateToken">method to be called on decrypted token.</param>
        /// <returns>true - token is valid. false - token is not valid.</returns>
        public bool ValidateTokenWrapper<TToken>(byte[] decKey, byte[] encToken, Func<TToken, bool> validateToken)
        {
            // Decryption or JSON failures throw here rather than returning false.
            var decToken = _encryption.Decrypt(decKey, encToken);
            var tokenWrapper = JsonConvert
                .DeserializeObject<TokenWrapper<TToken>>(Encoding.UTF8.GetString(decToken));
            // The content check runs first; both it and the timestamp check must pass.
            if (!validateToken(tokenWrapper.Token))
            {
                return false;
            }
            return WithinNMinutes(TimeSystem.GetNetworkTimeOrLocal("time.google.com"), tokenWrapper.TokenTimestamp, _allowedMinuteOffset);
        }

        private static bool WithinNMinutes(DateTime dateTime1, DateTime time2, int n)
        {
            var difference = Math.Abs((dateTime1 - time2).TotalMinutes);
            // Strict comparison: a gap of 1.9 minutes passes and 2.0 fails; Abs also allows
            // timestamps up to 2 minutes in the future.
            return difference < n;
        }

        #region =====Members var=====

        private readonly IEncryptDecryptProvider _encryption;
        private const int _allowedMinuteOffset = 2;

        #endregion

        #region =====Extra nested classes=====

        private class TokenWrapper<TToken>
        {
            public TokenWrapper()
            {
                Random = Guid.NewGuid();
            }

            public TToken Token { get; set; }
            public DateTime TokenTimestamp { get; set; }

            private Guid Random { get; set; }
        }

        #endregion
    }
}
