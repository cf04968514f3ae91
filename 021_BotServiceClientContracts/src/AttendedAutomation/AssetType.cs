/*
 * Kinds of asset that asset metadata, upload and download requests can name.
 */
namespace BotService.Client.Contracts.AttendedAutomation {
    public enum AssetType 
    {
        Attended,
		Unattended,
		EXE
    }
}
