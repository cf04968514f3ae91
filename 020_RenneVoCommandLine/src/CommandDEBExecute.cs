/*
 * Asks the commander service to run the action identified by /queueKey with no parameters. It
 * waits up to /timeout seconds, 60 by default, and returns the service's error code as the exit
 * code.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace RenneVo.CommandLine
{
    using System;

    public class CommandDEBExecute:Command
    {
        public override string ID
        {
            get { return "DEBExecute"; }
        }

        public override string Description
        {
            get
            {
                return
                    "Executes an action in Commander using IStartByDEB interface and requires Data Entry Bots software installation on this machine.";
            }
        }

        public override int Process(Arguments args)
        {
            // execute this command in Commander

            string queueKey = args.GetArgumentValueAsString("queueKey", null);

            // Returns 101 for a missing key and 122 for a non-integer timeout; both return before
            // any service call.
            if (queueKey == null)
                return 101;

            // default timeout value for querying commander service is 1 min (60 seconds)
            int timeout;
            if (!Int32.TryParse(args.GetArgumentValueAsString("timeout", "60"),out timeout))
                return 122;

            CommanderService.CommanderServiceClient svc = GetServiceClient();

            svc.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(timeout);

            // The queue key goes in the action-key slot of ExecuteAction with an empty parameter
            // array. If the timeout expires, the call throws into Main's catch and gives exit code
            // 500.
            CommanderService.ExecuteActionResult response =
                svc.ExecuteAction(queueKey, new string[0]);

            if (response.ErrorCode != 0)
            {
                Console.WriteLine("Commander returned error: " + response.ErrorCode + " - " + response.ErrorMessage);
            }
            return response.ErrorCode;
        }

        public override CommandParameter[] GetParameters()
        {
            CommandParameter p1 =
                new CommandParameter("queueKey",
                    "Key of the DataEntryBots job queue sending the request.",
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
