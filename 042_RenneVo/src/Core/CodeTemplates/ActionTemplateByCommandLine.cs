using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RenneVo.Scripting.Actions;

namespace $namespace$
{
    public class $className$: ActionRuntime, IStartByCommandLine
    {
        #region Action Properties: Caption, Description etc...
        public override string Caption { get { return "$caption$"; } }
        public override string Description { get { return "$description$"; } }
        public override string Publisher { get { return "$publisher$"; } }
        public override TimeSpan MaxTimeToExecute { get { return TimeSpan.FromSeconds(60); } }
        public override bool HideActionWindow { get { return false; } }
        #endregion

        #region StartByCommandLine: started by RenneVo.CommandLine.exe, with the parameters given after the action
        public ActionResult StartByCommandLine(ActionContext context, string[] commandLineParameters)
        {
            context.AddToLog("Started from the command line with: " + String.Join(" ", commandLineParameters));
            return new ActionResultSuccess();
        }
        #endregion
    }
}
