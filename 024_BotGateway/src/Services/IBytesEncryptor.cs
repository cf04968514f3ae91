/*
 * Byte-array encryption contract with an optional salt, implemented by DeprecatedEncryptor.
 */
namespace BotGateway.Services
{
    public interface IBytesEncryptor
    {
        byte[] Encrypt(byte[] value, byte[] salt = null);

        byte[] Decrypt(byte[] value, byte[] salt = null);
    }
}
