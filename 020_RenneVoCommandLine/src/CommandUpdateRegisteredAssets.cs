/*
 * Tells the commander service to refresh its registered assets and returns the service's code. The
 * call timeout is two minutes, where the other fixed-timeout commands use 10 seconds.
 */
using System;
using System.Linq;

namespace RenneVo.CommandLine
{
    using System;

    public class CommandUpdateRegisteredAssets:Command
    {
        public override string ID
        {
            get { return "UpdateRegisteredAssets"; }
        }

        public override string Description
        {
            get { return "Updates registered assets from Asset Source"; }
        }

        public override int Process(Arguments args)
        {
            // execute this command in Commander

            CommanderService.CommanderServiceClient svc = this.GetServiceClient();

            svc.InnerChannel.OperationTimeout = TimeSpan.FromMinutes(2);

            int retCode = svc.UpdateRegisteredAssets();

            if (retCode != 0)
                Console.WriteLine("Commander returned error: " + retCode);

            return retCode;
        }

        public override CommandParameter[] GetParameters()
        {
            return new CommandParameter[] {  };
        }
    }
}
