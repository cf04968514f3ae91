/*
 * Queries the commander service for status in one of three ways: general status when neither key
 * is given, per-queue status for /queueKey, or per-automation status for /automationKey, which
 * wins when both are present. Each call has a 10-second timeout, prints a one-line verdict and
 * returns the service's code, where 2000 means status unavailable and 2001 an unknown key.
 * Locally, 2003 marks an automation key that is not a Guid, and 1000 covers any exception, such as
 * the service not answering.
 */
using System;

namespace RenneVo.CommandLine
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;

    public class GetStatus : Command
    {
        public override string ID
        {
            get { return "GetStatus"; }
        }

        public override string Description
        {
            get { return "Returns Commander's status"; }
        }

        public override int Process(Arguments args)
        {
            try
            {
                string queueKey = args.GetArgumentValueAsString("queueKey", null);
                string automationKey = args.GetArgumentValueAsString("automationKey", null);

                // neither key provided, short circuit to original method
                if (queueKey == null && automationKey == null)
                {
                    CommanderService.CommanderServiceClient svc1 = GetServiceClient();

                    svc1.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(10);

                    int retCode = svc1.GetStatus();

                    // 2000 and 0 get their own messages; any other code is printed as a number and
                    // still returned unchanged.
                    if (retCode == 2000)
                    {
                        Console.WriteLine("Status Unavavailable");
                    }
                    else if (retCode != 0) //any non 0 code means there's a problem
                    {
                        Console.WriteLine("Commander returned error: " + retCode);
                    }
                    else
                    {
                        Console.WriteLine("Status OK");
                    }

                    return retCode;

                }

                // first check if queueKey was provided
                // if null, check if automationKey is provided (will be non null)
                else if (automationKey == null)
                {
                    // Reached only when queueKey is set and automationKey is absent.
                    CommanderService.CommanderServiceClient svc2 = GetServiceClient();

                    svc2.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(10);

                    int retCode = svc2.GetStatusWithQueueKey(queueKey);

                    if (retCode == 2000)
                    {
                        Console.WriteLine("Status Unavavailable");
                    }
                    else if (retCode == 2001)
                    {
                        Console.WriteLine("Queue Key does not match any registered actions");
                    }

                    else if (retCode != 0) //any non 0 code means there's a problem
                    {
                        Console.WriteLine("Commander returned error: " + retCode);
                    }

                    else
                    {
                        Console.WriteLine("Status OK");
                    }

                    return retCode;
                }

                else // automationKey was provided
                {
                    CommanderService.CommanderServiceClient svc3 = GetServiceClient();

                    svc3.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(10);

                    Guid automationGuid;
                    // The key is parsed before any service call, so a malformed key such as "abc"
                    // returns 2003 without asking the service.
                    if (!Guid.TryParse(automationKey, out automationGuid))
                    {
                        Console.WriteLine("AutomationKey not a valid Guid");
                        return 2003;
                    }

                    int retCode = svc3.GetStatusWithAutomationKey(automationGuid);

                    if (retCode == 2000)
                    {
                        Console.WriteLine("Status Unavavailable");
                    }
                    else if (retCode == 2001)
                    {
                        Console.WriteLine("AutomationKey Key does not match any registered actions");
                    }
                    else if (retCode != 0) //any non 0 code means there's a problem
                    {
                        Console.WriteLine("Commander returned error: " + retCode);
                    }
                    else
                    {
                        Console.WriteLine("Status OK");
                    }

                    return retCode;

                }
            }
            catch (Exception X)
            {
                // Any exception, including a timeout or a service that is not listening, ends
                // here; its message is printed and 1000 is returned.
                Console.WriteLine(X.Message);

                Console.WriteLine(
                    "Status Comm Failure - Commander is not running or having comm problems.\n"
                    );

                return 1000;
            }
        }


        /// <summary>
        /// Only queueKey is listed, and as optional, so no key is mandatory and the help output
        /// does not show automationKey even though Process reads it.
        /// </summary>
        public override CommandParameter[] GetParameters()
        {
            CommandParameter p1 =
                new CommandParameter("queueKey",
                    "Key of the DataEntryBots job queue sending the request.",
                    false
                    );

            return new CommandParameter[] {p1};
        }
    }
}
