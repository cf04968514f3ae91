/*
 * Names an item within a screen by its screen ID and item ID.
 */
namespace RenneVo.BlockEditor.Interop
{
	public class ScreenEditDTO
	{
		public string ScreenID { get; set; }
		public string ItemID { get; set; }
		public ScreenEditDTO() { }
	}
}
