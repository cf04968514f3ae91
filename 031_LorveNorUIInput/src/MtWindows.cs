using System;

namespace LorveNor.UI.Input
{
	/// <summary>
	/// Window commands.
	/// </summary>
	public enum MtWindowCommands
	{
		/// <summary>
		/// None.
		/// </summary>
		None,

		/// <summary>
		/// Activate the window.
		/// </summary>
		Activate,

		/// <summary>
		/// Brings the window to the foreground.
		/// </summary>
		BringToFront,

		/// <summary>
		/// Close the window.
		/// </summary>
		Close,

		/// <summary>
		/// Maximize the window.
		/// </summary>
		Maximize,

		/// <summary>
		/// Minimize the window.
		/// </summary>
		Minimize,

		/// <summary>
		/// Move the window.
		/// </summary>
		Move,

		/// <summary>
		/// Resize the window.
		/// </summary>
		Resize,

		/// <summary>
		/// Restore the window.
		/// </summary>
		Restore,

		/// <summary>
		/// Send the window to the background.
		/// </summary>
		SendToBack,

		/// <summary>
		/// Sets the window title.
		/// </summary>
		Title,
	}

	/// <summary>
	/// Window styles to find.
	/// </summary>
	[Flags()]
	public enum MtWindowStyles
	{

		/// <summary>
		/// No window.
		/// </summary>
		None = 0x00000000,

		/// <summary>
		/// Targets visible windows.
		/// </summary>
		Visible = 1 << 0,

		/// <summary>
		/// Targets hidden windows.
		/// </summary>
		NotVisible = 1 << 1,

		/// <summary>
		/// Targets normal windows.
		/// </summary>
		Normal = 1 << 2,

		/// <summary>
		/// Targets tool windows.
		/// </summary>
		Tool = 1 << 3,

		/// <summary>
		/// Targets all windows.
		/// </summary>
		All = 0xFF,
	}
}
