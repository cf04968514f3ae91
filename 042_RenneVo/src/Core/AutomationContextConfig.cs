/*
 * Holds the automation settings attached to a Block: automation kinds, timing values, an
 * automation id and several string settings. Block's constructor gives every property a default,
 * such as Timeout 60 and ScreenWaitTime 20.
 */
using System;

namespace RenneVo.Core
{
	public class AutomationContextConfig
	{
		public AutomationType AutomationType { get; set; }
		public UserAutomationType UserAutomationType { get; set; }
		public int Timeout { get; set; }
		public int ScreenWaitTime { get; set; }
        public int AutoPauseTime { get; set; }
        public Guid AutomationId { get; set; }
        public string MagicButtonScreenName { get; set; }
        public string ApiKey { get; set; }
        public string AlvaDorDomain { get; set; }

        public string SecureUserValue1 { get; set; }
        public string SecureUserValue2 { get; set; }
        public string SecureUserValue3 { get; set; }
        public string SecureUserValue4 { get; set; }
        public string SecureUserValue5 { get; set; }
        public string SecureUserValue6 { get; set; }
    }
}
