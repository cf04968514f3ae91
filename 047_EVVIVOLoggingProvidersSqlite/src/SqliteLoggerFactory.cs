/*
 * Makes one logger per requested type, naming it by the type's full name and giving every logger
 * the same injected appender.
 */
using System;
using EVVIVO.Logging.Contracts;

namespace EVVIVO.Logging.Providers.Sqlite
{
    public class SqliteLoggerFactory : ILoggerFactory
    {
        private readonly ILogAppender _logAppender;

        public SqliteLoggerFactory(ILogAppender logAppender)
        {
            _logAppender = logAppender;
        }

        public ILogger Create(Type type)
        {
            return new SqliteLogger(type.FullName, _logAppender);
        }
    }
}
