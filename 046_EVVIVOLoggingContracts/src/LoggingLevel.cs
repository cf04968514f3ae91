/*
 * Ranks log severity from Always at 0 up to Verbose at 5.
 */
namespace EVVIVO.Logging.Contracts
{
    public enum LoggingLevel
    {
        Always      = 0,        
        Critical    = 1,
        Error       = 2,
        Warning     = 3,
        Informational = 4,
        Verbose      = 5
    }
}
