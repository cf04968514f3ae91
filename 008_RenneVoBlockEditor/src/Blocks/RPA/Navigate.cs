/*
 * Defines a block that moves a target application from one screen to another by acting on a single
 * element. The generated method waits for the starting screen and runs the element's snippet
 * against the full variable data, keeping the data the snippet returns. It then passes the target
 * and bogey ids to CheckForTargetOrBogeys. CurrentRW and General/CurrentScreen switch to the
 * target only after that call returns.
 */
using Microsoft.Web.WebView2.WinForms;
using RenneVo.Core;
using RenneVo.DMS;
using RenneVo.ScriptEditor;
using System;
using System.Collections.Generic;

namespace RenneVo.BlockEditor.Blocks.RPA
{
    public class Navigate : BlockBase
    {

        public Navigate()
        {
            MethodName = "NavigateToScreen";
            Type = "rpa_navigate";
            BlockDisplayName = "Navigate To Screen               ";
            TooltipForHover = "Navigates to a desired screen";
            Category = "Automation";
            // The element must belong to the starting screen, because its snippet is fetched from
            // the RegWin resolved for that screen id. Example: starting screen Login, element
            // SubmitButton, target Home.
            ConfigParams = new BlockConfigParam[] {
                new BlockConfigParam { Name = "Starting Screen", Type = BlockConfigType.SCREEN, IsRequired = true },
                new BlockConfigParam { Name = "Element To Navigate", Type = BlockConfigType.ELEMENT, IsRequired = true },
                new BlockConfigParam { Name = "Target Screen", Type = BlockConfigType.SCREEN, IsRequired = true },
                new BlockConfigParam { Name = "Bogey Screens", Type = BlockConfigType.MULTIPLESCREENS, IsRequired = false }
            };

            // Connect's return value is assigned back to VariableData, so any variables the
            // snippet changes stay in place for the steps that follow. The final pause uses
            // AutoPauseTime in seconds.
            CSharpMethod = @" 
        public void NavigateToScreen(string startingScreenId, string elementId, string targetScreenId, List<string> bogeyScreens)
        {
            Context.AddToLog(""Waiting for screen "" + startingScreenId);
            CurrentRW = Appspace.GetRegWin(startingScreenId);
            Context.WaitForRegWin(CurrentRW, ScreenWaitTime);

            Context.AddToLog(""Navigating with element "" + elementId);
            var snippet = CurrentRW.GetSnippet(elementId);
            VariableAccessor.VariableData = snippet.Connect(VariableAccessor.VariableData);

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
