/*
 * Carries XML, variables and automation context configuration to load into the editor for an
 * opened file.
 */
using RenneVo.Core;
using System.Collections.Generic;

namespace RenneVo.BlockEditor.Interop
{
	public class UpdateBlockEditorForOpenedFileDTO
	{
		public string BlocklyXML { get; set; }
		public Dictionary<string, Dictionary<string, string>> Variables { get; set; }
		public AutomationContextConfig AutomationContextConfig { get; set; }
	}
}
