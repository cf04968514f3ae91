/*
 * Generates the complete C# source for one block action by filling fixed template text with values
 * from a ScriptReplacementParameters. GetActionText appends pieces in a set order: usings and
 * namespace, class header and property region, one of three entry-point fragments chosen by
 * automation type, appspace and Blockly code, the end of MainScript, each block's method, then
 * utilities and the VariableAccessor class. Each fragment opens MainScript and leaves it open, so
 * the code appended after it forms the method body until ActionTextEndMain closes it. Templates
 * use doubled braces for string.Format and doubled quotes inside verbatim literals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RenneVo.Core;
using RenneVo.BlockEditor.Blocks;

namespace RenneVo.BlockEditor
{
    /// <summary>
    /// Carries every value that GetActionText and its fragment builders substitute into the
    /// templates. Nothing here is validated, so the caller must fill in whatever the chosen variant
    /// reads.
    /// </summary>
    public class ScriptReplacementParameters
    {
        /// <summary>
        /// Becomes both the generated class name and its Caption, so it must be a valid C#
        /// identifier. In the magic button variant it is also part of the appspace path and the
        /// RequiredRegWins key.
        /// </summary>
        public string BlockName { get; set; }

        /// <summary>
        /// Seconds, emitted into TimeSpan.FromSeconds for the MaxTimeToExecute override.
        /// </summary>
        public int MaxTimeToExecute { get; set; }

        /// <summary>
        /// Chooses the class header and the entry-point fragment. A value other than BotAutomation
        /// or UserAutomation emits neither.
        /// </summary>
        public AutomationType AutomationType { get; set; }

        /// <summary>
        /// Read only when AutomationType is UserAutomation, to choose between the MagicButton and
        /// IndexPanel variants.
        /// </summary>
        public UserAutomationType UserAutomationType { get; set; }

        /// <summary>
        /// Emitted inside a verbatim literal, then copied into the "General" bucket under
        /// "AlvaDorUrl" at the start of MainScript.
        /// </summary>
        public string AlvaDorUrl { get; set; }

        /// <summary>
        /// Read only by the bot variant, where it is written into AutomationsSupported.
        /// </summary>
        public Guid AutomationId { get; set; }

        /// <summary>
        /// Used only by the magic button variant: it is the RegWin loaded in StartByTest and the
        /// last segment of the RequiredRegWins key.
        /// </summary>
        public string MagicButtonScreenName { get; set; }

        /// <summary>
        /// Emitted as an int field. CheckForTargetOrBogeys passes it to WaitForFirstRegWin as the
        /// wait in seconds.
        /// </summary>
        public int ScreenWaitTime { get; set; }

        /// <summary>
        /// Emitted as an int field in all three variants.
        /// </summary>
        public int AutoPauseTime { get; set; }

        /// <summary>
        /// Emitted inside a verbatim literal. The magic button test entry point puts it in front of
        /// ://BlockName.appspace to locate the appspace.
        /// </summary>
        public string AssetFolderProtocol { get; set; }

        /// <summary>
        /// Each block's CSharpMethod is appended in list order after MainScript is closed, so each
        /// must be a complete class member.
        /// </summary>
        public List<BlockBase> BlockDefinitionList { get; set; }

        /// <summary>
        /// Appended directly after the opening lines of MainScript, so it runs before the Blockly
        /// code.
        /// </summary>
        public string AppspaceToLoad { get; set; }

        /// <summary>
        /// Appended after AppspaceToLoad and before ActionTextEndMain, forming the rest of the
        /// MainScript body.
        /// </summary>
        public string BlocklyCode { get; set; }
    }

    /// <summary>
    /// Holds the template text and the builders that fill it. GetActionText is the only public
    /// method, and it combines them.
    /// </summary>
    public static class ScriptTemplates
    {
        /// <summary>
        /// Nothing is compiled or checked here: the result is plain text, and it is valid C# only
        /// if the appended blocks, appspace and Blockly code are themselves valid.
        /// </summary>
        public static string GetActionText(ScriptReplacementParameters rp)
        {
            // Starts with the using directives and the opening of namespace AlvaDor, which
            // ActionTextFinish closes.
            var actionText = ActionTextStart;

            // The class header's interfaces match the entry points the fragment later defines. For
            // example, a MagicButton block named Login yields public class Login: ActionRuntime,
            // IStartByTest, IStartByRegWin, IHasParameters.
            if (rp.AutomationType == AutomationType.BotAutomation)
            {
                actionText += string.Format("\r\n    public class {0}: ActionRuntime, IStartByTest, IStartByAlvaDor, IHasParameters", rp.BlockName);
            }
            else if (rp.AutomationType == AutomationType.UserAutomation)
            {
                if (rp.UserAutomationType == UserAutomationType.MagicButton)
                {
                    actionText += string.Format("\r\n    public class {0}: ActionRuntime, IStartByTest, IStartByRegWin, IHasParameters", rp.BlockName);
                }
                else if (rp.UserAutomationType == UserAutomationType.IndexPanel)
                {
                    actionText += string.Format("\r\n    public class {0}: ActionRuntime, IStartByTest, IStartByAlvaDorButton, IHasParameters", rp.BlockName);
                }
            }

            // Opens the class body and adds the fixed property overrides. {0} is the block name
            // used as the Caption string and {1} is the seconds, so a MaxTimeToExecute of 30
            // becomes TimeSpan.FromSeconds(30).
            actionText += string.Format(@"
    {{
        #region Action Properties: Caption, Description etc...
        
        public override string Caption{{get{{return ""{0}"";}}}}
		public override string Description{{get{{return ""***BLOCK ACTION***"";}}}}
		public override string Publisher{{get{{return ""AlvaDor"";}}}}
        public override TimeSpan MaxTimeToExecute {{ get {{ return TimeSpan.FromSeconds({1}); }}}}
		public override bool HideActionWindow {{get {{return false; }}}}
        public override bool SkipActionSounds {{get {{return true; }}}}
    
        #endregion
", rp.BlockName, rp.MaxTimeToExecute);

            // Adds the variant's fields and entry points and the opening of MainScript, whose
            // parameter type differs per variant.
            if (rp.AutomationType == AutomationType.BotAutomation)
            {
                actionText += GetBotInterface(rp);
            }
            else if (rp.AutomationType == AutomationType.UserAutomation)
            {
                if (rp.UserAutomationType == UserAutomationType.MagicButton)
                {
                    actionText += GetMagicButtonInterface(rp);

                }
                else if (rp.UserAutomationType == UserAutomationType.IndexPanel)
                {
                    actionText += GetIndexPanelInterface(rp);
                }
            }

            // Order matters: these two pieces must come after the fragment and before
            // ActionTextEndMain to land inside MainScript.
            actionText += rp.AppspaceToLoad;

            actionText += rp.BlocklyCode;

            // Adds the debugging step, the success result and the closing brace of MainScript.
            actionText += ActionTextEndMain;

            actionText += "\r\n        #region Block Definitions";
            // Block methods sit after MainScript and before the utilities, inside the same class,
            // so the code in MainScript can call them as members.
            foreach(var block in rp.BlockDefinitionList)
            {
                actionText += block.CSharpMethod;
            }
            actionText += "\r\n        #endregion";

            // Adds the utilities and the VariableAccessor class, and closes the class and the
            // namespace.
            actionText += ActionTextFinish;

            return actionText;
        }

        /// <summary>
        /// Bot variant. The payload deserialization replaces VariableData, so the AlvaDorUrl
        /// SetValue has to come after it or the value is lost. {4} receives AutomationId in its
        /// default hyphenated form, which Guid.Parse accepts in the generated code.
        /// </summary>
        private static string GetBotInterface(ScriptReplacementParameters rp)
        {
            // {0} to {3} fill the field initializers and {4} the AutomationsSupported Guid.
            // StartByTest and StartByAlvaDor both pass a KLContext into MainScript; on the test
            // path the simulator builds it from new Guids and the optional block test data.
            return string.Format(@"
        public RegWinInfo CurrentRW;
        public static ActionContext Context;
        public KLContext KLContext;
		public AppspaceInfo Appspace {{ get; set; }}
        public VariableAccessor VariableAccessor = new VariableAccessor();
        public string AlvaDorUrl = @""{0}"";
        public int ScreenWaitTime = {1};
        public int AutoPauseTime = {2};
        public string AssetFolderProtocol = @""{3}"";

        #region StartByTest: test starting point - this is called only when run by Action Editor or Block Editor directly
        public ActionResult StartByTest(ActionContext context, ActionTestSimulator simulator)
        {{
            return MainScript(context, simulator.GetAlvaDorSimulator(5, Guid.NewGuid(), 1, simulator.OptionalBlockTestData, Guid.NewGuid(), ""Batch123""));
        }}

        #endregion

        #region StartByAlvaDor: started by AlvaDor RPA software running on this desktop. 
        public ActionResult StartByAlvaDor(ActionContext context, KLContext klContext)
		{{
			return MainScript(context, klContext);
		}}

        public Guid[] AutomationsSupported
        {{
            get
            {{
                Guid automation1 = Guid.Parse(""{4}"");
                return new Guid[] {{automation1}};
            }}
        }}
        #endregion

        // MainScript: This method is called by all of the possible startby interfaces and holds the top level body of our action
        public ActionResult MainScript(ActionContext context, KLContext klContext)
        {{
            Context = context;
            KLContext = klContext;
            VariableAccessor.VariableData = JsonConvert.DeserializeObject<Dictionary<string,Dictionary<string,string>>>(klContext.RawPayload);
            VariableAccessor.SetValue(""General"", ""AlvaDorUrl"", AlvaDorUrl);
", rp.AlvaDorUrl, rp.ScreenWaitTime, rp.AutoPauseTime, rp.AssetFolderProtocol, rp.AutomationId);
        }

        /// <summary>
        /// Magic button variant. There is no payload, so VariableData keeps the empty dictionary
        /// from the VariableAccessor constructor before AlvaDorUrl is added.
        /// </summary>
        private static string GetMagicButtonInterface(ScriptReplacementParameters rp)
        {
            string appspaceProtocol = string.Format("http://tempuri.org/{0}/{1}", rp.BlockName, rp.MagicButtonScreenName);

            return string.Format(@"
        public RegWinInfo CurrentRW;
        public static ActionContext Context;
		public AppspaceInfo Appspace {{ get; set; }}
        public VariableAccessor VariableAccessor = new VariableAccessor();
        public string AlvaDorUrl = @""{0}"";
        public int ScreenWaitTime = {1};
        public int AutoPauseTime = {2};
        public string AssetFolderProtocol = @""{3}"";

        #region StartByTest: test starting point - this is called only when run by Action Editor.  The appspace, regwin and mapping must be loaded manually here
        
        public ActionResult StartByTest(ActionContext context, ActionTestSimulator simulator)
        {{
            AppspaceInfo appspace = context.GetAppspace(AssetFolderProtocol + @""://{4}.appspace"");
            RegWinInfo regWin = appspace.GetRegWin(""{5}"");
            
            return MainScript(context, regWin);
        }}

        #endregion

        #region StartByRegWin: started by magic button or shortcut and related to a RegWin
        public ActionResult StartByRegWin(ActionContext context, RegWinInfo regWin)
        {{
            return MainScript(context, regWin);
        }}
		
		// Used by Commander to determine triggering RegWins. Returns an array of full RegWin keys
		public string[] RequiredRegWins
		{{
			get {{return new string[]{{""{6}""}};}}
		}}

        // ConfigureButton - Customize the appearance of the magic button alert
        public override void ConfigureButton(ButtonContext context)
        {{
            context.Caption = this.Caption;
            context.HilightIDs = context.GetVisibleIDs();
            context.Show = true;
        }}
        #endregion

        // MainScript: This method is called by all of the possible startby interfaces and holds the top level body of our action
        public ActionResult MainScript(ActionContext context, RegWinInfo regWin)
        {{
            Context = context;
            VariableAccessor.SetValue(""General"", ""AlvaDorUrl"", AlvaDorUrl);
            CurrentRW = regWin;
",
        rp.AlvaDorUrl, rp.ScreenWaitTime, rp.AutoPauseTime, rp.AssetFolderProtocol, rp.BlockName, rp.MagicButtonScreenName, appspaceProtocol);
        }

        /// <summary>
        /// Builds the index panel variant. Like the bot variant, it replaces VariableData with the
        /// deserialized payload before storing AlvaDorUrl, here taking the payload from a
        /// KLButtonContext. It declares no AutomationsSupported and fills only placeholders {0} to
        /// {3}.
        /// </summary>
        private static string GetIndexPanelInterface(ScriptReplacementParameters rp)
        {
            return string.Format(@"
        public RegWinInfo CurrentRW;
        public static ActionContext Context;
        public KLButtonContext KLButtonContext;
		public AppspaceInfo Appspace {{ get; set; }}
        public VariableAccessor VariableAccessor = new VariableAccessor();
        public string AlvaDorUrl = @""{0}"";
        public int ScreenWaitTime = {1};
        public int AutoPauseTime = {2};
        public string AssetFolderProtocol = @""{3}"";

        #region StartByTest: test starting point - this is called only when run by Action Editor.  You need to provide a default file(s).
        public ActionResult StartByTest(ActionContext context, ActionTestSimulator simulator)
        {{
            return MainScript(context, simulator.GetAlvaDorButtonSimulator(simulator.OptionalBlockTestData));
        }}

        #endregion

        #region StartByAlvaDorButton: started by AlvaDor Attended Bot Button from KL Website
        public ActionResult StartByAlvaDorButton(ActionContext context, KLButtonContext klButtonContext)
        {{
            return MainScript(context, klButtonContext);
        }}
        #endregion  

        // MainScript: This method is called by all of the possible startby interfaces and holds the top level body of our action
        public ActionResult MainScript(ActionContext context, KLButtonContext klButtonContext)
        {{
            Context = context;
            KLButtonContext = klButtonContext;
            VariableAccessor.VariableData = JsonConvert.DeserializeObject<Dictionary<string,Dictionary<string,string>>>(klButtonContext.RawPayload);
            VariableAccessor.SetValue(""General"", ""AlvaDorUrl"", AlvaDorUrl);
",
        rp.AlvaDorUrl, rp.ScreenWaitTime, rp.AutoPauseTime, rp.AssetFolderProtocol);
        }

        /// <summary>
        /// Emitted first. These are the namespaces that the template utilities, block methods and
        /// Blockly output compile against, and the brace it opens is closed at the end of
        /// ActionTextFinish.
        /// </summary>
        public static readonly string ActionTextStart = @"using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web.Script.Serialization;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Microsoft.VisualBasic.FileIO;
using RenneVo.Scripting.Actions;
using Newtonsoft.Json;
using RenneVo.Block.Toolbox;
using RenneVo.Block.Toolbox.APIDomain;
using System.Data.SqlClient;

namespace AlvaDor
{";

        /// <summary>
        /// Closes MainScript. It hands the final VariableData to the debugging step and then
        /// returns ActionResultSuccess, so reaching the end of the Blockly code counts as success.
        /// </summary>
        public static string ActionTextEndMain = @"
            
            Context.DebuggingStepForBlockEditor("""", VariableAccessor.VariableData);
            return new ActionResultSuccess();
        }
        ";

        /// <summary>
        /// Emitted last, after the block methods. GetDefaultParameters declares an API key and six
        /// secure user values as password parameters. The utilities act through Context and mostly
        /// default to CurrentRW, which the wait helpers set when a RegWin is found. Paste and
        /// Extract wrap failures with the element id and mask logged values under hideInLogs.
        /// CheckForTargetOrBogeys connects the first element of each bogey found, looping until the
        /// target appears or nothing does, which throws. VariableAccessor returns an empty bucket
        /// or string for missing entries.
        /// </summary>
        public static string ActionTextFinish = @"

        #region UserParameters
        public ActionParameter[] GetDefaultParameters()
        {
            return new ActionParameter[]
            {
				new ActionParameter(""__AlvaDorAPIKey"", ""API Key for AlvaDor"", """", new ParameterFormatterPassword(), true), //last parameter must be true
                new ActionParameter(""__SecureUserValue1"", ""Secure Value1 Provided By User"", """", new ParameterFormatterPassword(), true), //last parameter must be true
                new ActionParameter(""__SecureUserValue2"", ""Secure Value2 Provided By User"", """", new ParameterFormatterPassword(), true), //last parameter must be true
                new ActionParameter(""__SecureUserValue3"", ""Secure Value3 Provided By User"", """", new ParameterFormatterPassword(), true), //last parameter must be true
                new ActionParameter(""__SecureUserValue4"", ""Secure Value4 Provided By User"", """", new ParameterFormatterPassword(), true), //last parameter must be true
                new ActionParameter(""__SecureUserValue5"", ""Secure Value5 Provided By User"", """", new ParameterFormatterPassword(), true), //last parameter must be true
                new ActionParameter(""__SecureUserValue6"", ""Secure Value6 Provided By User"", """", new ParameterFormatterPassword(), true), //last parameter must be true
            };
        }
        #endregion

        #region Utility

        private bool CheckAvailabilty(RegWinInfo rw)
        {
            if (rw.IsAvailable)
            {
                CurrentRW = rw;
                return true;
            }

            return false;
        }


        private void Maximize()
        {
            if (CurrentRW.IsMaximized == false)
                CurrentRW.Maximize();
        }

        private void Minimize()
        {
            if (CurrentRW.IsMinimized == false)
                CurrentRW.Minimize();
        }

        private void Normalize()
        {
            if (CurrentRW.IsMaximized || CurrentRW.IsMinimized)
            {
                CurrentRW.Minimize();
                CurrentRW.Normalize();
            }
        }


        private void WaitMS(int milliseconds)
        {
            Context.Sleep(milliseconds);
        }

        private void ShowMessage(string message)
        {
            string target = Context.GetParameterValue(""Target"");
            Context.ShowMessage(target + "": "" + message);
        }

        private void WaitForRegWin(RegWinInfo rw)
        {
            int RWMaxWait = 30;
            WaitForRegWin(rw, RWMaxWait);
        }
        private void WaitForRegWin(RegWinInfo rw, int seconds)
        {
            Log(""Waiting for RegWin: "" + rw.ID);
            bool found = Context.WaitForRegWin(rw, seconds);
            if (!found)
                throw new Exception(""RegWin Time Out: "" + rw.ID);

            CurrentRW = rw;
        }


        private bool AutoMessage = false;


        private void SetAutoMessageOn()
        {
            AutoMessage = true;
        }

        private void SetAutoMessageOff()
        {
            AutoMessage = false;
        }


        private bool WaitForRegWinWithReturn(RegWinInfo rw, int seconds)
        {
            Log(""Waiting for: "" + rw.ID, AutoMessage);
            bool found = Context.WaitForRegWin(rw, seconds);
            if (!found)
                return false;

            CurrentRW = rw;
            return true;
        }

        private void WaitForRegWinThenPrompt(RegWinInfo rw, int seconds, string message)
        {
            Log(""Waiting for: "" + rw.ID, AutoMessage);
            bool found = Context.WaitForRegWin(rw, seconds);
            if (found)
                CurrentRW = rw;
            else
                PromptForRegWin(rw, message);
        }

        private void PromptForRegWin(RegWinInfo rw, string msg)
        {
            Log(""PromptForRegWin:"" + rw.ID + ""="" + msg);
            Context.PromptForRegWin(rw, msg);
            CurrentRW = rw;
        }

        public RegWinInfo WaitForFirstRegWin(RegWinInfo[] regWins, int seconds = 15)
        {
            RegWinInfo foundRW = Context.WaitForFirstRegWin(regWins, seconds);
            if (foundRW == null)
                throw new Exception(""Cannot find any RegWin: 10020"");

            CurrentRW = foundRW;
            return CurrentRW;
        }

        public void Paste(string snippetID, string data) { Paste(snippetID, data, false, CurrentRW); }
        public void Paste(string snippetID, string data, bool hideInLogs) { Paste(snippetID, data, hideInLogs, CurrentRW); }
        public void Paste(string snippetID, string data, bool hideInLogs, RegWinInfo regWin)
        {
            try
            {
                Log(""Pasting "" + snippetID, AutoMessage);
                regWin.GetSnippet(snippetID).Paste(data, true);

                if (hideInLogs)
                {
                    if (String.IsNullOrEmpty(data))
                        data = ""Value was null or empty"";
                    else
                        data = ""*******"";
                }
                Log(""Pasted "" + snippetID + "": "" + ""\"""" + data + ""\"""");
            }
            catch (Exception exc)
            {
                throw new Exception(snippetID + "" paste failed: "" + exc.Message);
            }
        }

        public string Extract(string snippetID) { return Extract(snippetID, false, CurrentRW); }
        public string Extract(string snippetID, bool hideInLogs) { return Extract(snippetID, hideInLogs, CurrentRW); }
        public string Extract(string snippetID, bool hideInLogs, RegWinInfo regWin)
        {
            try
            {
                if (regWin == null)
                    throw new Exception(""RegWin Not Found"");

                Log(""Extract from "" + snippetID, AutoMessage);
                string s = regWin.GetSnippet(snippetID).Extract(true);

                string logString = String.Empty;
                if (hideInLogs)
                {
                    if (String.IsNullOrEmpty(s))
                        logString = ""Value was null or empty"";
                    else
                        logString = ""*******"";
                }
                else
                    logString = s;

                Log(""Extracted "" + snippetID + "": "" + ""\"""" + logString + ""\"""");
                return s;
            }
            catch (Exception exc)
            {
                throw new Exception(snippetID + "" extract failed: "" + exc.Message);
            }
        }

        public void Click(string clickItID)
        {
            Log(""Clicking "" + clickItID, AutoMessage);
            CurrentRW.GetClickIt(clickItID).Click();
            Log(""Click Complete"");
        }

        public void DoubleClick(string clickItID)
        {
            Log(""DoubleClicking "" + clickItID, AutoMessage);
            CurrentRW.GetClickIt(clickItID).DoubleClick();
            Log(""DoubleClick Complete"");
        }

        public void Log(string entry, bool showInMessageWindow = false)
        {
            Context.AddToLog(entry);

            if (showInMessageWindow)
                ShowMessage(entry);

        }

        public void CheckForTargetOrBogeys(string targetScreenId, List<string> bogeyScreens)
	    {
		    RegWinInfo foundRW = null;
			
		    var allScreens = new List<RegWinInfo>();
		    allScreens.Add(Appspace.GetRegWin(targetScreenId));
		    foreach(var bogeyScreenId in bogeyScreens)
		    {
			    allScreens.Add(Appspace.GetRegWin(bogeyScreenId));	
		    }
			
		    do
		    {
			    foundRW = Context.WaitForFirstRegWin(allScreens.ToArray(), ScreenWaitTime);	
			    if(foundRW != null && bogeyScreens.Contains(foundRW.ID))
			    {
				    //Find element to close bogey screen, then try again
				    Context.AddToLog(string.Format(""Found Bogey Screen {0}, attempting to close"", foundRW.ID ));
				    var bogeySnippets = foundRW.GetSnippets();
				    if(bogeySnippets.Length == 0)
				    {
					    var errorMsg = string.Format(""No Element found for Bogey Screen {0}. Bogey must have an element that closes the bogey screen"", foundRW.ID);
					    throw new Exception(errorMsg);
                    }
                    VariableAccessor.VariableData = bogeySnippets[0].Connect(VariableAccessor.VariableData);
			    }
		    }
		    while(foundRW != null && foundRW.ID != targetScreenId);
			
		    if(foundRW == null)
		    {
			    throw new Exception(""Could not find Target Screen"");
		    }
	    }
        #endregion Utility
    }

    

    #region VariableAccessor Class for editing block editor variables
    public class VariableAccessor
	{
		public Dictionary<string, Dictionary<string,string>> VariableData;
		public VariableAccessor()
		{
			VariableData = new Dictionary<string, Dictionary<string,string>>();
		}

        public Dictionary<string,string> GetBucket(string bucket)
		{
			if(VariableData.ContainsKey(bucket))
			{
				return VariableData[bucket];
			}
			return new Dictionary<string,string>();
		}
    
        public string GetValue(string bucket, string key)
		{
			//check to make sure requested buckey and key exist
			if(VariableData.ContainsKey(bucket))
			{
				if(VariableData[bucket].ContainsKey(key))
				{
					return VariableData[bucket][key];
				}
			}
			return string.Empty;
		}

		public void SetValue(string bucket, string key, string value)
		{
			//add bucket if needed
			if(!VariableData.ContainsKey(bucket))
			{
				VariableData[bucket] = new Dictionary<string,string>();
			}
					
			VariableData[bucket][key] = value;
		}

        public void DeleteValue(string bucket, string key)
		{
			if(VariableData.ContainsKey(bucket))
			{
				VariableData[bucket].Remove(key);
			}
		}
	}
    #endregion
}";
    }
}
