/*
 * Bundles generated code, nested variable dictionaries, a list of blocks and an automation context
 * configuration for saving.
 */
using RenneVo.Core;
using System.Collections.Generic;

namespace RenneVo.BlockEditor.Interop
{
	public class SaveBlocksDTO
	{
		public string Code { get; set; }
		public Dictionary<string, Dictionary<string, string>> Variables { get; set; }
		public List<string> BlockList { get; set; }
		public AutomationContextConfig AutomationContextConfig { get; set; }
		public SaveBlocksDTO() { }
	}
}
