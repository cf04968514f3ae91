/*
 * Reads two values from the process command line. GetState returns the remainder of the first
 * argument beginning with the "state:" prefix; for example, "state:abc" yields "abc". GetFileName
 * returns the first argument naming an existing file.
 */
using System;
using System.IO;

namespace RenneVo.Core
{
    public static class CommandLineParser
    {
        public const string STATEPREFIX = "state:";

        public static string GetState()
        {
            // Every argument is scanned, including the executable path at index 0. The method
            // returns null if no argument has the prefix.
            foreach (var arg in Environment.GetCommandLineArgs())
            {
                if (arg.StartsWith(STATEPREFIX))
                {
                    return arg.Substring(STATEPREFIX.Length);
                }
            }
            return null;
        }

        public static string GetFileName()
        {
            var args = Environment.GetCommandLineArgs();

            // Starts at 1 to skip the executable path. Any exception from checking an argument
            // skips that argument, and null is returned when none matches.
            for (int i = 1; i < args.Length; i++)
            {
                try
                {
                    if (File.Exists(args[i]))
                    {
                        return args[i];
                    }
                }
                catch (Exception)
                {
                }
            }

            return null;
        }
    }
}
