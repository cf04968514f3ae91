/*
 * Defines a block that reads values from elements of a target application's screen into variables.
 * The generated method waits for the starting screen and records it as General/CurrentScreen. It
 * then runs each element's snippet in turn. Each snippet receives the full variable data and
 * returns it, and the value read is then taken from General/ExtractedData and copied to the mapped
 * variable.
 */
using Microsoft.Web.WebView2.WinForms;
using RenneVo.Core;
using RenneVo.DMS;
using RenneVo.ScriptEditor;
using System;
using System.Collections.Generic;
using System.Data;

namespace RenneVo.BlockEditor.Blocks.RPA
{
    public class Extract : BlockBase
    {
      
        public Extract()
        {
            MethodName = "ExtractFromScreen";
            Type = "rpa_extract";
            BlockDisplayName = "Extract From Screen             ";
            TooltipForHover = "Extracts data from a target application into a variable";
            Category = "Automation";
            // Each Mapping pair uses the destination variable name as Key and the element id as
            // Value. The pause, 1000 ms by default, comes after every element, including the last
            // one.
            ConfigParams = new BlockConfigParam[] {
                new BlockConfigParam { Name = "Starting Screen", Type = BlockConfigType.SCREEN, IsRequired = true },
                new BlockConfigParam { Name = "Mapping Bucket", Type = BlockConfigType.VARIABLEBUCKET, IsRequired = true },
                new BlockConfigParam { Name = "Mapping", Type = BlockConfigType.VARIABLETOELEMENTMAPPING, IsRequired = true },
                new BlockConfigParam { Name = "Pause Between (ms)", Type = BlockConfigType.NUMBER, IsRequired = true, Value = "1000" }

            };

            // General/IsChromeOrEdge is set before each snippet runs, so the snippet can read
            // whether the process name is chrome or msedge. The check ignores case because of
            // ToLower. The loop deletes the flag once it ends normally. The final sleep uses
            // AutoPauseTime in seconds, while the pause after each element is in milliseconds.
            CSharpMethod = @" 
        public void ExtractFromScreen(string startingScreenId, string bucketName, List<KeyValuePair<string,string>> mappings, double pauseBetweenExtracts)
        {
            var inputData = VariableAccessor.VariableData;
        
			VariableAccessor.SetValue(""General"", ""CurrentScreen"", startingScreenId);
            CurrentRW = Appspace.GetRegWin(startingScreenId);
            Context.AddToLog(""Waiting for screen "" + startingScreenId);
            Context.WaitForRegWin(CurrentRW, ScreenWaitTime);

            var isChromeOrEdge = CurrentRW.ProcessName.ToLower().Equals(""chrome"") || CurrentRW.ProcessName.ToLower().Equals(""msedge"");

            foreach (var mapping in mappings)
            {
                var elementId = mapping.Value;
                var variableName = mapping.Key;

                Context.AddToLog(""Extracting From Element "" + elementId);

                var snippet = CurrentRW.GetSnippet(elementId);

                VariableAccessor.SetValue(""General"",""IsChromeOrEdge"", isChromeOrEdge.ToString());
                VariableAccessor.VariableData = snippet.Connect(VariableAccessor.VariableData);
                var extracted = VariableAccessor.GetValue(""General"",""ExtractedData"");
                VariableAccessor.SetValue(bucketName, variableName, extracted);
                Context.Sleep(TimeSpan.FromMilliseconds(pauseBetweenExtracts));
            }

            VariableAccessor.DeleteValue(""General"",""IsChromeOrEdge"");
            Context.Sleep(TimeSpan.FromSeconds(AutoPauseTime));
        }

";

        }

    }
}
