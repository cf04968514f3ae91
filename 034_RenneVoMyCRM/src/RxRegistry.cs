using System.Windows.Forms;
using Microsoft.Win32;

namespace RenneVo.MyCRM
{
	/// <summary>
	/// Static constructor opens or creates the per-user key once, on first use of the class, and
	/// keeps it writable.
	/// </summary>
	public class RxRegistry
	{
		private static RegistryKey _currentUser;

		static RxRegistry()
		{
			// OpenSubKey returns null when the key is absent, so CreateSubKey runs only then.
			_currentUser = Registry.CurrentUser.OpenSubKey(@"Software\RenneVo", true);

			if (_currentUser == null)
				_currentUser = Registry.CurrentUser.CreateSubKey(@"Software\RenneVo");
		}

		public static RegistryKey CurrentUser
		{
			get { return _currentUser; }
		}

		public static void ClearRegistry()
		{
			// Remove the whole registry tree w/o raising an exception when the key does or doesn't exist
			Registry.CurrentUser.DeleteSubKeyTree(@"Software\RenneVo", false);
			Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\RenneVo", false);
		}
	}
}
