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
