        #region StartByOtherAction: run by another action (ActionContext.RunChainedAction), data in and out as groups of name/value pairs
        public Dictionary<string, Dictionary<string, string>> StartByOtherAction(ActionContext context, Dictionary<string, Dictionary<string, string>> inputData)
        {
            context.AddToLog("Started by another action with " + inputData.Count + " input group(s)");
            Dictionary<string, Dictionary<string, string>> outputData = new Dictionary<string, Dictionary<string, string>>();
            outputData["Result"] = new Dictionary<string, string>();
            outputData["Result"]["Status"] = "Done";
            return outputData;
        }
        #endregion
