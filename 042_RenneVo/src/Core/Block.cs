/*
 * Models one block: its Blockly XML, its per-block configurations, its automation settings, its
 * variables kept as a JSON string, and its appspace. A new Block starts with an empty config list
 * and a default AutomationContextConfig. Its variables document is seeded with two empty General
 * entries and an empty Index group.
 */
using System;
using System.Collections.Generic;

namespace RenneVo.Core
{
	public class Block
	{
		public string ID { get; set; }
		public string URL { get; set; }
        public DateTime LastSave { get; set; }
        public string BlocklyXML { get; set; }
        public List<BlockConfig> BlockConfigs { get; set; }
        public AutomationContextConfig AutomationContextConfig { get; set; }
        public string VariablesJSON { get; set; }
        public Appspace Appspace { get; set; }

        public Block()
		{
            BlockConfigs = new List<BlockConfig>();
            // Defaults are no automation type, a timeout of 60, a screen wait of 20, an auto-pause
            // of 1 and an empty Guid; every string setting is empty rather than null.
            AutomationContextConfig = new AutomationContextConfig()
                {
                    AutomationType = AutomationType.None,
                    UserAutomationType = UserAutomationType.None,
                    Timeout = 60,
                    ScreenWaitTime = 20,
                    AutoPauseTime = 1,
                    MagicButtonScreenName = "",
                    AutomationId = Guid.Empty,
                    ApiKey = "",
                    SecureUserValue1 = "",
                    SecureUserValue2 = "",
                    SecureUserValue3 = "",
                    SecureUserValue4 = "",
                    SecureUserValue5 = "",
                    SecureUserValue6 = "",
                    AlvaDorDomain = ""
                };

            // Maps group name to variable name to value; Json.NET writes it as
            // {"General":{"DataToPaste":"","ExtractedData":""},"Index":{}}.
            Dictionary<string, Dictionary<string, string>> defaultVariables = new Dictionary<string, Dictionary<string, string>>();
            defaultVariables.Add("General", new Dictionary<string, string>());
            defaultVariables["General"].Add("DataToPaste", "");
            defaultVariables["General"].Add("ExtractedData", "");

			defaultVariables.Add("Index", new Dictionary<string, string>());
            VariablesJSON = Newtonsoft.Json.JsonConvert.SerializeObject(defaultVariables);

        }
	}
}
