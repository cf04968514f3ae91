// Stand-in for the cloud program that hosts the bot gateway. Usage:
//   BotGatewayHostServer.exe <dispatchPort> <managementPort>
// It starts both endpoints on 127.0.0.1, registers one bot and prints its installer token and the two
// URLs the bot's settings name, then takes commands for that bot on standard input:
//   status | maintenance on | maintenance off | reboot | cancel <runId> | job <payload> | quit
using System;
using System.Linq;
using Microsoft.Extensions.Logging;

namespace BotGatewayHostServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var dispatchPort = args.Length > 0 ? int.Parse(args[0]) : 18080;
            var managementPort = args.Length > 1 ? int.Parse(args[1]) : 18081;
            var server = GatewayHostServer.StartAsync(dispatchPort, managementPort, new ConsoleLogger()).GetAwaiter().GetResult();

            var botId = Guid.NewGuid();
            var automationId = Guid.NewGuid();
            lock (server.BotService) server.BotService.Automations.Add(new BotService.Client.Contracts.Automation.AutomationDTO { AutomationId = automationId, DisplayName = "Automation", BotIds = new System.Collections.Generic.List<Guid> { botId }, ConfiguredAssets = new System.Collections.Generic.List<BotService.Client.Contracts.AttendedAutomation.AssetMetadataDTO>() });
            Console.WriteLine("Bot id: " + botId);
            Console.WriteLine("Installer token: " + server.AddBot(botId, "Bot", "127.0.0.1"));
            Console.WriteLine($"RequesterUrl: ws://127.0.0.1:{dispatchPort}{GatewayHostServer.DispatchPath}");
            Console.WriteLine($"ResponderUrl: ws://127.0.0.1:{managementPort}{GatewayHostServer.ManagementPath}");

            string line;
            while ((line = Console.ReadLine()) != null && line != "quit")
            {
                var words = line.Split(' ');
                try
                {
                    switch (words[0])
                    {
                        case "status":
                            var status = server.Management.GetGatewayStatus(botId).GetAwaiter().GetResult();
                            Console.WriteLine($"Success: {status.Success} ProcessingStatus: {status.Value?.ProcessingStatus} CurrentRunId: {status.Value?.CurrentRunId}");
                            break;
                        case "maintenance":
                            Console.WriteLine("Success: " + server.Management.SetMaintenanceMode(botId, words[1] == "on").GetAwaiter().GetResult().Success);
                            break;
                        case "reboot":
                            Console.WriteLine("Success: " + server.Management.RebootGatewayMachine(botId).GetAwaiter().GetResult().Success);
                            break;
                        case "cancel":
                            Console.WriteLine("Success: " + server.Management.TryCancelRunningJob(botId, Guid.Parse(words[1])).GetAwaiter().GetResult().Success);
                            break;
                        case "job":
                            Console.WriteLine("Success: " + server.BotService.CreateRpaJob(null, automationId, 1, string.Join(" ", words.Skip(1)), null, null, null, null).Result.Success);
                            break;
                        case "clients":
                            Console.WriteLine(string.Join(", ", server.Management.GetActiveGatewayClientIds()));
                            break;
                        default:
                            Console.WriteLine("Unknown command");
                            break;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Failed: " + ex.Message);
                }
            }
            server.Dispose();
            return 0;
        }
    }

    /// <summary>Writes the endpoints' log lines to standard error.</summary>
    public class ConsoleLogger : ILogger
    {
        public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter)
        {
            if (IsEnabled(logLevel)) Console.Error.WriteLine($"{logLevel}: {formatter(state, exception)}");
        }

        public bool IsEnabled(LogLevel logLevel) { return logLevel >= LogLevel.Information; }

        public IDisposable BeginScope<TState>(TState state) { return null; }
    }
}
