/*
 * Groups the storage scope name and the key prefix used for persisted logging configuration
 * entries.
 */
namespace EVVIVO.Logging.Contracts
{
    public class LoggingPersistenceConstants
    {
        public class Scopes
        {
            public const string LoggingScope = "logging";
        }

        public class Keys
        {
            public const string LoggingConfigurationKeyPrefix = "LoggingConfiguration_";
        }
    }
}
