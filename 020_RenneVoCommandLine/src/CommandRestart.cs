/*
 * Asks the commander service to restart, allowing 10 seconds for the call. It reads no parameters
 * and returns the service's code as the exit code.
 */
using System;

namespace RenneVo.CommandLine
{
    using System;

    public class CommandRestart:Command
    {
        public override string ID
        {
            get { return "Restart"; }
        }

        public override string Description
        {
            get { return "Restarts commander"; }
        }

        public override int Process(Arguments args)
        {
            // execute this command in Commander

            CommanderService.CommanderServiceClient svc = GetServiceClient();

            svc.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(10);

            int retCode = svc.Restart();

            if (retCode != 0)
                Console.WriteLine("Commander returned error: " + retCode);

            return retCode;
        }

        public override CommandParameter[] GetParameters()
        {
            return new CommandParameter[] { };
        }
    }
}
