// Stand-in for the Salesforce SOAP enterprise API: starts SforceServer on a store read from a JSON file until Enter
// is pressed.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace SalesforceServer
{
    internal class Program
    {
        // Usage: SalesforceServer.exe <store.json> [prefix, default http://127.0.0.1:5580/]
        // The store maps an object name to its records, each a map of field name to XML text, for example
        // {"User":[{"Id":"005A","Username":"u@x","Password":"pw","SecurityToken":"tok","Name":"U","ProfileId":"00eA"}],
        //  "Profile":[{"Id":"00eA","Name":"System Administrator"}], "RenneVo__Asset__c":[]}
        private static void Main(string[] args)
        {
            var prefix = args.Length > 1 ? args[1] : "http://127.0.0.1:5580/";
            var store = JsonConvert.DeserializeObject<Dictionary<string, List<Dictionary<string, string>>>>(File.ReadAllText(args[0]));
            using (var server = new SforceServer(prefix, store))
            {
                server.Start();
                Console.WriteLine("Serving the SOAP API; log in at " + server.LoginUrl + "; press Enter to stop");
                Console.ReadLine();
            }
        }
    }
}
