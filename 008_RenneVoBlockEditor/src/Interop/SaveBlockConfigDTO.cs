/*
 * Carries a block's GUID, its configuration parameters and its description for saving.
 */
using RenneVo.Core;

namespace RenneVo.BlockEditor.Interop
{
	public class SaveBlockConfigDTO
	{
		public string BlockGuid { get; set; }
		public BlockConfigParam[] ConfigParams { get; set; }
		public string Description { get; set; }
		public SaveBlockConfigDTO() { }
	}
}
