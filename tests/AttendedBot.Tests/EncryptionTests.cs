using System.Linq;
using System.Text;
using EVVIVO.Apps.NativeClient.Security;
using Xunit;

namespace AttendedBot.Tests
{
    public class EncryptionTests
    {
        [Fact]
        public void Decrypt_ReturnsWhatEncryptWasGiven_AndEachEncryptionIsSalted()
        {
            var plain = Encoding.UTF8.GetBytes(string.Concat(Enumerable.Repeat("secret token ", 40)));

            var first = Encryption.Encrypt(plain);
            var second = Encryption.Encrypt(plain);

            Assert.NotEqual(first, second);
            Assert.Equal(plain, Encryption.Decrypt(first).Take(plain.Length));
            Assert.All(Encryption.Decrypt(first).Skip(plain.Length), b => Assert.Equal(0, b));
        }
    }
}
