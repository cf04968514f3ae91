        #region StartByTest: test starting point - called only when run by the Action Editor (Execute) or a command-line test run
        public ActionResult StartByTest(ActionContext context, ActionTestSimulator simulator)
        {
            context.AddToLog("Started by test");
            return new ActionResultSuccess();
        }
        #endregion
