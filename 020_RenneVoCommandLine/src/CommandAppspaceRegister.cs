/*
 * Sends an appspace URL to the commander service for registration, with a 10-second call timeout.
 * It returns the service's code, printing it when nonzero.
 */
using System;
using System.Diagnostics;

namespace RenneVo.CommandLine
{
    using System;

    public class CommandAppspaceRegister:Command
    {
        public override string ID
        {
            get { return "AppspaceRegister"; }
        }

        public override string Description
        {
            get { return "Registers an appspace using the URL provided."; }
        }

        public override int Process(Arguments args)
        {
            CommanderService.CommanderServiceClient svc = GetServiceClient();

            svc.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(10);

            // The parameter is mandatory, so Main has already checked that the key exists; an
            // empty value is still sent as is.
            string appspaceURL = args.GetArgumentValueAsString("appspaceURL", null);

            int retCode = svc.RegisterAppspace(appspaceURL);

            if (retCode != 0)
                Console.WriteLine("Commander returned error: " + retCode);

            return retCode;
        }

        public override CommandParameter[] GetParameters()
        {
            return new CommandParameter[]
            {
                new CommandParameter(
                    "appspaceURL",
                    "URL of the appspace to register",
                    true
                    )
            };
        }
    }
}
