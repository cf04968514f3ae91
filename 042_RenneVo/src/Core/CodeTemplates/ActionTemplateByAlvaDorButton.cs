using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RenneVo.Scripting.Actions;

namespace $namespace$
{
    public class $className$: ActionRuntime, IStartByAlvaDorButton
    {
        #region Action Properties: Caption, Description etc...
        public override string Caption { get { return "$caption$"; } }
        public override string Description { get { return "$description$"; } }
        public override string Publisher { get { return "$publisher$"; } }
        public override TimeSpan MaxTimeToExecute { get { return TimeSpan.FromSeconds(60); } }
        public override bool HideActionWindow { get { return false; } }
        #endregion

        #region StartByAlvaDorButton: started from the Attended Automation button on the AlvaDor website
        public ActionResult StartByAlvaDorButton(ActionContext context, KLButtonContext klButtonContext)
        {
            context.AddToLog("Started from the AlvaDor button with payload: " + klButtonContext.RawPayload);
            return new ActionResultSuccess();
        }
        #endregion
    }
}
