/*
 * Loads the bot client implementation from a DLL next to the executable and initializes it against
 * a local commander URL with the request handler and console logger. It then fetches the user's
 * assigned automations and records a consumption entry. Every configured asset and the current
 * installer are saved into a desktop assets folder. Initialize must run before the other calls,
 * and any unsuccessful response aborts the run with an exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using EVVIVO.Apps.NativeClient.Contracts;
using EVVIVO.Apps.NativeClient.Contracts.AutomationClient;
using EVVIVO.Apps.NativeClient.Contracts.BaseClient;

namespace AttendedBot.Client.Example
{
    internal class Program
    {
        private static void Main(string[] args)
        {
            var handleCommanderRequest = new HandleCommanderRequest();
            var commanderUrl = "http://localhost:5565/";
            var desktopPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "assets");
            // CreateDirectory does nothing if the folder already exists, so reruns reuse it and
            // overwrite files with the same names.
            Directory.CreateDirectory(desktopPath);
            var logger = new ConsoleLogger();

            // Instantiate Object
            var clientAssembly = Assembly.LoadFile(Path.Combine(Path.GetDirectoryName(Assembly
                .GetExecutingAssembly().Location), "AttendedBot.Client.dll"));
            // CreateInstance returns null when the type name is not found, which then fails at
            // Initialize; a type not implementing IAttendedBotClient throws InvalidCastException
            // at the cast.
            var newClass =
                (IAttendedBotClient) clientAssembly.CreateInstance("AttendedBot.Client.AttendedBotClient");

            // Register Client
            newClass.Initialize(commanderUrl, handleCommanderRequest, logger);

            // Get The Assigned Automations For the user    
            ApiResponse<List<AttendedAutomationInfo>> usersAutomations = newClass.GetAssignedAutomationsForUser();

            // Success is nullable, so .Value throws InvalidOperationException if the response
            // carries no success flag at all.
            if (usersAutomations.Success.Value == false)
            {
                throw new Exception("Failed to get Assigned Automations for User");
            }

            // Set Usage Time for an automation
            var userAutomationConsumption = newClass.UpdateUserAutomationConsumption("Version1.1", "asdfadsf", "3434");

            if (userAutomationConsumption.Success.Value == false)
            {
                throw new Exception("Failed to get Update User Automation Consumption");
            }

            // Download All Assets from those assigned Automations
            foreach (var automation in usersAutomations.Data)
            {
                foreach (var asset in automation.ConfiguredAssets)
                {
                    // GetFileName strips any directory part so the file lands directly in the
                    // assets folder; two assets with the same name overwrite each other.
                    var fileName = Path.GetFileName(asset.FileName);

                    ApiResponse<byte[]> downladedFile =
                        newClass.DownloadAttendedAutomationAsset(automation.AttendedAutomationId, asset.AssetId);

                    if (downladedFile.Success.Value == false)
                    {
                        throw new Exception("Failed to get bytes for file");
                    }

                    File.WriteAllBytes(Path.Combine(desktopPath, fileName), downladedFile.Data);
                }
            }

            // Check to see if the Installer is updated  
            ApiResponse<string> installerResponse = newClass.GetCurrentBotClientVersion();

            if (installerResponse.Success.Value == false)
            {
                throw new Exception("Failed to get Current Version");
            }

            Console.WriteLine(installerResponse.Data);

            // Download the Installer and get the file
            ApiResponse<CommanderInstaller> commanderInstaller = newClass.DownloadCurrentBotClientInstaller();

            if (commanderInstaller.Success.Value == false)
            {
                throw new Exception("Failed to get Current Installer");
            }

            File.WriteAllBytes(Path.Combine(desktopPath, Path.GetFileName(commanderInstaller.Data.FileName)),
                commanderInstaller.Data.FileBytes);

            Console.WriteLine("Assets Downloaded");
            // Keeps the console window open until Enter is pressed.
            Console.ReadLine();
        }
    }
}
