/*
 * Implements the ILogger contract by writing every message to standard output, prefixed with its
 * severity so the four levels stay distinguishable.
 */
using System;
using EVVIVO.Apps.NativeClient.Contracts;

namespace AttendedBot.Client.Example
{
    public class ConsoleLogger : ILogger
    {
        public void LogDebug(string message)
        {
            Console.WriteLine("DEBUG: " + message);
        }

        public void LogError(string message)
        {
            Console.WriteLine("ERROR: " + message);
        }

        public void LogInfo(string message)
        {
            Console.WriteLine("INFO: " + message);
        }

        /// <summary>
        /// Verbose messages are printed unconditionally, since no level filtering happens here.
        /// </summary>
        public void LogVerbose(string message)
        {
            Console.WriteLine("VERBOSE: " + message);
        }
    }
}
