using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RenneVo.Scripting.Actions;

namespace $namespace$
{
    public class $className$: ActionRuntime, IStartByMapping
    {
        #region Action Properties: Caption, Description etc...
        public override string Caption { get { return "$caption$"; } }
        public override string Description { get { return "$description$"; } }
        public override string Publisher { get { return "$publisher$"; } }
        public override TimeSpan MaxTimeToExecute { get { return TimeSpan.FromSeconds(60); } }
        public override bool HideActionWindow { get { return false; } }
        #endregion

        #region StartByMapping: started by the magic button or a shortcut on a window that shows one of the required XModel mappings
        public ActionResult StartByMapping(ActionContext context, MappingInfo mapping)
        {
            context.AddToLog("Started on mapping " + mapping.ID + " of " + mapping.GetRegWin().ID);
            return new ActionResultSuccess();
        }

        // The XModel mapping URIs this action is offered for
        public string[] RequiredMappings
        {
            get { return new string[] { "http://tempuri.org/XModel1" }; }
        }
        #endregion

        // ConfigureButton: customize the magic button alert shown for this action
        public override void ConfigureButton(ButtonContext context)
        {
            context.Caption = this.Caption;
            context.Show = true;
        }
    }
}
