/*
 * Four separate bool flags for the bot's file dialog state and for file size. Nothing in this type
 * makes them mutually exclusive.
 */
namespace BotService.Client.Contracts.Bot {

	public class GetFileFromBotReadyResponse	{

		public bool IsDialogOpen {
			get; set;
		}
		public bool IsDialogSuccess {
			get; set;
		}
		public bool IsDialogCancelled {
			get; set;
		}

		public bool IsFileTooLarge {
			get; set;
		}

	}

}
