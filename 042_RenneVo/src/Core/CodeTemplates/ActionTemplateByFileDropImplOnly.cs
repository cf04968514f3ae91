        #region StartByFile: started when files are dropped on the action
        public ActionResult StartByFile(ActionContext context, string[] filePaths, string requestID)
        {
            foreach (string filePath in filePaths)
                context.AddToLog("File: " + filePath);
            return new ActionResultSuccess();
        }
        #endregion
