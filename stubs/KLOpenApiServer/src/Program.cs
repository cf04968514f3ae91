// Stand-in for the document-capture platform's OpenAPI: starts KLServer until Enter is pressed.
using System;

namespace KLOpenApiServer
{
    internal class Program
    {
        // Usage: KLOpenApiServer.exe <api key> [prefix, default http://127.0.0.1:5570/]
        private static void Main(string[] args)
        {
            var prefix = args.Length > 1 ? args[1] : "http://127.0.0.1:5570/";
            using (var server = new KLServer(prefix, args[0]))
            {
                server.Start();
                Console.WriteLine("Serving the OpenAPI at " + prefix + "; press Enter to stop");
                Console.ReadLine();
            }
        }
    }
}
