/*
 * Result of asking a bot to upload a video: whether an upload is under way and whether the video
 * is on the bot.
 */
namespace BotService.Client.Contracts.Bot {
    public class RequestVideoUploadFromBotResultDTO {

        public RequestVideoUploadFromBotResultDTO() { }

        public bool IsUploading { get; set; }
        public bool IsVideoOnBot { get; set; }
    }
}
