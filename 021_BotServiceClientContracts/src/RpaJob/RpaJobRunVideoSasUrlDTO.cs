/*
 * Holds a video SAS URL string and a flag named ExistsInCache.
 */
namespace BotService.Client.Contracts.RpaJob
{
    public class RpaJobRunVideoSasUrlDTO
    {

        public string VideoSasUrl { get; set; }
        public bool ExistsInCache { get; set; }

    }
}
