/*
 * Pairs a file name with a Stream of that file's contents.
 */
using System.IO;

namespace BotService.Client.Contracts.Bot
{

	public class StreamTransferDTO
	{
		public string FileName { get; set; }
		public Stream Stream { get; set; }
	}

}
