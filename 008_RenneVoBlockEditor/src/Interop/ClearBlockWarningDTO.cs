/*
 * Names one block, by its GUID string, whose warning is to be cleared.
 */
namespace RenneVo.BlockEditor.Interop
{
	public class ClearBlockWarningDTO
	{
		public string BlockGuid { get; set; }
		public ClearBlockWarningDTO() { }
	}
}
