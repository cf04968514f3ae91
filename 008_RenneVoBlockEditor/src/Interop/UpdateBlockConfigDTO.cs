/*
 * Carries a block's GUID, its parameters, its description and a flag for whether any required
 * parameter is empty.
 */
using RenneVo.Core;

namespace RenneVo.BlockEditor.Interop
{
	public class UpdateBlockConfigDTO
	{
		public BlockConfigParam[] BlockConfigParams { get; set; }
		public bool IsAnyRequiredParamsEmpty { get; set; }
		public string BlockGuid { get; set; }
		public string Description { get; set; }
		public UpdateBlockConfigDTO() { }
	}
}
