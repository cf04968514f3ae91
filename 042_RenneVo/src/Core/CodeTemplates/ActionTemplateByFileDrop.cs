using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RenneVo.Scripting.Actions;

namespace $namespace$
{
    public class $className$: ActionRuntime, IStartByFile
    {
        #region Action Properties: Caption, Description etc...
        public override string Caption { get { return "$caption$"; } }
        public override string Description { get { return "$description$"; } }
        public override string Publisher { get { return "$publisher$"; } }
        public override TimeSpan MaxTimeToExecute { get { return TimeSpan.FromSeconds(60); } }
        public override bool HideActionWindow { get { return false; } }
        #endregion

        #region StartByFile: started when files are dropped on the action
        public ActionResult StartByFile(ActionContext context, string[] filePaths, string requestID)
        {
            foreach (string filePath in filePaths)
                context.AddToLog("File: " + filePath);
            return new ActionResultSuccess();
        }
        #endregion
    }
}
