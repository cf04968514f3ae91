namespace RenneVo.BlockEditor.ScreenDialogs
{
	/// <summary>
	/// A screen's name and its regex-escaped title bar text and process name, as SelectScreenEditor edits them.
	/// </summary>
	public class ScreenInfo
	{
		public string Name { get; set; }
		public string TitleBarText { get; set; }
		public string ProcessName { get; set; }
	}
}
