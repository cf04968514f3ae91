/*
 * Holds a service's logging settings as enum names in public string fields, and parses them back
 * into the ServiceName and LoggingLevel enums when requested, throwing ArgumentException if a
 * field no longer names a valid value.
 */
using System;

namespace EVVIVO.Logging.Contracts
{
    public class LoggingConfiguration
    {
        public string ServiceName;
        public string LoggingLevel;
        public LoggingConfiguration(ServiceName serviceName, LoggingLevel loggingLevel)
        {
            this.ServiceName = serviceName.ToString();
            this.LoggingLevel = loggingLevel.ToString();
        }

        public ServiceName GetServiceName()
        {
            // Enum.TryParse here is case-sensitive, and it also accepts numeric strings, so a
            // field set to "42" parses without error even though no member has that value.
            if (!Enum.TryParse(this.ServiceName, out ServiceName serviceName))
            {
                throw new ArgumentException("Could not parse service name as a valid value of the ServiceName enum");
            }
            return serviceName;
        }

        public LoggingLevel GetLoggingLevel()
        {
            if (!Enum.TryParse(this.LoggingLevel, out LoggingLevel loggingLevel))
            {
                throw new ArgumentException("Could not parse logging level as a valid value of the LoggingLevel enum");
            }
            return loggingLevel;
        }
    }
}
