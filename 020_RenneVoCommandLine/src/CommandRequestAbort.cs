/*
 * Asks the abort service to cancel the running automation, reaching it through the per-session
 * endpoint from GetAbortServiceClient with a 10-second call timeout. It takes no arguments and
 * returns the service's code.
 */
using System;

namespace RenneVo.CommandLine
{
    using System;

    public class CommandRequestAbort:Command
    {
        public override string ID
        {
            get { return "RequestAbort"; }
        }

        public override string Description
        {
            get { return "Sends a request to Commander to try to cancel the currently running automation. Cancel will only work if automation was started through a command line request"; }
        }

        public override int Process(Arguments args)
        {
            // execute this command in Commander

            AbortService.AbortServiceClient svc = this.GetAbortServiceClient();

            svc.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(10);

            // A nonzero code is printed and becomes the process exit code.
            int retCode = svc.RequestAbort();

            if (retCode != 0)
                Console.WriteLine("Commander returned error: " + retCode);

            return retCode;
        }

        public override CommandParameter[] GetParameters()
        {
            return new CommandParameter[] {};
        }
    }
}
