using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RenneVo.Scripting.Actions;

namespace $namespace$
{
    public class $className$: ActionRuntime, IStartByRegWin
    {
        #region Action Properties: Caption, Description etc...
        public override string Caption { get { return "$caption$"; } }
        public override string Description { get { return "$description$"; } }
        public override string Publisher { get { return "$publisher$"; } }
        public override TimeSpan MaxTimeToExecute { get { return TimeSpan.FromSeconds(60); } }
        public override bool HideActionWindow { get { return false; } }
        #endregion

        #region StartByRegWin: started by the magic button or a shortcut on one of the required RegWins
        public ActionResult StartByRegWin(ActionContext context, RegWinInfo regWin)
        {
            context.AddToLog("Started on RegWin " + regWin.ID);
            return new ActionResultSuccess();
        }

        // The full RegWin keys (appspace key/RegWin ID) this action is offered for
        public string[] RequiredRegWins
        {
            get { return new string[] { "http://tempuri.org/Appspace1/RegWin1" }; }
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
