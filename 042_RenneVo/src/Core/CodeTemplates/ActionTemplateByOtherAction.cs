using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RenneVo.Scripting.Actions;

namespace $namespace$
{
    public class $className$: ActionRuntime, IStartByOtherAction
    {
        #region Action Properties: Caption, Description etc...
        public override string Caption { get { return "$caption$"; } }
        public override string Description { get { return "$description$"; } }
        public override string Publisher { get { return "$publisher$"; } }
        public override TimeSpan MaxTimeToExecute { get { return TimeSpan.FromSeconds(60); } }
        public override bool HideActionWindow { get { return false; } }
        #endregion

        #region StartByOtherAction: run by another action (ActionContext.RunChainedAction), data in and out as groups of name/value pairs
        public Dictionary<string, Dictionary<string, string>> StartByOtherAction(ActionContext context, Dictionary<string, Dictionary<string, string>> inputData)
        {
            context.AddToLog("Started by another action with " + inputData.Count + " input group(s)");
            Dictionary<string, Dictionary<string, string>> outputData = new Dictionary<string, Dictionary<string, string>>();
            outputData["Result"] = new Dictionary<string, string>();
            outputData["Result"]["Status"] = "Done";
            return outputData;
        }
        #endregion
    }
}
