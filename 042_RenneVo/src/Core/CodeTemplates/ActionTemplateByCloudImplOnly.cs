        #region StartByCloud: started by the Cloud Gateway for a job of one of the supported job types
        public ActionResult StartByCloud(ActionContext context, CloudContext cloudContext)
        {
            context.AddToLog("Cloud job " + cloudContext.JobNumber + " of type " + cloudContext.JobTypeKey);
            return new ActionResultSuccess();
        }

        // The job types (queue keys) this action takes
        public string[] JobTypesSupported
        {
            get { return new string[] { "JobType1" }; }
        }
        #endregion
