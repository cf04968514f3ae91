/*
 * Accepts log events for later writing; SqliteLogAppender queues them.
 */
namespace EVVIVO.Logging.Providers.Sqlite
{
    public interface ILogAppender
    {
        void QueueLogEvent(ILogEvent evt);
    }
}
