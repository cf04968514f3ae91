namespace DRAROLIO.Communication.Contracts.Encryption
{
    /// <summary>
    /// Encrypts and decrypts bytes with the given key.
    /// </summary>
    public interface IEncryptDecryptProvider
    {
        byte[] Encrypt(byte[] key, byte[] data);
        byte[] Decrypt(byte[] key, byte[] data);
    }
}
