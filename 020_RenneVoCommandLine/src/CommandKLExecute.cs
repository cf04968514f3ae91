/*
 * Asks the commander service to run the action identified by /automationKey with no parameters. It
 * waits up to /timeout seconds, 60 by default, and returns the service's error code as the exit
 * code.
 */
using System;
using System.Diagnostics;

namespace RenneVo.CommandLine
{
    using System;

    public class CommandKLExecute:Command
    {
        public override string ID
        {
            get { return "KLExecute"; }
        }

        public override string Description
        {
            get
            {
                return
                    "Executes an action in Commander using IStartByAlvaDor interface and requires AlvaDor RPA software installation on this machine.";
            }
        }

        public override int Process(Arguments args)
        {
            // execute this command in Commander

            string automationKey = args.GetArgumentValueAsString("automationKey", null);

            // Returns 101 for a missing key and 122 for a non-integer timeout; neither case
            // contacts the service.
            if (automationKey == null)
                return 101;

            // default timeout value for querying commander service is 1 min (60 seconds)
            int timeout;
            if (!Int32.TryParse(args.GetArgumentValueAsString("timeout", "60"), out timeout))
                return 122;

            CommanderService.CommanderServiceClient svc = this.GetServiceClient();

            svc.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(timeout);

            // The automation key is passed as the action key, with no parameters. Unlike in
            // GetStatus, it is sent as a string and is not checked to be a Guid.
            CommanderService.ExecuteActionResult response =
                svc.ExecuteAction(automationKey, new string[0]);

            if (response.ErrorCode != 0)
            {
                Console.WriteLine(
                    "Commander returned error: " + response.ErrorCode + " - " +
                    response.ErrorMessage);
            }
            return response.ErrorCode;
        }

        public override CommandParameter[] GetParameters()
        {
            CommandParameter p1 =
                new CommandParameter("automationKey",
                    "Key of the AlvaDor RPA Automation sending the request.",
                    true
                    );

            CommandParameter p2 =
                new CommandParameter("timeout",
                    "The amount of time, in seconds, to wait for action to complete. Default is 60 (seconds) minute. Ex: 300 (5 minutes)",
                    false
                    );

            return new CommandParameter[] {p1, p2};
        }
    }
}
