/*
 * Defines the editor's block catalog: each subclass fills the shared properties in its constructor
 * with a label, a type key, a category, a tooltip, the parameters the user configures, and the
 * source text of a C# method. That text is an interpolated verbatim string, so only {MethodName}
 * is substituted; doubled braces become single braces and doubled quotes become single quotes in
 * the produced source. The produced methods use members such as Context, VariableAccessor,
 * Appspace, CurrentRW, ScreenWaitTime and AutoPauseTime that the text itself does not declare, so
 * they only compile inside code that supplies them. Several methods hand a value to a screen
 * element the same way: write it to General/DataToPaste, run the element's snippet on the variable
 * data, then blank the value.
 */
using RenneVo.Core;

namespace RenneVo.BlockEditor.Blocks
{
    /// <summary>
    /// Holds the block description as plain settable properties; every member is virtual, though
    /// the subclasses here only assign values in their constructors and override nothing.
    /// </summary>
    public class BlockBase
    {
        /// <summary>
        /// Each subclass pads this label with trailing spaces, and the padding is part of the
        /// stored value.
        /// </summary>
        public virtual string BlockDisplayName { get; set; }

        /// <summary>
        /// Key whose prefix follows the block's group: rpa_ for the RPA namespace, word_ and
        /// system_ for the other two.
        /// </summary>
        public virtual string Type { get; set; }

        /// <summary>
        /// Name placed into the method text; most subclasses use nameof of the class, but Paste and
        /// Close assign other names, and Paste writes PasteToScreen literally in its text instead
        /// of substituting it.
        /// </summary>
        public virtual string MethodName { get; set; }

        public virtual string Category { get; set; }

        public virtual string TooltipForHover { get; set; }

        /// <summary>
        /// In every block here the order of these entries matches the parameter order of the
        /// produced method; for example Close's five entries line up with startingScreenId,
        /// elementId, forceKillProcessIfNeeded, killProcessAfterSeconds and processNameToClose.
        /// </summary>
        public virtual BlockConfigParam[] ConfigParams { get; set; }

        /// <summary>
        /// Source text only, never compiled in this class; one block's text can hold more than one
        /// method, as Close's does.
        /// </summary>
        public virtual string CSharpMethod { get; set; }

    }

    namespace RPA
    {
        public class Minimize : BlockBase
        {
            public Minimize()
            {
                MethodName = nameof(Minimize);
                Type = "rpa_minimize";
                BlockDisplayName = "Minimize Screen                   ";
                TooltipForHover = "Minimize a screen";
                Category = "Automation";
                // The single required SCREEN parameter becomes the screenId argument.
                ConfigParams = new BlockConfigParam[]
                {
                    new BlockConfigParam() { Name = "Screen", Type = BlockConfigType.SCREEN, IsRequired = true }
                };
                // The produced method sets CurrentRW to the screen before waiting for it, so the
                // minimized screen is left as the current one; it waits up to ScreenWaitTime,
                // minimizes, then pauses AutoPauseTime seconds.
                CSharpMethod =
                    $@" 
        public void {MethodName}(string screenId)
        {{
			Context.AddToLog(""Trying to minimize Screen"" + screenId);

            CurrentRW = Appspace.GetRegWin(screenId);
            Context.AddToLog(""Waiting for screen "" + screenId);
            Context.WaitForRegWin(CurrentRW, ScreenWaitTime);

            CurrentRW.Minimize();

            Context.Sleep(TimeSpan.FromSeconds(AutoPauseTime));
        }}

";
            }
        }

        public class QuickCopyToKL : BlockBase
        {
            public QuickCopyToKL()
            {
                MethodName = nameof(QuickCopyToKL);
                Type = "rpa_quickcopytokl";
                BlockDisplayName = "QuickCopy To KL                  ";
                TooltipForHover = "Copies data from Screen to AlvaDor Index or Scan App";
                Category = "Automation";
                // One required bucket; every key/value pair in it is sent, so which values go out
                // is decided by the bucket's contents, not by this configuration.
                ConfigParams = new BlockConfigParam[]
                {
                    new BlockConfigParam() { Name = "Bucket For Index Values", Type = BlockConfigType.VARIABLEBUCKET, IsRequired = true },
                };
                // The produced method joins every bucket pair into one string, escaping key and
                // value and prefixing each pair with "&"; a bucket holding Name = "Ann B" and Id =
                // "7" gives "&Name=Ann%20B&Id=7". It then loads a fixed appspace file, waits for
                // its IndexPanel screen, places the string in General/DataToPaste, runs the UrlBar
                // snippet and blanks DataToPaste again. The variable data returned by the snippet
                // replaces VariableAccessor.VariableData, and CurrentRW is left pointing at a
                // screen of that other appspace.
                CSharpMethod =
                    $@" 
        public void {MethodName}(string bucketName)
        {{
            Context.AddToLog(""QuickCopy to AlvaDor Index or Scan panel"");
            var keyValuePairs = """";


            var sb = new StringBuilder();
            foreach (var prop in VariableAccessor.GetBucket(bucketName))
            {{
                keyValuePairs += ""&"" + Uri.EscapeDataString(prop.Key) + ""="" + Uri.EscapeDataString(prop.Value);
            }}
            
			AppspaceInfo appspace = Context.GetAppspace(""installfolder://Samples/ChromiumForQuickCopy.appspace"");
            CurrentRW = appspace.GetRegWin(""IndexPanel"");
            Context.WaitForRegWin(CurrentRW, ScreenWaitTime);
            
            var snippet = CurrentRW.GetSnippet(""UrlBar"");

            VariableAccessor.SetValue(""General"", ""DataToPaste"", keyValuePairs);
            VariableAccessor.VariableData = snippet.Connect(VariableAccessor.VariableData);
            VariableAccessor.SetValue(""General"", ""DataToPaste"", """");

            Context.Sleep(TimeSpan.FromSeconds(AutoPauseTime));
        }}

";
            }
        }

        public class JumpToKL : BlockBase
        {
            public JumpToKL()
            {
                MethodName = nameof(JumpToKL);
                Type = "rpa_jumptokl";
                BlockDisplayName = "Jump To KL                           ";
                TooltipForHover = "Jumps To a AlvaDor Search and/or Document";
                Category = "Automation";
                // The search id is free text, while the search values come from every pair in the
                // chosen bucket.
                ConfigParams = new BlockConfigParam[]
                {
                    new BlockConfigParam() { Name = "Search Id", Type = BlockConfigType.TEXT, IsRequired = true },
                    new BlockConfigParam() { Name = "Bucket For Search Values", Type = BlockConfigType.VARIABLEBUCKET, IsRequired = true }
                };
                // The produced method reads the base address from the General bucket and trims any
                // trailing slashes, so a base ending in "/" still joins cleanly with
                // "/#start/search/mysearches?id=" and the search id. Each bucket pair is then
                // escaped and appended as "&key=value", and a fixed flag parameter always comes
                // last. With search id 5 and one pair a=b the tail reads
                // "?id=5&a=b&__opensingleresult=true". The whole string is passed to
                // Process.Start.
                CSharpMethod =
                    $@" 
        public void {MethodName}(string searchId, string bucketName)
        {{
            Context.AddToLog(""JumpTo AlvaDor"");
			var domain = VariableAccessor.GetValue(""General"", ""AlvaDorUrl"");

            domain = domain.TrimEnd(new char[] {{ '/' }});
            var url = domain + ""/#start/search/mysearches?id="" + searchId;

            var sb = new StringBuilder();
            foreach (var prop in VariableAccessor.GetBucket(bucketName))
            {{
                url += ""&"" + Uri.EscapeDataString(prop.Key) + ""="" + Uri.EscapeDataString(prop.Value);
            }}
            url += ""&__opensingleresult=true"";
            System.Diagnostics.Process.Start(url);

            Context.Sleep(TimeSpan.FromSeconds(AutoPauseTime));
        }}

";
            }
        }

        public class ScrollToScreen : BlockBase
        {
            public ScrollToScreen()
            {
                MethodName = nameof(ScrollToScreen);
                Type = "rpa_scroll";
                BlockDisplayName = "Scroll To Screen                    ";
                TooltipForHover = "Scrolls to a desired screen position";
                Category = "Automation";
                // Two SCREEN parameters and one ELEMENT: the element belongs to the starting
                // screen, and the run continues on the target screen.
                ConfigParams = new BlockConfigParam[]
                {
                    new BlockConfigParam() { Name = "Starting Screen", Type = BlockConfigType.SCREEN, IsRequired = true },
                    new BlockConfigParam() { Name = "Element To Scroll", Type = BlockConfigType.ELEMENT, IsRequired = true },
                    new BlockConfigParam() { Name = "Target Screen", Type = BlockConfigType.SCREEN, IsRequired = true }
                };
                // The target id is written to General/TargetScreenId before the element's snippet
                // runs, so it is already in the variable data the snippet receives. Afterwards
                // CurrentRW is switched to the target screen, the method waits for it, and
                // General/CurrentScreen records it so later blocks see the new screen as current.
                CSharpMethod =
                    $@" 
        public void {MethodName}(string startingScreenId, string elementId, string targetScreenId)
        {{
            Context.AddToLog(""Waiting for screen "" + startingScreenId);
            CurrentRW = Appspace.GetRegWin(startingScreenId);
            Context.WaitForRegWin(CurrentRW, ScreenWaitTime);

            Context.AddToLog(""Scrolling with element "" + elementId);
            VariableAccessor.SetValue(""General"", ""TargetScreenId"", targetScreenId);
            var snippet = CurrentRW.GetSnippet(elementId);
            VariableAccessor.VariableData = snippet.Connect(VariableAccessor.VariableData);

            Context.AddToLog(""Waiting for screen "" + targetScreenId);
            CurrentRW = Appspace.GetRegWin(targetScreenId);
            Context.WaitForRegWin(CurrentRW, ScreenWaitTime); 

            VariableAccessor.SetValue(""General"", ""CurrentScreen"", targetScreenId);
            Context.Sleep(TimeSpan.FromSeconds(AutoPauseTime));
        }}

";
            }
        }

        public class Paste : BlockBase
        {
            public Paste()
            {
                // The method text below names PasteToScreen literally, so this value and that text
                // have to change together.
                MethodName = "PasteToScreen";
                Type = "rpa_paste";
                BlockDisplayName = "Paste To Screen                   ";
                TooltipForHover = "Pastes data from a variable to a target application. Any Variable name that matches an element to paste will be pasted";
                Category = "Automation";
                // The Mapping entry supplies the list of variable-key to element-id pairs, and the
                // pause defaults to "1000", which the produced method reads as milliseconds.
                ConfigParams = new BlockConfigParam[]
                {
                    new BlockConfigParam() { Name = "Starting Screen", Type = BlockConfigType.SCREEN, IsRequired = true },
					new BlockConfigParam() { Name = "Mapping Bucket", Type = BlockConfigType.VARIABLEBUCKET, IsRequired = true },
					new BlockConfigParam() { Name = "Mapping", Type = BlockConfigType.VARIABLETOELEMENTMAPPING, IsRequired = true },
					new BlockConfigParam() { Name = "Pause Between (ms)", Type = BlockConfigType.NUMBER, IsRequired = true, Value="1000" }
                };
                // For each mapping the key chooses the source. A key starting with
                // __SecureUserValue is read from the context's parameters; when that is empty a
                // password prompt asks for it and the answer is stored back so later reads of the
                // same key find it, while any result other than OK throws and ends the loop. Other
                // keys are read from the chosen bucket, and only these values are written to the
                // log. Each value goes through DataToPaste and the element's snippet, then a pause
                // follows; three mappings at 1000 give three seconds of pauses plus the final
                // AutoPauseTime.
                CSharpMethod =
                    $@"
        public void PasteToScreen(string startingScreenId, string bucketName, List<KeyValuePair<string,string>> mappings, double pauseBetweenPastes )
        {{
			VariableAccessor.SetValue(""General"", ""CurrentScreen"", startingScreenId);
            CurrentRW = Appspace.GetRegWin(startingScreenId);
            Context.AddToLog(""Waiting for screen "" + startingScreenId);
            Context.WaitForRegWin(CurrentRW, ScreenWaitTime);

            foreach (var mapping in mappings)
            {{
                var elementId = mapping.Value;
                var valueToPaste = """";
				if(mapping.Key.StartsWith(""__SecureUserValue""))
                {{
                    //Handle Secure Values as Paste Inputs
                    valueToPaste = Context.GetParameterValue(mapping.Key);
                    if (string.IsNullOrEmpty(valueToPaste))
                    {{
                        var items = new EditItem[] {{ new EditItemPassword(mapping.Key, ""Secure Value For: "" + elementId, """", true, 1) }};
                        var dialogResult = Context.PromptForEdit(items, ""Please Enter Value"", ""Please Enter Value"");
                        if (dialogResult == DialogResult.OK)
                        {{
                            valueToPaste = items[0].Value;
                            Context.SetParameterValue(mapping.Key, valueToPaste);
                        }}
                        else
                        {{
                            throw new Exception(""Please enter value for "" + mapping.Key);
                        }}
                    }}
                    Context.AddToLog(""Pasting To Element "" + elementId);
                }}
				else
				{{
                    valueToPaste = VariableAccessor.GetValue(bucketName, mapping.Key);
                    Context.AddToLog(""Pasting To Element "" + elementId + "", Value: "" + valueToPaste);
                }}

                var snippet = CurrentRW.GetSnippet(elementId);
                VariableAccessor.SetValue(""General"", ""DataToPaste"", valueToPaste);
                VariableAccessor.VariableData = snippet.Connect(VariableAccessor.VariableData);
                VariableAccessor.SetValue(""General"", ""DataToPaste"", """");
                Context.Sleep(TimeSpan.FromMilliseconds(pauseBetweenPastes));
            }}

            Context.Sleep(TimeSpan.FromSeconds(AutoPauseTime));
        }}

";
            }
        }

        public class RunOtherAutomation : BlockBase
        {
            public RunOtherAutomation()
            {
                MethodName = nameof(RunOtherAutomation);
                Type = "rpa_runotherautomation";
                BlockDisplayName = "Run Other Automation          ";
                TooltipForHover = "Run another Automation that implements IStartByOtherAction";
                Category = "Automation";
                ConfigParams = new BlockConfigParam[]
                {
                    new BlockConfigParam() { Name = "Automation Name", Type = BlockConfigType.TEXT, IsRequired = true },
                };
                // The asset address is AssetFolderProtocol followed by "://", the name and
                // ".action"; the doubled braces in the template become the {0} placeholder of
                // string.Format, so the name Orders yields "<protocol>://Orders.action". The
                // chained run receives the current variable data and its result replaces it, so
                // values set by the other automation carry back into this one.
                CSharpMethod =
                    $@" 
        public void {MethodName}(string automationName)
        {{
            Context.AddToLog(""Running Chained Automation "" + automationName);
			var assetUrl = string.Format(AssetFolderProtocol + @""://{{0}}.action"", automationName);
            VariableAccessor.VariableData = Context.RunChainedAction(assetUrl, VariableAccessor.VariableData);
        }}

";
            }
        }

        public class Close : BlockBase
        {
            public Close()
            {
                MethodName = "CloseApplication";
                Type = "rpa_closeapplication";
                BlockDisplayName = "Close Application                  ";
                TooltipForHover = "Close a target application";
                Category = "Automation";
                // Only the screen and the close element are required; the kill settings default to
                // off, 20 seconds and an empty process name.
                ConfigParams = new BlockConfigParam[]
                {
                    new BlockConfigParam() { Name = "Starting Screen", Type = BlockConfigType.SCREEN, IsRequired = true },
                    new BlockConfigParam() { Name = "Element To Close", Type = BlockConfigType.ELEMENT, IsRequired = true },
                    new BlockConfigParam() { Name = "Kill Process If Needed", Type = BlockConfigType.BOOLEAN, IsRequired = false, Value="false" },
                    new BlockConfigParam() { Name = "Kill Process After (s)", Type = BlockConfigType.NUMBER, IsRequired = false, Value="20" },
                    new BlockConfigParam() { Name = "Process Name To Close", Type = BlockConfigType.TEXT, IsRequired = false, Value="" }
                };
                // After the close element's snippet runs, the kill path is taken only when
                // forceKillProcessIfNeeded is true: IsScreenLostCondition, which is true once
                // CurrentRW is no longer available, is handed to Context.WaitFor with a limit of
                // killProcessAfterSeconds. If that wait returns false, the first process returned
                // by GetProcessesByName for the given name is killed. IsScreenLostCondition is
                // emitted in the same text because WaitFor takes it as a method group.
                // General/CurrentScreen is cleared on every path that does not throw.
                CSharpMethod =
                    $@" 
        public void {MethodName}(string startingScreenId, string elementId, bool forceKillProcessIfNeeded, double killProcessAfterSeconds, string processNameToClose)
        {{
			Context.AddToLog(""Trying to close Screen"" + startingScreenId);

            CurrentRW = Appspace.GetRegWin(startingScreenId);
            Context.AddToLog(""Waiting for screen "" + startingScreenId);
            Context.WaitForRegWin(CurrentRW, ScreenWaitTime);

            Context.AddToLog(""Closing with element "" + elementId);
            var snippet = CurrentRW.GetSnippet(elementId);
            VariableAccessor.VariableData = snippet.Connect(VariableAccessor.VariableData);

            if (forceKillProcessIfNeeded)
            {{
                var isScreenLost = Context.WaitFor(""Waiting For screen to close before killing Process"", IsScreenLostCondition, TimeSpan.FromSeconds(killProcessAfterSeconds));
                if (!isScreenLost)
                {{
                    Context.AddToLog(""Screen wasn't closed successfully, force killing the process "" + processNameToClose);
                    var processes = System.Diagnostics.Process.GetProcessesByName(processNameToClose);
                    if (processes.Length > 0)
                    {{
                        processes[0].Kill();
                    }}
                }}
            }}

            VariableAccessor.SetValue(""General"", ""CurrentScreen"", """");
            Context.Sleep(TimeSpan.FromSeconds(AutoPauseTime));
        }}

        public bool IsScreenLostCondition(ActionContext context)
        {{
            return !CurrentRW.IsAvailable;
        }}

";
            }
        }
    }

    namespace Word
    {
        public class MergeWordFiles : BlockBase
        {
            public MergeWordFiles()
            {
                MethodName = nameof(MergeWordFiles);
                Type = "word_mergefiles";
                BlockDisplayName = "Merge Word Files                  ";
                TooltipForHover = "Merge Word Files";
                Category = "Word";
                // MULTIPLEVARIABLEKEYS becomes the List<string> of keys, while the output location
                // is a single VARIABLEKEY.
                ConfigParams = new BlockConfigParam[]
                {
                    new BlockConfigParam() { Name = "Variable Bucket", Type = BlockConfigType.VARIABLEBUCKET, IsRequired = true },
                    new BlockConfigParam() { Name = "Word File Paths", Type = BlockConfigType.MULTIPLEVARIABLEKEYS, IsRequired = true },
                    new BlockConfigParam() { Name = "Merged Word Path", Type = BlockConfigType.VARIABLEKEY, IsRequired = true }
                };
                // Each selected key is looked up in the one chosen bucket, so the file paths keep
                // the order of the keys, and the output path comes from the same bucket. The merge
                // itself is handed to a new Word object's MergeWordFiles with those paths.
                CSharpMethod =
                    $@" 
        public void {MethodName}(string bucketName, List<string> filePathKeys, string mergedPathKey)
        {{
            Context.AddToLog(""Merging Word Files: "" + filePathKeys.Count);
            var filePaths = new List<string>();

            foreach(var filePathKey in filePathKeys)
            {{
                filePaths.Add(VariableAccessor.GetValue(bucketName, filePathKey));
            }}

            var mergedPath = VariableAccessor.GetValue(bucketName, mergedPathKey);

            var wordToolbox = new Word();
            wordToolbox.MergeWordFiles(filePaths, mergedPath);
            Context.AddToLog(""Merged successfully to: "" + mergedPath);
        }}

";
            }
        }
    }

    namespace System
    {
        public class UnzipFiles : BlockBase
        {
            public UnzipFiles()
            {
                MethodName = nameof(UnzipFiles);
                Type = "system_unzip";
                BlockDisplayName = "Unzip Files                            ";
                TooltipForHover = "Unzips files to a location";
                Category = "System";
                // All three parameters name a bucket and keys inside it, so the block stores only
                // variable keys and the actual paths are resolved at run time.
                ConfigParams = new BlockConfigParam[]
                {
                    new BlockConfigParam() { Name = "Variable Bucket", Type = BlockConfigType.VARIABLEBUCKET, IsRequired = true },
                    new BlockConfigParam() { Name = "Zip File Path", Type = BlockConfigType.VARIABLEKEY, IsRequired = true },
                    new BlockConfigParam() { Name = "Unzipped File Path", Type = BlockConfigType.VARIABLEKEY, IsRequired = true }
                };
                // ZipFile.ExtractToDirectory creates the target directory when it is missing and
                // throws if a file it would write already exists there, so the success log line is
                // only reached once every entry has been extracted.
                CSharpMethod =
                    $@" 
        public void {MethodName}(string bucketName, string zipFilePathKey, string unzipFilePathKey)
        {{
            var zipFilePath = VariableAccessor.GetValue(bucketName, zipFilePathKey);
            var unzipFilePath = VariableAccessor.GetValue(bucketName, unzipFilePathKey);
			
			Context.AddToLog(""Unzipping files from: "" + zipFilePath + "" to: "" + unzipFilePath);

            System.IO.Compression.ZipFile.ExtractToDirectory(zipFilePath, unzipFilePath);

            Context.AddToLog(""Unzipped successfully"");
        }}

";
            }
        }
    }
}
