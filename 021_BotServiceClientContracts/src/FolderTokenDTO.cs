/*
 * Groups a dictionary name and key with a token string and a static value string.
 */
namespace BotService.Client.Contracts
{
    public class FolderTokenDTO
    {
        public string DictionaryName { get; set; }
        public string DictionaryKey { get; set; }
        public string Token { get; set; }
        public string StaticValue { get; set; }
    }
}
