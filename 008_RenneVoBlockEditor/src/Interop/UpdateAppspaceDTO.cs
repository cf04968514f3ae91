/*
 * Bundles an AppspaceDTO snapshot with a list of block GUIDs and an automation context
 * configuration.
 */
using RenneVo.Core;
using System.Collections.Generic;

namespace RenneVo.BlockEditor.Interop
{
    public class UpdateAppspaceDTO
    {
		public AppspaceDTO AppspaceDTO { get; set; }
        public List<string> BlockGuids { get; set; }
		public AutomationContextConfig AutomationContextConfig { get; set; }
	}
}
