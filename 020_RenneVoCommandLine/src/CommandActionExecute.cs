/*
 * Asks the commander service to run an action by key, passing up to ten positional parameters, and
 * waits up to a timeout for the result. The result's ErrorCode becomes the exit code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Windows.Forms;

namespace RenneVo.CommandLine
{
    using System;

    public class CommandActionExecute:Command
    {
        public override string ID
        {
            get { return "ActionExecute"; }
        }

        public override string Description
        {
            get { return "Executes an action in Commander passing supplied parameters"; }
        }

        public override int Process(Arguments args)
        {
            // execute this command in Commander

            string actionKey = args.GetArgumentValueAsString("actionKey", null);

            // Returns 101 when /actionKey is absent; Main's mandatory check normally stops that
            // case earlier.
            if (actionKey == null)
                return 101;

            // default timeout value for querying commander service is 1 min (60 seconds)
            int timeout;

            // A missing /timeout uses "60". A value that is not an integer returns 122 without
            // contacting the service.
            if (!Int32.TryParse(args.GetArgumentValueAsString("timeout","60"),out timeout) )
                return 122;

            List<string> parameterList = new List<string>();

            // Only p1 through p10 are read, and empty or missing ones are skipped, so later values
            // shift down: /p1= /p2=x /p3=y sends ["x","y"].
            for ( int i = 1; i <=10 ; i++ )
            { 
                string p = args.GetArgumentValueAsString("p" + i, null);
                if ( !string.IsNullOrEmpty(p))
                    parameterList.Add(p);
            }

            CommanderService.ExecuteActionResult r;

            CommanderService.CommanderServiceClient svc = this.GetServiceClient();

            // OperationTimeout bounds how long ExecuteAction may block. Exceeding it throws, and
            // Main reports that with exit code 500.
            svc.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(timeout);

            r = svc.ExecuteAction(actionKey, parameterList.ToArray());

            // Nonzero codes are printed with the service's message and returned unchanged as the
            // exit code.
            if (r.ErrorCode != 0)
                Console.WriteLine("Commander returned error: " + r.ErrorCode + " - " + r.ErrorMessage);
            

            return r.ErrorCode;


        }


        /// <summary>
        /// The order here sets the order in the help output; only actionKey is mandatory.
        /// </summary>
        public override CommandParameter[] GetParameters()
        {
            CommandParameter k = 
                new CommandParameter(
                    "actionKey", 
                    "key of the action as it appears in Commander's action detail window.  Note: action must be registered in Commander.",
                    true
                    );

            CommandParameter t =
                new CommandParameter(
                    "timeout",
                    "The amount of time, in seconds, to wait for action to complete. Default is 60 (seconds) minute. Ex: 300 (5 minutes)",
                    false
                    );

            CommandParameter p1 = 
                new CommandParameter(
                    "p1", 
                    "parameter (1 of 10) to pass to action",
                    false);

            CommandParameter p2 = 
                new CommandParameter(
                    "p2", 
                    "parameter (2 of 10) to pass to action",
                    false);

            CommandParameter p3 = 
                new CommandParameter(
                    "p3", 
                    "parameter (3 of 10) to pass to action",
                    false);

            CommandParameter p4 = 
                new CommandParameter(
                    "p4", 
                    "parameter (4 of 10) to pass to action",
                    false);

            CommandParameter p5 = 
                new CommandParameter(
                    "p5", 
                    "parameter (5 of 10) to pass to action",
                    false);

            CommandParameter p6 = 
                new CommandParameter(
                    "p6", 
                    "parameter (6 of 10) to pass to action",
                    false);

            CommandParameter p7 = 
                new CommandParameter(
                    "p7", 
                    "parameter (7 of 10) to pass to action",
                    false);

            CommandParameter p8 = 
                new CommandParameter(
                    "p8", 
                    "parameter (8 of 10) to pass to action",
                    false);

            CommandParameter p9 = 
                new CommandParameter(
                    "p9", 
                    "parameter (9 of 10) to pass to action",
                    false);

            CommandParameter p10 = 
                new CommandParameter(
                    "p10", 
                    "parameter (10 of 10) to pass to action",
                    false);


            return new CommandParameter[] { k, t, p1, p2, p3, p4, p5, p6, p7, p8, p9, p10};

        }
    }
}
