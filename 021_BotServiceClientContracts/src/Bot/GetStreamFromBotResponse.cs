/*
 * Wraps a StreamTransferDTO, which the constructor creates, so StreamDTO starts non-null.
 */
namespace BotService.Client.Contracts.Bot {

	public class GetStreamFromBotResponse {

		public GetStreamFromBotResponse() {
			StreamDTO = new StreamTransferDTO();
		}

		public StreamTransferDTO StreamDTO {
			get; set;
		}
	}

}
