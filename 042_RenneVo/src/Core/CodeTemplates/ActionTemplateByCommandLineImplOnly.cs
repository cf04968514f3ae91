        #region StartByCommandLine: started by RenneVo.CommandLine.exe, with the parameters given after the action
        public ActionResult StartByCommandLine(ActionContext context, string[] commandLineParameters)
        {
            context.AddToLog("Started from the command line with: " + String.Join(" ", commandLineParameters));
            return new ActionResultSuccess();
        }
        #endregion
