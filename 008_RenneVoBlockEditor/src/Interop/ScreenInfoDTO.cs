/*
 * Carries a screen's title bar text and process name.
 */
namespace RenneVo.BlockEditor.Interop
{
	public class ScreenInfoDTO
	{
		public string TitleBarText { get; set; }
		public string ProcessName { get; set; }
		public ScreenInfoDTO() { }
	}
}
