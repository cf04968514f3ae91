/*
 * Asks for a block's configuration, given the block's GUID and its type.
 */
namespace RenneVo.BlockEditor.Interop
{
	public class GetBlockConfigDTO
	{
		public string BlockGuid { get; set; }
		public string BlockType { get; set; }
		public GetBlockConfigDTO() { }
	}
}
