/*
 * Lists the GUIDs of the blocks that should show a warning.
 */
using System.Collections.Generic;

namespace RenneVo.BlockEditor.Interop
{
	public class SetBlocksWarningDTO
	{
		public List<string> BlockGuids { get; set; }
		public SetBlocksWarningDTO() { }
	}
}
