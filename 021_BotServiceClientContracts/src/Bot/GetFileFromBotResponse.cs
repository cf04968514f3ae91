/*
 * Wraps a FileTransferDTO, which the constructor creates, so FileDTO starts non-null.
 */
namespace BotService.Client.Contracts.Bot {

	public class GetFileFromBotResponse {

		public GetFileFromBotResponse() {
			FileDTO = new FileTransferDTO();
		}

		public FileTransferDTO FileDTO {
			get; set;
		}
	}

}
