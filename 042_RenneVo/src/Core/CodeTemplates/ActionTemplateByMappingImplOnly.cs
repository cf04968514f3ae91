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
