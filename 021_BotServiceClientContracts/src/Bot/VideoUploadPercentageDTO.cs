/*
 * Gives a video upload's progress as an integer percentage. The type itself sets no limit on its
 * range.
 */
namespace BotService.Client.Contracts.Bot {

    public class VideoUploadPercentageDTO {

        public VideoUploadPercentageDTO() { }

        #region public properties

        public int UploadPercentage { get; set; }

        #endregion
    }
}
