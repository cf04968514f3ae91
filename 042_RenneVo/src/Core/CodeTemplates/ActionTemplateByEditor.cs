using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RenneVo.Scripting.Actions;

namespace $namespace$
{
    public class $className$: ActionRuntime, IStartByTest
    {
        #region Action Properties: Caption, Description etc...
        public override string Caption { get { return "$caption$"; } }
        public override string Description { get { return "$description$"; } }
        public override string Publisher { get { return "$publisher$"; } }
        public override TimeSpan MaxTimeToExecute { get { return TimeSpan.FromSeconds(60); } }
        public override bool HideActionWindow { get { return false; } }
        #endregion

        #region StartByTest: test starting point - called only when run by the Action Editor (Execute) or a command-line test run
        public ActionResult StartByTest(ActionContext context, ActionTestSimulator simulator)
        {
            context.AddToLog("Started by test");
            return new ActionResultSuccess();
        }
        #endregion
    }
}
