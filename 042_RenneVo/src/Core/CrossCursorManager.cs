using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace RenneVo.Core
{
	/// <summary>
	/// Class encapsulates functionality to change the current cursor to a crosshairs style.
	/// </summary>
	public class CrossCursorManager
	{

		#region ** P/Invoke.

		[DllImport("user32.dll", EntryPoint = "SetSystemCursor")]
		static extern bool SetSystemCursor(IntPtr hcur, uint id);

		[DllImport("user32", EntryPoint = "SystemParametersInfo")]
		public static extern int SystemParametersInfo(int uAction,
		   int uParam, ref IntPtr lpvParam, int fuWinIni);

		#endregion

		/// <summary>
		/// Class incapsulates CURSOR IDs constants.
		/// </summary>
		public class CursorIds
		{
			public const int IDC_ARROW = 32512;
			public const int IDC_IBEAM = 32513;
			public const int IDC_WAIT = 32514;
			public const int IDC_CROSS = 32515;
			public const int IDC_UPARROW = 32516;
			public const int IDC_SIZE = 32640;
			public const int IDC_ICON = 32641;
			public const int IDC_SIZENWSE = 32642;
			public const int IDC_SIZENESW = 32643;
			public const int IDC_SIZEWE = 32644;
			public const int IDC_SIZENS = 32645;
			public const int IDC_SIZEALL = 32646;
			public const int IDC_NO = 32648;
			public const int IDC_HAND = 32649;
			public const int IDC_APPSTARTING = 32650;
			public const int IDC_HELP = 32651;
		}

		/// <summary>
		/// Sets All System cursors to Crosshair style.
		/// </summary>
		public void SetToCross()
		{
			// The cross cursor itself (32515) is left out of this list. Every other ID in
			// CursorIds is replaced.
			string[] cursors = "32512,32513,32514,32516,32640,32641,32642,32643,32644,32645,32646,32648,32649,32650,32651".Split(',');
			foreach (string cursor in cursors)
			{
				// SetSystemCursor takes ownership of the handle and destroys it, so each ID needs
				// its own copy.
				SetSystemCursor(Cursors.Cross.CopyHandle(), Convert.ToUInt32(cursor));
			}
		}

		/// <summary>
		/// Restores all cursors to default style.
		/// </summary>
		public void Restore()
		{
			// SPI_SETCURSORS reloads all system cursors from the user's settings, undoing every
			// SetToCross replacement at once.
			int SPI_SETCURSORS = 0x57; // 87
			IntPtr pvParam = new System.IntPtr(0);
			SystemParametersInfo(SPI_SETCURSORS, 0, ref pvParam, 0);
		}
	}
}
