using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RenneVo.Scripting.Actions;

namespace $namespace$
{
    public class $className$: ActionRuntime, IStartByAlvaDor
    {
        #region Action Properties: Caption, Description etc...
        public override string Caption { get { return "$caption$"; } }
        public override string Description { get { return "$description$"; } }
        public override string Publisher { get { return "$publisher$"; } }
        public override TimeSpan MaxTimeToExecute { get { return TimeSpan.FromSeconds(60); } }
        public override bool HideActionWindow { get { return false; } }
        #endregion

        #region StartByAlvaDor: started by the AlvaDor RPA software for one of the supported automations
        public ActionResult StartByAlvaDor(ActionContext context, KLContext klContext)
        {
            // The payload: groups of name/value pairs
            Dictionary<string, Dictionary<string, string>> payload = new Dictionary<string, Dictionary<string, string>>();
            if (!String.IsNullOrEmpty(klContext.RawPayload))
                payload = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, string>>>(klContext.RawPayload);
            context.AddToLog("Automation run " + klContext.RunNumber + " with " + payload.Count + " payload group(s)");
            return new ActionResultSuccess();
        }

        // The AlvaDor automation ids this action runs for
        public Guid[] AutomationsSupported
        {
            get { return new Guid[] { new Guid("00000000-0000-0000-0000-000000000000") }; }
        }
        #endregion
    }
}
