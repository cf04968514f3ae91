// Stand-in for the attended-bot REST API and web portal: starts ApiServer until Enter is pressed.
using System;

namespace AttendedBotApiServer
{
    internal class Program
    {
        // Usage: AttendedBotApiServer.exe <data folder> [prefix, default http://localhost:5565/]
        //        [host callback, default http://127.0.0.1:9002/aliastokencallback]
        private static void Main(string[] args)
        {
            var prefix = args.Length > 1 ? args[1] : "http://localhost:5565/";
            var callback = args.Length > 2 ? args[2] : "http://127.0.0.1:9002/aliastokencallback";
            using (var server = new ApiServer(prefix, args[0], callback))
            {
                server.Start();
                Console.WriteLine("Serving " + args[0] + " at " + prefix + "; press Enter to stop");
                Console.ReadLine();
            }
        }
    }
}
