/*
 * Autofac module that wires the SQLite logging provider into a container. Load registers the
 * configuration, the logger factory and one shared appender. The Preparing hook then lets any
 * resolved component receive an ILogger built for its own type.
 */
using System.Linq;
using EVVIVO.Logging.Contracts;
using Autofac;
using Autofac.Core;
using EVVIVO.Logging.Providers.Sqlite.IOC;
using LoggingLevel = EVVIVO.Logging.Contracts.LoggingLevel;

namespace EVVIVO.Logging.Providers.Sqlite.IOC
{
    public partial class LoggingSqliteModule : Module
    {
        private readonly ISqliteConfig _config;

        public LoggingSqliteModule(ISqliteConfig config)
        {
            _config = config;
        }

        /// <summary>
        /// Only the level and the path are set here, so MaxRecords and NumberOfRecordsToPurge stay
        /// 0: every insert then triggers a purge whose limit of 0 deletes nothing.
        /// </summary>
        public LoggingSqliteModule(string path, LoggingLevel loggingLevel)
        {
            _config = new SqliteConfig { LogLevelAt = loggingLevel, RelativeFileName = path };
        }

        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterInstance(_config).AsImplementedInterfaces();

            builder.RegisterType<SqliteLoggerFactory>().AsImplementedInterfaces();
            // SingleInstance makes all loggers share one queue, one writer task and one database
            // connection.
            builder.RegisterType<SqliteLogAppender>().AsImplementedInterfaces().SingleInstance();
        }

        protected override void AttachToComponentRegistration(
            IComponentRegistry componentRegistry, IComponentRegistration registration)
        {
            // This runs for each registration in the container, so every component gets the
            // ILogger parameter handler.
            registration.Preparing += registration_Preparing;
        }

        /// <summary>
        /// Gives a constructor asking for ILogger a logger named after the component's type.
        /// </summary>
        private void registration_Preparing(object sender, PreparingEventArgs e)
        {
            var limitType = e.Component.Activator.LimitType;
            e.Parameters = e.Parameters.Union(new[]
            {
                new ResolvedParameter(
                    (p, i) => p.ParameterType == typeof(ILogger),
                    (p, i) => i.Resolve<ILoggerFactory>().Create(limitType))
            });
        }
    }
}
