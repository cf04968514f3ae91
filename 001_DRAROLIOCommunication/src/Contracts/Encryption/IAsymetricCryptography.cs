using System;

namespace DRAROLIO.Communication.Contracts.Encryption
{
    /// <summary>
    /// Makes key pairs for an asymmetric cipher.
    /// </summary>
    public interface IAsymetricCryptography
    {
        /// <returns>Item1 is the private key, Item2 the public key.</returns>
        Tuple<byte[], byte[]> GeneratePrivatePublicKeyPair();
    }
}
