        #region StartByAlvaDorButton: started from the Attended Automation button on the AlvaDor website
        public ActionResult StartByAlvaDorButton(ActionContext context, KLButtonContext klButtonContext)
        {
            context.AddToLog("Started from the AlvaDor button with payload: " + klButtonContext.RawPayload);
            return new ActionResultSuccess();
        }
        #endregion
