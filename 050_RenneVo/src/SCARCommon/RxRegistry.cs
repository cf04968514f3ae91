/*
 * Provides registry keys that are opened lazily and cached, one under the current user and one
 * under the local machine, plus a "SCAR Service" subkey of the user key that holds a few typed
 * values. CurrentUserDataFolder is reached through CurrentUser, so the first read of either opens
 * or creates both, and later reads reuse them. DeleteCurrentUserData removes the subkey and clears
 * both user caches so the next read creates them again. All state is static and shared by every
 * caller.
 */
using System;
using Microsoft.Win32;



namespace RenneVo.SCARCommon
{
    public class RxRegistry
    {
        private static RegistryKey _currentUser;
        private static RegistryKey _localMachine;
        private static RegistryKey _currentUserDataFolder;

        public static RegistryKey CurrentUser
        {
            get {
                if (_currentUser == null) {
                    // Opened writable so values can be set; when it is missing it is created, and
                    // CreateSubKey also returns a writable key.
                    _currentUser = Registry.CurrentUser.OpenSubKey(@"Software\RallaTia\RenneVo Desktop Integration", true);
                    if (_currentUser == null) {
                        _currentUser = Registry.CurrentUser.CreateSubKey(@"Software\RallaTia\RenneVo Desktop Integration");
                    }
                }

                return _currentUser;
            }
        }
        public static RegistryKey LocalMachine
        {
            get
            {
                if (_localMachine == null)
                {
                    // Opened read-only and never created. If the key is absent this stays null, so
                    // each read tries the open again and callers get null.
                    _localMachine = Registry.LocalMachine.OpenSubKey(@"Software\RallaTia\RenneVo Desktop Integration");
                }

                return _localMachine;
            }
        }

        public static RegistryKey CurrentUserDataFolder
        {
            get
            {
                if (_currentUserDataFolder == null)
                {
                    _currentUserDataFolder = CurrentUser.OpenSubKey("SCAR Service", true);
                    if (_currentUserDataFolder == null)
                    {
                        _currentUserDataFolder = CurrentUser.CreateSubKey("SCAR Service");
                    }
                }

                return _currentUserDataFolder;
            }
        }

        public static void DeleteCurrentUserData()
        {
            try
            {
                // Failures are swallowed, so a missing subkey or closed key leaves no trace. The
                // cached keys are cleared after the delete and close, so later property reads
                // open or create them again.
                CurrentUser.DeleteSubKeyTree("SCAR Service");
                // The machine key cache is not touched, so it stays open across a delete.
                CurrentUser.Close();
                _currentUserDataFolder = null;
                _currentUser = null;
            }
            catch (Exception)
            {

            }
        }

        public static string DataFolder
        {
            // Returns null when the value has never been set.
            get { return (string)CurrentUserDataFolder.GetValue("DataFolder"); }
            set { CurrentUserDataFolder.SetValue("DataFolder", value, RegistryValueKind.String); }
        }

        public static int MaxScreenSnaps
        {
            get {
                object screenSnaps = CurrentUserDataFolder.GetValue("MaxScreenSnaps");
                // A missing value reads as 0. The cast needs a DWord value; a value of any other
                // kind throws InvalidCastException.
                return (screenSnaps == null) ? 0 : (int)screenSnaps;
            }
            set { CurrentUserDataFolder.SetValue("MaxScreenSnaps", value, RegistryValueKind.DWord); }
        }


        public static int MaxScreenInfos
        {
            get
            {
                object screenInfos = CurrentUserDataFolder.GetValue("MaxScreenInfos");
                return (screenInfos == null) ? 0 : (int)screenInfos;

            }
            set { CurrentUserDataFolder.SetValue("MaxScreenInfos", value, RegistryValueKind.DWord); }           
        }

    }
}
