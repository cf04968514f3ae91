/*
 * Defines a block that starts an application and waits for a known screen. The generated method
 * launches the path with the given arguments and passes the target and bogey screen ids to
 * CheckForTargetOrBogeys. Only after that call returns are CurrentRW and General/CurrentScreen set
 * to the target, followed by the AutoPauseTime pause.
 */
using RenneVo.ButtonLib;
using RenneVo.Core;
using System;
using System.Collections.Generic;

namespace RenneVo.BlockEditor.Blocks.RPA
{
    public class LaunchApplication : BlockBase
    {
      
        public LaunchApplication()
        {
            MethodName = "LaunchApplication";
            Type = "rpa_launchapplication";
            BlockDisplayName = "Launch Application                ";
            TooltipForHover = "Launches and application";
            Category = "Automation";
            // Additional Arguments and Bogey Screens are not required. Target Screen is required
            // because after the launch the method both waits on it and resolves it with
            // Appspace.GetRegWin.
            ConfigParams = new BlockConfigParam[] {
                new BlockConfigParam { Name = "Path To Application", Type = BlockConfigType.TEXT, IsRequired = true },
                new BlockConfigParam { Name = "Additional Arguments", Type = BlockConfigType.TEXT, IsRequired = false },
                new BlockConfigParam { Name = "Target Screen", Type = BlockConfigType.SCREEN, IsRequired = true },
                new BlockConfigParam { Name = "Bogey Screens", Type = BlockConfigType.MULTIPLESCREENS, IsRequired = false }
            };

            CSharpMethod = @" 
        public void LaunchApplication(string pathToLaunch, string additionalArgs, string targetScreenId, List<string> bogeyScreens)
        {
            Context.AddToLog(""Launching Application "" + pathToLaunch);
            Context.Launch(pathToLaunch, additionalArgs);
            
            Context.AddToLog(""Waiting for screen "" + targetScreenId);
            CheckForTargetOrBogeys(targetScreenId, bogeyScreens);

            CurrentRW = Appspace.GetRegWin(targetScreenId);
            VariableAccessor.SetValue(""General"", ""CurrentScreen"", targetScreenId);
            Context.Sleep(TimeSpan.FromSeconds(AutoPauseTime));
        }

";
        }

    }
}
