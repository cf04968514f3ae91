/*
 * Names a variable row to delete by its bucket name and row name.
 */
namespace RenneVo.BlockEditor.Interop
{
	public class DeleteVariableItemDTO
	{
		public string BucketName { get; set; }
		public string RowName { get; set; }
		public DeleteVariableItemDTO() { }
	}
}
