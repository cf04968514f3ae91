/*
 * Describes stream content by hash method name, hash text and byte length, all as public fields.
 */
namespace BotService.Client.Contracts
{
    public class StreamInformation
    {
        //Length, MD5 Hash

        public string HashMethod;
        public string Hash;
        public long Length;
    }
}
