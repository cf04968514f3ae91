using System;

namespace DRAROLIO.Communication.Contracts.Authentication
{
    /// <summary>
    /// Wraps a token in an encrypted envelope, and checks such an envelope with a validator.
    /// </summary>
    public interface IEncryptedTokenSystem
    {
        byte[] GenerateTokenWrapper<TToken>(byte[] encKey, TToken token);
        bool ValidateTokenWrapper<TToken>(byte[] decKey, byte[] encToken, Func<TToken, bool> validateToken);
    }
}
