/*
 * Lists the services a logging configuration can name, numbered implicitly from Repository at 0 to
 * KWorker at 10.
 */
namespace EVVIVO.Logging.Contracts
{
    public enum ServiceName
    {
        Repository,
        BatchService,
        AppsFramework,
        OmniService,
        CoreService,
        Reservoir,
        Worker,
        BotService,
        Interactions,
        General,
        KWorker
    }
}
