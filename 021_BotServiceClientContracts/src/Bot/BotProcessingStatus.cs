namespace BotService.Client.Contracts.Bot
{
    // these are defined as phases of a job, this is distinct from the Bot status.
    // E.g. A bot may be online, but have a job with the Processing status
    public enum BotProcessingStatus
    {
        /// <summary>
        /// These values are stored as numbers, so existing values must not be renumbered.
        /// </summary>
        Offline = 0,
        Waiting = 1,
        Processing = 2,
        Error = 3,
        Ready = Waiting
    }
}
