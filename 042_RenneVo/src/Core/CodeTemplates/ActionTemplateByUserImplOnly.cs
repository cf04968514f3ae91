        #region StartByUser: started by a user from Commander's action list
        public ActionResult StartByUser(ActionContext context)
        {
            context.AddToLog("Started by the user");
            return new ActionResultSuccess();
        }
        #endregion
