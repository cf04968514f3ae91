/*
 * Opens the program's registry key under the current-user and local-machine hives on first use and
 * caches each handle for later reads.
 */
using Microsoft.Win32;

namespace RenneVo.Core
{
	/// <summary>
	/// Summary description for RxRegistry.
	/// </summary>
	/// 
	public class RxRegistry
	{
		#region Constructors
		public RxRegistry()
		{

		}

		#endregion Constructors

		#region Properties
		const string _subKeyPath = @"Software\RallaTia\RenneVo Desktop Integration";
		static RegistryKey _currentUser = null;
		public static RegistryKey CurrentUser
		{
			get 
			{ 
				// Opened writable, and created when absent, so a missing key is made rather than
				// returned as null.
				if (_currentUser == null)
				{
					_currentUser = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(_subKeyPath, true);
					if (_currentUser == null)
						_currentUser = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(_subKeyPath);
				}

				return _currentUser; 
			}
		}


		static RegistryKey _localMachine = null;
		public static RegistryKey LocalMachine
		{
			get 
			{ 
				// Opened read-only and never created. When the key is absent this stays null, and
				// the open is tried again on the next read.
				if (_localMachine == null)
					_localMachine = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(_subKeyPath, false);

				return _localMachine; 
			}
		}

		#endregion Properties
		#region Methods
		#endregion Methods
	}
}
