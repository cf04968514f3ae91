namespace BotService.Client.Contracts.Bot
{
    public enum BotStatus
    {
        /// <summary>
        /// Was present on tenant list, is not pinging to alert that it is connected
        /// </summary>
        Offline = 0,

        /// <summary>
        /// Offline, Online and the update states are numbered in order, and they are stored
        /// numerically.
        /// </summary>
        Online = 1,

        // the last version of the engine is out for this environment, and the version on this annotated bot 
        // does not match - does not indicate any form of download / update triggering
        UpdateAvailable = 2,

        // the bot version doesn't match the environment version, and the version on this bot is in the allow list
        // so we can put it in maintenance / offline mode to prevent it from taking out jobs. This has different UI 
        // treatment from UpdatedAvailable
        UpdateRequired = 3,
    }
}
