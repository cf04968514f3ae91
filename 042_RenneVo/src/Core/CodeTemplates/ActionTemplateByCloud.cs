using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RenneVo.Scripting.Actions;

namespace $namespace$
{
    public class $className$: ActionRuntime, IStartByCloud
    {
        #region Action Properties: Caption, Description etc...
        public override string Caption { get { return "$caption$"; } }
        public override string Description { get { return "$description$"; } }
        public override string Publisher { get { return "$publisher$"; } }
        public override TimeSpan MaxTimeToExecute { get { return TimeSpan.FromSeconds(60); } }
        public override bool HideActionWindow { get { return false; } }
        #endregion

        #region StartByCloud: started by the Cloud Gateway for a job of one of the supported job types
        public ActionResult StartByCloud(ActionContext context, CloudContext cloudContext)
        {
            context.AddToLog("Cloud job " + cloudContext.JobNumber + " of type " + cloudContext.JobTypeKey);
            return new ActionResultSuccess();
        }

        // The job types (queue keys) this action takes
        public string[] JobTypesSupported
        {
            get { return new string[] { "JobType1" }; }
        }
        #endregion
    }
}
