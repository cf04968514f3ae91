/*
 * RSA key-pair generation and whole-block encryption with 3072-bit keys exchanged as CSP blobs. No
 * key is kept in the object: each call builds a fresh provider and imports the blob it is given,
 * so the caller owns and supplies the key on every Encrypt or Decrypt. Data encrypted with the
 * public blob from GeneratePrivatePublicKeyPair is decrypted with the private blob from the same
 * call.
 */
using DRAROLIO.Communication.Contracts.Encryption;
using System;
using System.Security.Cryptography;

namespace BotGateway
{
    public class RSAAsymetricCryptography : IAsymetricCryptography, IEncryptDecryptProvider
    {
        public int GetMaxByteSize()
        {
            return _MAXSIZE;
        }

        /// <summary>
        /// Generate public-private key pair;
        /// </summary>
        public Tuple<byte[], byte[]> GeneratePrivatePublicKeyPair()
        {
            byte[] publicKey, privateKey;
            CspParameters cspParams = new CspParameters
            {
                ProviderType = 1,
                Flags = CspProviderFlags.UseArchivableKey,
                KeyNumber = (int)KeyNumber.Exchange
            };
            // UseArchivableKey allows the private key to be exported just below, and Exchange
            // makes the key usable for encryption.
            using (var rsa = new RSACryptoServiceProvider(KeySize, cspParams))
            {
                publicKey = rsa.ExportCspBlob(false);
                // Retrieve key pair.
                privateKey = rsa.ExportCspBlob(true);
            }
            // Item1 is the private blob, which also contains the public key, and Item2 is the
            // public-only blob; GatewayTicketService relies on this order.
            return new Tuple<byte[], byte[]>(privateKey, publicKey);
        }

        public byte[] Decrypt(byte[] privateKey, byte[] encryptedBytes)
        {
            var cspParams = new CspParameters { ProviderType = 1 };
            using (var rsa = new RSACryptoServiceProvider(KeySize, cspParams))
            {
                rsa.ImportCspBlob(privateKey);
                // false selects PKCS#1 v1.5 padding rather than OAEP; Encrypt uses the same
                // setting, so the two sides match.
                return rsa.Decrypt(encryptedBytes, false);
            }
        }

        public byte[] Encrypt(byte[] publicKey, byte[] dataToEncrypt)
        {
            var cspParams = new CspParameters { ProviderType = 1 };
            using (var rsa = new RSACryptoServiceProvider(KeySize, cspParams))
            {
                rsa.ImportCspBlob(publicKey);
                return rsa.Encrypt(dataToEncrypt, false);
            }
        }

        private const int KeySize = 3072;
        private const int _MAXSIZE = 343;
    }
}
