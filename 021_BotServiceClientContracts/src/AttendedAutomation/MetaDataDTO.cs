/*
 * Name, value and type strings for one entry in the selected users and groups lists.
 */
namespace BotService.Client.Contracts.AttendedAutomation
{
	public class MetaDataDTO
	{
		public string Name { get; set; }
		public string  Value { get; set; }
		public string Type { get; set; }
	}
}
