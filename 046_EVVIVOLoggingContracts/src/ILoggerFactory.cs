/*
 * Declares a factory contract that yields an ILogger for a given Type.
 */
using System;

namespace EVVIVO.Logging.Contracts
{
    public interface ILoggerFactory
    {
        ILogger Create(Type type);
    }
}
