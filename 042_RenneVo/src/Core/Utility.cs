/*
 * Static helpers for Windows shell and registry lookups, GDI+ image effects, string and URL
 * parsing, window hit-testing, form visibility, polling waits and removal of per-profile
 * application data. Apart from the two CSIDL values and the GUID table that KnownFolders indexes
 * by the KnownFolder enum, the methods here work only on their arguments and on system state.
 * ChangeAllFormsVisibility and VisibilityRestorer work as a pair: the first hides forms and
 * records them, and Restore later shows the recorded forms again. Several helpers catch exceptions
 * and return a fallback such as false, an empty string or null, so callers see no error.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Net.Mime;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using RenneVo.AccessibleObject;
using RenneVo.DMS;
using RenneVo.DMS.ServiceClient;
using RenneVo.Extensibility;
using RenneVo.Java;
using RenneVo.Logging;


namespace RenneVo.Core
{
	public static partial class Utility
	{
		/// <summary>
		/// Passed as nFolder to SHGetSpecialFolderPath by GetWindowsSystemDirectory32. A 64-bit
		/// process uses CSIDL_SYSTEMX86 and a 32-bit process uses CSIDL_SYSTEM.
		/// </summary>
		private static int CSIDL_SYSTEM = 37;
		private static int CSIDL_SYSTEMX86 = 41;

		[DllImport("shell32.dll")]
		public static extern bool SHGetSpecialFolderPath(IntPtr hwndOwner, [Out] System.Text.StringBuilder lpszPath, int nFolder, bool fCreate);

		/// <summary>
		/// Holds the forms that ChangeAllFormsVisibility changed. Restore makes each of them
		/// visible whatever visibility the earlier call applied, so it undoes a hide but not a
		/// show.
		/// </summary>
		public class VisibilityRestorer
		{
			private readonly Form[] _forms;

			public VisibilityRestorer(Form[] forms)
			{
				_forms = forms;
			}

			public void Restore()
			{
				foreach (Form form in _forms)
				{
					// A form closed between the hide and the restore is skipped, because setting
					// Visible on a disposed form throws ObjectDisposedException.
					if (!form.IsDisposed)
					{
						form.Visible = true;
					}
				}
			}
		}

		public static class KnownFolders
		{
			/// <summary>
			/// Bit flags passed as the dwFlags argument of SHGetKnownFolderPath, and they can be
			/// combined with a bitwise OR.
			/// </summary>
			[FlagsAttribute]
			private enum KnownFolderFlags : uint
			{
				SimpleIDList = 0x00000100,
				NotParentRelative = 0x00000200,
				DefaultPath = 0x00000400,
				Init = 0x00000800,
				NoAlias = 0x00001000,
				DontUnexpand = 0x00002000,
				DontVerify = 0x00004000,
				Create = 0x00008000,
				NoAppcontainerRedirection = 0x00010000,
				AliasOnly = 0x80000000
			}

			[DllImport("Shell32.dll")]
			private static extern int SHGetKnownFolderPath(
				[MarshalAs(UnmanagedType.LPStruct)] Guid rfid,
				uint dwFlags,
				IntPtr hToken,
				out IntPtr ppszPath);

			/// <summary>
			/// Indexed by the integer value of KnownFolder, so both must keep the same order and
			/// both have eleven entries. Adding an enum member without a GUID at the same position
			/// makes GetPath throw IndexOutOfRangeException.
			/// </summary>
			private static string[] _knownFolderGuids = new string[]
				{
					"{56784854-C6CB-462B-8169-88E350ACB882}", 
					"{B4BFCC3A-DB2C-424C-B029-7FE99A87C641}", 
					"{FDD39AD0-238F-46AF-ADB4-6C85480369C7}", 
					"{374DE290-123F-4565-9164-39C4925E467B}", 
					"{1777F761-68AD-4D8A-87BD-30B759FA33DD}", 
					"{BFB9D5E0-C6A9-404C-B2B2-AE6DB6AF4968}", 
					"{4BD8D571-6D19-48D3-BE97-422220080E43}", 
					"{33E28130-4E1E-4676-835A-98395C3BC3BB}", 
					"{4C5C32FF-BB9D-43B0-B5B4-2D72E54EAAA4}", 
					"{7D1D3A04-DEBB-4115-95CF-2F29DA2920DA}", 
					"{18989B1D-99B5-455B-841C-AB7C74E4DDFC}"
				};

			public static string GetPath(KnownFolder knownFolder)
			{
				return GetPath(knownFolder, false);
			}

			/// <summary>
			/// Uses DontVerify, so the shell returns the path without checking that the folder
			/// exists.
			/// </summary>
			public static string GetPath(KnownFolder knownFolder, bool defaultUser)
			{
				return GetPath(knownFolder, KnownFolderFlags.DontVerify, defaultUser);
			}

			private static string GetPath(KnownFolder knownFolder, KnownFolderFlags flags, bool defaultUser)
			{
				// A token handle of -1 asks for the default user profile's folder and 0 asks for
				// the current user's folder. An HRESULT of zero or more means success.
				int result = SHGetKnownFolderPath(new Guid(_knownFolderGuids[(int)knownFolder]), (uint)flags, new IntPtr(defaultUser ? -1 : 0), out IntPtr outPath);
				if (result >= 0)
				{
					string path = Marshal.PtrToStringUni(outPath);
					// The shell allocates the returned string with the COM task allocator. The
					// string is copied into a managed string first and then the native memory is
					// freed with FreeCoTaskMem.
					Marshal.FreeCoTaskMem(outPath);
					return path;
				}
				else
				{
					// The failing HRESULT becomes the exception's ErrorCode.
					throw new ExternalException("Unable to retrieve the known folder path. It may not be available on this system.", result);
				}
			}
		}

		public enum KnownFolder
		{
			Contacts,
			Desktop,
			Documents,
			Downloads,
			Favorites,
			Links,
			Music,
			Pictures,
			SavedGames,
			SavedSearches,
			Videos
		}

		public static bool IsJABAvailable
		{
			get { return JABWrapper.IsJABAvailable(); }
		}

		/// <summary>
		/// IntPtr.Size is 8 in a 64-bit process and 4 in a 32-bit process, and this choice decides
		/// which CSIDL value goes to the shell. The success flag from SHGetSpecialFolderPath is not
		/// checked, so a failed call returns an empty string.
		/// </summary>
		public static string GetWindowsSystemDirectory32()
		{
			if (IntPtr.Size == 8) //Environment.Is64BitProcess
			{
				var path = new System.Text.StringBuilder(2048);
				SHGetSpecialFolderPath(IntPtr.Zero, path, CSIDL_SYSTEMX86, false);
				return path.ToString();
			}
			else
			{
				var path = new System.Text.StringBuilder(2048);
				SHGetSpecialFolderPath(IntPtr.Zero, path, CSIDL_SYSTEM, false);
				return path.ToString();
			}
		}

		public static string GetWindowsSystemDirectory64()
		{
			return Environment.SystemDirectory;
		}

		/// <summary>
		/// Clones img and paints over it with a pen twice the image width drawn along the diagonal,
		/// tinting the clone with the given color. Alpha is 5 * (level - 50): level 50 gives 0 (no
		/// change), 70 gives 100 and 101 gives 255. A level below 50 or above 101 puts alpha
		/// outside 0 to 255, and Color.FromArgb then throws ArgumentException.
		/// </summary>
		public static Image ImageLighter(Image img, int level, int nRed, int nGreen, int nBlue)
		{
			Image newImg;

			newImg = (Image)img.Clone();

			Graphics g = Graphics.FromImage(newImg);
			Pen p = new Pen(Color.FromArgb(5 * (level - 50), nRed, nGreen, nBlue), (float)(newImg.Width * 2));
			g.DrawLine(p, -1, -1, newImg.Width, newImg.Height);
			g.Save();

			g.Dispose();
			return newImg;
		}

		public static Bitmap ChangeBrightness(Bitmap originalImage, int level)
		{
			Bitmap original = originalImage;

			//create a blank bitmap the same size as original
			Bitmap newBitmap = new Bitmap(original.Width, original.Height);

			// Color-matrix values work on channels scaled to 0..1, so level is divided by 255.
			// Level 51 gives f = 0.2, which adds 51 to each 0..255 red, green and blue value
			// before clamping. A negative level darkens the image.
			float f = level / 255f;

			//create a graphics object based on the newBitmap which has the same size as the original
			Graphics g = Graphics.FromImage(newBitmap);

			//create the color matrix. it is a 5x5 matrix because we're not only dealing with R G & B, but also with
			//Alpha and another value that's necessary only for printing. By default it is 1, as are the values used
			//for the diagonal. The diagonal represents no distortion of that color - "1 * R + 0 * G + 0 * B = R"
			//
			//Notice also that the last row represents addition, or subtraction. In our case we change the brightness by adding
			//by a certain amount aross all three color channels.
			float[][] matrix = {
					new float[] {1,0,0,0,0},
					new float[] {0,1,0,0,0},
					new float[] {0,0,1,0,0},
					new float[] {0,0,0,1,0},	
					new float[] { f, f,f, 0, 1}
				};

			//create new image attribute object based on the color matrics above
			ImageAttributes attributes = new ImageAttributes();
			attributes.ClearColorMatrix();
			attributes.SetColorMatrix(new ColorMatrix(matrix), ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
			// originalImage is only read. The adjusted pixels go into newBitmap, which the caller
			// owns.
			g.DrawImage(original, new Rectangle(0, 0, original.Width, original.Height), 0, 0, original.Width, original.Height, GraphicsUnit.Pixel, attributes);

			attributes.Dispose();
			g.Dispose();
			return newBitmap;

		}

		/// <summary>
		/// Trims the code before decrypting. Any failure, including a null s, is replaced by an
		/// exception with the fixed message "2292 - Invalid Activation Code", so the original cause
		/// is not passed on.
		/// </summary>
		public static string DecryptActivationCode(string s)
		{
			try
			{
				return Crypto.DecryptData("ACTIVATION_PASSPHRASE_PLACEHOLDER", s.Trim());
			}
			catch (Exception)
			{
				throw new Exception("2292 - Invalid Activation Code");
			}
		}

		/// <summary>
		/// Fails with the same message as DecryptActivationCode, but the input is not trimmed here.
		/// </summary>
		public static string EncryptActivationCode(string s)
		{
			try
			{
				return Crypto.EncryptData("ACTIVATION_PASSPHRASE_PLACEHOLDER", s);
			}
			catch (Exception)
			{
				throw new Exception("2292 - Invalid Activation Code");
			}
		}

		public static void PerformLicenseCheck(string baseURL, RxLicense lic)
		{
			try
			{
				string name = SimpleURLEncode(lic.LicenseName);
				string source = SimpleURLEncode(lic.Source);
				string limit = SimpleURLEncode(lic.Limit);
				string version = Assembly.GetEntryAssembly().GetName().Version.ToString().Replace(".", "");
				string fingerprint = Fingerprint.GenerateHash();
				string actionarc = ActionEngine.ActionCounterFetch().ToString();
				// Anonymous checks leave the user part empty. Otherwise GetUserNameParameter
				// supplies an "&u=" fragment.
				string username = lic.IsAnonymousLicenseCheck ? "" : GetUserNameParameter();
				string url = string.Format("{0}?licensee={1}&source={2}&limit={3}&version={4}&fp={5}&arc={6}{7}",
					baseURL, name, source, limit, version, fingerprint, actionarc, username);

				if (AssetManager.Current.Provider.IsAlvaDorAttended())
				{
					AlvaDorAppsClientManager.Current.UpdateUserAutomationConsumption(version, fingerprint, actionarc);
				}

				// The reset comes after the consumption update, so the counter value just reported
				// is the one that gets cleared.
				ActionEngine.ActionCounterReset();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Builds the "&amp;u=" query fragment from the domain and the user name, joined by %5C,
		/// the URL encoding of a backslash. Domain DOMAIN and user user1 give
		/// "&amp;u=DOMAIN%5Cuser1", and a domain alone gives "&amp;u=DOMAIN%5C". When neither is
		/// set, or when any exception occurs, it returns an empty string.
		/// </summary>
		public static string GetUserNameParameter()
		{
			try
			{
				string user = "";
				if (!String.IsNullOrEmpty(Environment.UserDomainName))
				{
					user = Environment.UserDomainName + "%5C"; // 5C limits to UNC limitations for reporting
				}

				if (!String.IsNullOrEmpty(Environment.UserName))
				{
					user += Environment.UserName;
				}

				if (String.IsNullOrEmpty(user))
				{
					return "";
				}

				return "&u=" + user;
			}
			catch (Exception)
			{
				return "";
			}
		}

		public static void PerformRevocationCheck()
		{
		}

		// for allowed charachters in url-  http://support.microsoft.com/kb/100297
		public static string SimpleURLEncode(string s)
		{
			// Keeps only characters for which char.IsLetterOrDigit is true and drops the rest
			// instead of escaping them, so "Acme Co. #2" becomes "AcmeCo2". Non-ASCII letters such
			// as accented ones pass through unchanged. A null s throws NullReferenceException at
			// Length.
			string newValue = "";
			string oldValue = s;
			for (int i = 0; i < oldValue.Length; i++)
			{
				char c = oldValue[i];
				if (char.IsLetterOrDigit(c))
				{
					newValue = newValue + c;
				}
			}
			return newValue;
		}

		public static void DeleteUserAppDataFolder()
		{
			// Reading UserAppDataPath creates the folder when it does not exist, so the delete
			// always finds it. The recursive delete removes all files and subfolders and throws
			// IOException if any of them is in use.
			string path = Application.UserAppDataPath;
			System.IO.Directory.Delete(path, true);
		}

		/// <summary>
		/// Removes the TightVNC key under SOFTWARE in both registry views of both hives, because on
		/// 64-bit Windows the 32-bit and 64-bit views of HKLM\SOFTWARE are separate keys. An
		/// exception from one call skips the calls after it.
		/// </summary>
		public static void DeleteAllTightVncKeys()
		{
			DeleteKey("SOFTWARE\\", "TightVNC", RegistryHive.LocalMachine, RegistryView.Registry32);
			DeleteKey("SOFTWARE\\", "TightVNC", RegistryHive.LocalMachine, RegistryView.Registry64);
			DeleteKey("SOFTWARE\\", "TightVNC", RegistryHive.CurrentUser, RegistryView.Registry32);
			DeleteKey("SOFTWARE\\", "TightVNC", RegistryHive.CurrentUser, RegistryView.Registry64);
		}

		public static void DeleteKey(string keyPathRoot, string keyPathDelete, RegistryHive hive, RegistryView view)
		{
			// Opens keyPathRoot with write access, which DeleteSubKeyTree needs. Exceptions, such
			// as missing rights on LocalMachine, propagate to the caller.
			using (RegistryKey rk = RegistryKey.OpenBaseKey(hive, view).OpenSubKey(keyPathRoot, true))
			{
				// Deletes only when the child key exists. A view where the key is absent, or was
				// already removed through another view, is left as it is.
				if (rk.OpenSubKey(keyPathDelete) != null)
				{
					rk.DeleteSubKeyTree(keyPathDelete);
				}
			}
		}

		public static void DeleteBotGatewayAppDataFolders()
		{
			try
			{
				// ProfilesDirectory names the folder that holds the user profiles, and each
				// subfolder is treated as one profile. A missing registry key makes GetValue
				// return null so ToString throws, and a missing value yields an empty path that
				// DirectoryInfo rejects. Both cases end in the outer catch with nothing deleted.
				DirectoryInfo userProfileRoot = new DirectoryInfo(Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows NT\CurrentVersion\ProfileList", "ProfilesDirectory", "").ToString());
				DirectoryInfo[] userNTProfileFolders = userProfileRoot.GetDirectories();

				foreach (DirectoryInfo folder in userNTProfileFolders)
				{
					string[] possiblePaths = new string[] 
						{
							@"\Ratchetsoft\RenneVo Bot Gateway",
							@"\RatchetSoft\RenneVo Bot Recorder",
							@"\RatchetSoft\RenneVo WatchDog",
							@"\AlvaDor\BotGateway.WPF",
							@"\AlvaDor\BotGateway.ScreenRecorder"
						};

					// Each suffix is joined to four base folders, two roaming and two local, so
					// the five suffixes give twenty candidate paths per profile.
					List<string> paths = new List<string>();
					foreach (string path in possiblePaths)
					{
						paths.Add(Path.Combine(folder.FullName, "Application Data" + path));
						paths.Add(Path.Combine(folder.FullName, @"AppData\Roaming" + path));
						paths.Add(Path.Combine(folder.FullName, @"Local Settings\Application Data" + path));
						paths.Add(Path.Combine(folder.FullName, @"AppData\Local" + path));
					}

					// This try sits inside the profile loop. A failure stops the remaining paths
					// of the current profile only, and the next profile is still processed.
					try
					{
						foreach (string path in paths)
						{
							if (Directory.Exists(path))
							{
								Directory.Delete(path, true);
							}
						}
					}
					catch (Exception)
					{
					}

				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Walks every profile folder the same way as DeleteBotGatewayAppDataFolders, but with a
		/// single suffix, so there are four candidate paths per profile.
		/// </summary>
		public static void DeleteAttendedBotAppDataFolders()
		{
			try
			{
				DirectoryInfo userProfileRoot = new DirectoryInfo(Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows NT\CurrentVersion\ProfileList", "ProfilesDirectory", "").ToString());
				DirectoryInfo[] userNTProfileFolders = userProfileRoot.GetDirectories();

				foreach (DirectoryInfo folder in userNTProfileFolders)
				{
					string[] possiblePaths = new string[]
						{
							@"\AlvaDor\AttendedBot"
						};

					List<string> paths = new List<string>();
					foreach (string path in possiblePaths)
					{
						paths.Add(Path.Combine(folder.FullName, "Application Data" + path));
						paths.Add(Path.Combine(folder.FullName, @"AppData\Roaming" + path));
						paths.Add(Path.Combine(folder.FullName, @"Local Settings\Application Data" + path));
						paths.Add(Path.Combine(folder.FullName, @"AppData\Local" + path));
					}

					try
					{
						foreach (string path in paths)
						{
							if (Directory.Exists(path))
							{
								Directory.Delete(path, true);
							}
						}
					}
					catch (Exception)
					{
					}

				}
			}
			catch (Exception)
			{
			}
		}

		public static Image ActionCloseButtonNormal
		{
			get { return Properties.Resources.CloseButtonNormal; }
		}

		public static Image ActionCloseButtonHot
		{
			get { return Properties.Resources.CloseButtonHot; }
		}

         public static bool IsBlank(string s)
         {
            return string.IsNullOrEmpty(s);
         }

	    /// <summary>
	    /// Matches processes by image name without the .exe extension across the local machine, so
	    /// an instance running in any session counts.
	    /// </summary>
	    public static bool IsCommanderRunning()
	    {
	        return Process.GetProcessesByName("RenneVo.Commander").Length > 0;
	    }

		/// <summary>
		/// Returns the smallest rectangle that encloses all of rects: the edges start at the first
		/// rectangle and only move outward. For (0,0,10,10) and (5,5,10,10) the right and bottom
		/// edges grow to 15, giving (0,0,15,15). An empty array gives Rectangle.Empty, and a null
		/// array throws.
		/// </summary>
		public static Rectangle GetBoundingRectangle(Rectangle[] rects)
		{
			if (rects.Length == 0)
				return Rectangle.Empty;

			int top =		rects[0].Top;
			int bottom =	rects[0].Bottom;
			int right =		rects[0].Right;
			int left =		rects[0].Left;

			foreach (Rectangle rect in rects)
			{
				if (rect.Top -		top <		0) top =		rect.Top;
				if (rect.Bottom -	bottom >	0) bottom =		rect.Bottom;
				if (rect.Right -	right >		0) right =		rect.Right;
				if (rect.Left -		left <		0) left =		rect.Left;
			}

			return new Rectangle(left, top, right - left, bottom - top);
		}

		// See http://msdn.microsoft.com/en-us/library/system.security.principal.windowsbuiltinrole.aspx
		public static bool IsUserAdmin()
		{
			// Under User Account Control a non-elevated token does not report the Administrators
			// role. An administrator running without elevation therefore gets false.
			WindowsIdentity user = WindowsIdentity.GetCurrent();
			return user != null && new WindowsPrincipal(user).IsInRole(WindowsBuiltInRole.Administrator);
		}

		public static string TruncateFileName(string fileName)
		{
			if (string.IsNullOrEmpty(fileName))
				return fileName;

			// Keeps the first segment and the last two: C:\a\b\c\file.txt becomes
			// C:\...\c\file.txt. A name with fewer than four segments, such as C:\a\f.txt, is
			// returned unchanged. Only backslashes split segments.
			string[] parts = fileName.Split('\\');
			if (parts.Length < 4)
				return fileName;

			return parts[0] + @"\...\" + parts[parts.Length - 2] + @"\" + parts[parts.Length - 1];
		}

		public static string GetBaseURLName(string url)
		{
			if (string.IsNullOrEmpty(url))
				return url;

			System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(url, @"://(.*(/|\\))*(.*)");
			if (m.Success)
				return m.Groups[3].Value;
			else
				return url;
		}

		/// <summary>
		/// Any exception counts as missing, including a WebException for an error status or a
		/// timeout. The response is closed at once, because only the outcome of the request
		/// matters.
		/// </summary>
		public static bool UrlFileExists(string url)
		{
			try
			{
				((HttpWebRequest)WebRequest.Create(url)).GetResponse().Close();
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		public static bool BoolStringValidator(string s, bool defaultValue)
		{
			// s must not be null. Matching ignores case and surrounding spaces, and any other
			// text, including an empty string, gives defaultValue.
			s = s.Trim();

			if (string.Compare(s, "True", StringComparison.OrdinalIgnoreCase) == 0)
				return true;
			if (string.Compare(s, "Yes", StringComparison.OrdinalIgnoreCase) == 0)
				return true;
			if (string.Compare(s, "False", StringComparison.OrdinalIgnoreCase) == 0)
				return false;
			if (string.Compare(s, "No", StringComparison.OrdinalIgnoreCase) == 0)
				return false;

			return defaultValue;
		}

		/// <summary>
		/// Resolves the top-level handle in three steps. It returns the window itself if it is
		/// flagged as the main module, then a cached MainModuleHandle if one is set, and otherwise
		/// the handle of the last ancestor reached through Parent.
		/// </summary>
		public static IntPtr GetMainModuleHandle(Win32Window win)
		{
			if (win.IsMainModule)
				return win.HWnd;

			if (win.MainModuleHandle != IntPtr.Zero)
				return win.MainModuleHandle;

			while (win.Parent != null)
				win = win.Parent;

			return win.HWnd;
		}

		public static bool IsPointOverWindow(IntPtr trackingWindow, int x, int y, bool compareMainModulesOnly)
		{
			// A zero tracking handle means no window restriction, so every point counts as over
			// it.
			if (trackingWindow == IntPtr.Zero)
				return true;

			Win32Window windowTest = new Win32Window(WindowFromPoint(new POINT { X = x, Y = y }));
			Win32Window windowOrg = new Win32Window(trackingWindow);

			if (compareMainModulesOnly)
			{
				// First test for main modules equality without doing heavy lifting
				if (GetMainModuleHandle(windowOrg).ToInt32() == GetMainModuleHandle(windowTest).ToInt32())
					return true;

				// Main modules may not be match if mouse is over a Window that is a child of the original window being tracked,
				// so traverse the accessible parents of the window under the mouse.
				try
				{
					IAccessibleObject acc = GenericAccessibleObjectFactory.Default.AccessibleObjectFromWindow(windowTest.HWnd);
					if (acc == null)
						return false;

					// Limits the parent walk to 100 steps, so a parent chain that loops or never
					// ends cannot hang the caller. Reaching the limit returns false.
					int safeBreak = 100;
					do
					{
						safeBreak--;

						if (acc.Window.ToInt32() == windowOrg.HWnd.ToInt32())
							return true;

						acc = acc.NavigateParent();
					}
					while (acc != null && safeBreak > 0);

					return false;
					// This may crash if AccessibleObjectFromWindow() fails
				}
				catch (Exception)
				{
					return false;
				}
			}
			else
			{
				// objects handles should match EXACTLY
				if (windowTest.HWnd.ToInt32() == windowOrg.HWnd.ToInt32())
					return true;

				return false;
			}
		}

		public static IntPtr WindowFromPoint(Point point)
		{
			return WindowFromPoint(new POINT { X = point.X, Y = point.Y });
		}

		public static bool CompareURI(string uri1, string uri2)
		{
			return CompareURI(uri1, uri2, false);
		}

		public static bool CompareURI(string uri1, string uri2, bool wildcards)
		{
			try
			{
				if (wildcards && uri2.Contains("*"))
				{
					uri1 = uri1.Replace(@"\", "/");
					uri2 = uri2.Replace(@"\", "/");
					uri2 = System.Text.RegularExpressions.Regex.Escape(uri2);
					uri2 = uri2.Replace(@"\*", ".*"); // Every other character stays literal; the "*" wildcard matches any run of characters

					// The ^ and $ anchors require the whole of uri1 to match, and (?i) ignores
					// case as the plain comparison does.
					string pattern = "(?i)^" + uri2 + "$";
					return System.Text.RegularExpressions.Regex.Match(uri1, pattern).Success;
				}

				return string.Compare(
					uri1.Replace(@"\", "/"),
					uri2.Replace(@"\", "/"),
					true) == 0;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Sequential layout makes the struct marshal as the two-int point that WindowFromPoint
		/// takes by value.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		private struct POINT
		{
			public int X;
			public int Y;
		}

		[DllImport("user32.dll")]
		private static extern IntPtr WindowFromPoint(POINT point);

        /// <summary>
        /// Writes the XML back out with one tab per nesting level. Invalid XML makes LoadXml throw
        /// XmlException, which is not caught here.
        /// </summary>
        public static string XMLPrettyPrint(string originalXML)
        {
            using (System.IO.StringWriter sw = new System.IO.StringWriter())
            {
                XmlDocument xd = new XmlDocument();
                xd.LoadXml(originalXML);

                XmlNodeReader nr = new XmlNodeReader(xd);

                XmlTextWriter xtw = new XmlTextWriter(sw);
                xtw.Formatting = Formatting.Indented;
                xtw.Indentation = 1;
                xtw.IndentChar = '\t';
                xtw.WriteNode(nr, true);
                return sw.ToString();
            }
        }

        public static bool IsControlKeyPressed
        {
            // Control.ModifierKeys reads the keyboard state at the moment of the call, so these
            // three properties need no key events. The flag test means other modifiers held down
            // at the same time do not affect the result.
            get { return ((Control.ModifierKeys & Keys.Control) != 0); }
        }

        public static bool IsAltKeyPressed
        {
            get { return ((Control.ModifierKeys & Keys.Alt) != 0); }
        }

        public static bool IsShiftKeyPressed
        {
            get { return ((Control.ModifierKeys & Keys.Shift) != 0); }
        }

		/// <summary>
		/// Appends every item followed by the delimiter, then cuts off the final delimiter:
		/// {"a","b"} with "," builds "a,b," and returns "a,b". An empty array returns an empty
		/// string.
		/// </summary>
		public static string ArrayToDelimitedString(string[] array, string delimiter)
		{
			string resultString = "";

			foreach (string item in array)
				resultString += item + delimiter;

			if (resultString != string.Empty)
				resultString = resultString.Substring(0, resultString.Length - delimiter.Length);
			
			return resultString;
		}

		public static string[] DelimitedStringToArray(string s, string delimiter)
		{
			if (string.IsNullOrEmpty(s))
			{
				return new string[0];
			}
			// Empty entries are removed before trimming, so an entry of only spaces survives as an
			// empty string. For example, "a, ,b" split on "," gives "a", "" and "b".
			string[] list = s.Split(new string[] { delimiter }, StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < list.Length; i++)
			{
				list[i] = list[i].Trim();
			}
			return list;
		}

		public static bool IsPointInRectangle(System.Drawing.Point p, System.Drawing.Rectangle r)
		{
			return p.X >= r.X && p.X < (r.X + r.Width) &&
				p.Y >= r.Y && p.Y <= (r.Y + r.Height);
		}

		public static string GetCommandLineFileName()
		{
			string cmdline = Environment.CommandLine;

			int startOfFile = cmdline.IndexOf(".exe", StringComparison.CurrentCultureIgnoreCase);
			// The +5 skips ".exe" and the character after it, which is normally the closing quote
			// of the executable path. Whatever remains is treated as one file path; an unquoted path
			// with no argument leaves nothing. When ".exe" is absent, IndexOf returns -1 and the
			// substring starts at index 4.
			cmdline = cmdline.Substring(Math.Min(startOfFile + 5, cmdline.Length));
			cmdline = cmdline.Trim();

			// Returns null unless the text after the executable names an existing file.
			if (cmdline == "")
				return null;
			else if (File.Exists(cmdline))
				return cmdline;
			else
				return null;
		}

         /// <summary>
         /// Redraws the image into a new Bitmap and encodes that copy in format. The source image
         /// is only read, and the returned bytes hold the complete encoded file.
         /// </summary>
         public static byte[] ImageToByteArray(Image imageToConvert, System.Drawing.Imaging.ImageFormat format)
         {
            byte[] ba;
            using ( MemoryStream memoryStream = new MemoryStream() )
            {
               Bitmap bmp = new Bitmap(imageToConvert);
               bmp.Save(memoryStream,format);
               ba = memoryStream.ToArray();
            }
            return ba;
         }

         public static Image ImageFromByteArray(byte[] bytes)
         {
            Image image = null;
            // A null array returns null.
            if (bytes != null)
            {
               MemoryStream ms = new MemoryStream(bytes, 0, bytes.Length);
               ms.Write(bytes, 0, bytes.Length);
               Image img = Image.FromStream(ms, true);
               // GDI+ needs the stream behind an image loaded from a stream to stay open for the
               // image's lifetime. The image is therefore cloned, and the stream-backed original
               // and the stream are then released.
               image = (Image)img.Clone();
               img.Dispose();
               ms.Close();
            }
            return image;
         }

		public static Bitmap OverlayImage(Bitmap baseBitmap, Bitmap overlayBitmap)
		{
			return OverlayImage(baseBitmap, overlayBitmap, 0, 0);
		}

		public static Bitmap OverlayImage(Bitmap baseBitmap, Bitmap overlayBitmap, int offsetX, int offsetY)
		{
			// The new Bitmap copies baseBitmap at its own size, so the base stays unchanged. The
			// overlay is drawn at its own size with its top-left corner at the offset, and any
			// part past the edge is clipped.
			Bitmap bitmap = new Bitmap(baseBitmap, baseBitmap.Width, baseBitmap.Height);
			Graphics graphics = Graphics.FromImage(bitmap);

			graphics.DrawImage(overlayBitmap, offsetX, offsetY);
			graphics.Dispose();

			return bitmap;
		}

         public static byte[] ConvertStringToByteArray(string toConvert)
         {
            // UnicodeEncoding is UTF-16 little-endian and GetBytes adds no byte order mark, so
            // each character here takes two bytes: "AB" gives 41 00 42 00.
            return (new System.Text.UnicodeEncoding()).GetBytes(toConvert);
         }

         public static Bitmap ResizeBitmap(Bitmap b, int nWidth, int nHeight)
         {
            // Stretches b to exactly nWidth by nHeight, so the aspect ratio changes when the
            // proportions differ.
            Bitmap result = new Bitmap(nWidth, nHeight);
            using (Graphics g = Graphics.FromImage((Image)result))
               g.DrawImage((Image)b, 0, 0, nWidth, nHeight);
            return result;
         }

         public static Icon ImageToIcon(Image image)
         {
            // The cast requires image to be a Bitmap; anything else throws InvalidCastException.
            return Icon.FromHandle(((Bitmap)image).GetHicon());
         }

         public static Image IconToImage(Icon icon)
         {
            return Image.FromHbitmap(icon.ToBitmap().GetHbitmap());
         }

         public delegate bool WaitUntilTrueCondition();

         /// <summary>
         /// Waits up to <code>maxWaitMS</code> for <code>WaitUntilTrueCondition</code>.
         /// Uses a default "sleep" time of 100ms between tests.
         /// </summary>
         /// <param name="condition">The test used to exit the wait before <code>maxWaitMS</code>.</param>
         /// <param name="maxWaitMS">The elapsed time after which to return false.</param>
         /// <returns>True if the <code>WaitUntilTrueCondition</code> returns true within
         /// <code>maxWaitMS</code> ms, false if it is not true.</returns>
         public static bool WaitUntilTrue(WaitUntilTrueCondition condition, int maxWaitMS)
         {
            return WaitUntilTrue(condition, maxWaitMS, 100);
         }

         /// <summary>
         /// Waits up to <code>maxWaitMS</code> for <code>WaitUntilTrueCondition</code>.
         /// </summary>
         /// <param name="condition">The test used to exit the wait before <code>maxWaitMS</code>.</param>
         /// <param name="maxWaitMS">The elapsed time after which to return false.</param>
         /// <param name="sleepIntervalMS">The amount of time to sleep between test executions.</param>
         /// <returns>True if the <code>WaitUntilTrueCondition</code> returns true within
         /// <code>maxWaitMS</code> ms, false if it is not true.</returns>
         public static bool WaitUntilTrue(WaitUntilTrueCondition condition, int maxWaitMS, int sleepIntervalMS)
         {
             try
             {
                 Stopwatch s = new Stopwatch();
                 s.Start();

                 do
                 {
                     // DoEvents pumps pending window messages, so the UI keeps responding while
                     // this thread waits. The condition is tested before each sleep, so it runs at
                     // least once even when maxWaitMS is zero. With 1000 and 100 it is tested
                     // about ten times.
                     Application.DoEvents();
                     // test before we wait in sloppy interval
                     if (condition())
                         return true;

                     Thread.Sleep(sleepIntervalMS);

                 } while ( s.Elapsed.TotalMilliseconds < maxWaitMS);

                 // If we get here, the full max wait has expired.
                 return false;

             }
             catch
             {
                 // An exception from the condition or from DoEvents ends the wait as false instead
                 // of propagating.
                 return false;
             }
         }

        /// <summary>
        /// A form that implements this keeps its visibility when ChangeAllFormsVisibility hides or shows the others.
        /// </summary>
        public interface IBypassChangeVisibility
        {
        }

        /// <summary>
        /// Scans the windows of the thread that owns exceptForm and changes only Forms whose
        /// visibility is the opposite of visible. It skips exceptForm and any form marked
        /// IBypassChangeVisibility. Only the forms actually changed are recorded, so Restore leaves
        /// alone any form that was already hidden.
        /// </summary>
        public static VisibilityRestorer ChangeAllFormsVisibility(Form exceptForm, bool visible)
        {
            List<Form> restorerList = new List<Form>();
            Win32Window exceptWindow = new Win32Window(exceptForm == null ? IntPtr.Zero : exceptForm.Handle);
            Win32WindowScan scan = new Win32WindowScan();
            foreach (Win32Window win in scan.ScanForThreadWindows(exceptWindow.ThreadId))
            {
                // FromHandle returns null for a window with no associated control, and null fails
                // the Form test.
                Control control = Control.FromHandle(win.HWnd);
                // Account for "System." class names hosting forms that are not actual windows.
                if ((control is Form) && (control.Visible == !visible) && (control != exceptForm) &&
                    (!(control is IBypassChangeVisibility)))
                {
                    control.Visible = visible;
                    restorerList.Add(control as Form);
                }
            }

            return new VisibilityRestorer(restorerList.ToArray());
        }

        /// <summary>
        /// Emphasizes a given image.
        /// </summary>
        public static Image EmphasizeImage(Image img)
        {
            // Copies img through a color matrix that adds half of each pixel's blue to its red and
            // leaves green, blue and alpha unchanged. A pixel (0.2, 0.4, 0.6) in 0..1 units
            // becomes (0.5, 0.4, 0.6), and values above 1 are clamped.
            Bitmap bmpGray = new Bitmap(img.Width, img.Height);
            ImageAttributes ia = new ImageAttributes();
            ColorMatrix cm = new ColorMatrix(
                  new float[][]{new float[]{1, 0, 0, 0, 0},
                  new float[]{0, 1, 0, 0, 0},
                  new float[]{0.5f, 0, 1, 0, 0},
                  new float[]{0, 0, 0, 1, 0},
                  new float[]{0, 0, 0, 0, 1}});
            ia.SetColorMatrix(cm);
            Graphics g = Graphics.FromImage(bmpGray);
            Rectangle rect = new Rectangle(0, 0, img.Width, img.Height);
            g.DrawImage(img, rect, 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, ia);
            return bmpGray;
        }

        /// <summary>
        /// Saturates a given image by a given percentage.
        /// </summary>
        /// <param name="img">The image to saturate.</param>
        /// <param name="saturation">The percentage to saturate the image to.</param>
        /// <returns>The saturated image.</returns>
       public static Image SaturateImage(Image img, float saturation)
       {
            Bitmap saturatedImg = new Bitmap(img.Width, img.Height);
            Graphics g = Graphics.FromImage(saturatedImg);

            // Blends each pixel with its luminance, using weights 0.3086, 0.6094 and 0.0820 for
            // red, green and blue. Saturation 0 turns every pixel gray (each channel = 0.3086R +
            // 0.6094G + 0.0820B), 1 leaves the pixel unchanged, and values above 1 push colors
            // away from gray.
            float opposite = 1 - saturation;
            float r = 0.3086f * opposite;
            float gr = 0.6094f * opposite;
            float b = 0.0820f * opposite;

            ColorMatrix saturationMatrix = new ColorMatrix(new float[][]
            {
                new float[] {r + saturation, r, r, 0.0f, 0.0f},
                new float[] {gr, gr + saturation, gr, 0.0f, 0.0f},
                new float[] {b, b, b + saturation, 0.0f, 0.0f},
                new float[] {0.0f, 0.0f, 0.0f, 1.0f, 0.0f},
                new float[] {0.0f, 0.0f, 0.0f, 0.0f, 1.0f}
            });
            ImageAttributes attributes = new ImageAttributes();
            attributes.SetColorMatrix(saturationMatrix);

            g.DrawImage(img, new Rectangle(0, 0, saturatedImg.Width, saturatedImg.Height), 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, attributes);
            g.Dispose();
            attributes.Dispose();

            return saturatedImg;
      }

        /// <summary>
        /// Copies img onto a new bitmap and draws both diagonals in color c, inset by offset pixels
        /// from the corners, to form an X mark. img is not modified.
        /// </summary>
        public static Image CrossImage(Image img, Color c, int offset, float width)
        {
            Bitmap bitmap = new Bitmap(img.Width, img.Height);
            Graphics graphics = Graphics.FromImage((Image)bitmap);
            ImageAttributes imageAttr = new ImageAttributes();
            Pen pen = new Pen(c, width);

            graphics.DrawImage(img, new Rectangle(0, 0, bitmap.Width, bitmap.Height), 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, imageAttr);
            graphics.DrawLine(pen, offset, offset, img.Width - offset, img.Height - offset);   
            graphics.DrawLine(pen, img.Width - offset, offset, offset, img.Height - offset);
            return bitmap;
        }

        public static Image PauseImage(Image img, Color backColor, Color foreColor, int offset)
        {
            // The image is first scaled to 16 by 16, so barSize is always 2 and the layout is
            // fixed in pixels. With offset 2, the background square is (2, 2, 13, 13) and the two
            // bars are 2 by 6 at (3, 4) and (7, 4).
            img = ResizeBitmap((Bitmap)img, 16, 16);
            int barSize = img.Width / 8;
            
            Bitmap bitmap = new Bitmap(img.Width, img.Height);
            Graphics graphics = Graphics.FromImage((Image)bitmap);
            ImageAttributes imageAttr = new ImageAttributes();

            graphics.DrawImage(img, new Rectangle(0, 0, bitmap.Width, bitmap.Height), 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, imageAttr);
            Rectangle rect = new Rectangle(offset, offset, (img.Width - (offset * 2) + 1), (img.Height - (offset*2) + 1));
            graphics.FillRectangle(new SolidBrush(backColor), rect);
            graphics.FillRectangle(new SolidBrush(foreColor), new Rectangle(rect.X + barSize - 1, rect.Y + barSize, barSize, barSize * 3));
            graphics.FillRectangle(new SolidBrush(foreColor), new Rectangle(rect.X + (barSize * 3) - 1, rect.Y + barSize, barSize, barSize * 3));

            graphics.Dispose();
            imageAttr.Dispose();

            return bitmap;
        }

        [DllImport("kernel32.dll")]
        static extern bool ProcessIdToSessionId(
            uint dwProcessId,
            out uint pSessionId);

        /// <summary>
        /// Returns the current session ID.
        /// </summary>
        /// <returns>The session ID.</returns>
        public static int GetSessionID()
        {
            return GetSessionID(Process.GetCurrentProcess());
        }

        /// <summary>
        /// Returns -1 when ProcessIdToSessionId fails.
        /// </summary>
        public static int GetSessionID(Process process)
        {
            uint rVal;

            if (ProcessIdToSessionId((uint)process.Id, out rVal))
                return (int)rVal;

            return -1;
        }

        public static bool WaitForLoad(Process proc, string titlePattern, int maxWaitMS)
        {
            Stopwatch watch = new Stopwatch();
            watch.Start();

            bool loadSuccessful = false;

            do
            {
                // Process caches MainWindowTitle, so Refresh is needed before each read. The regex
                // is not anchored, so matching any part of the title is enough. The title is
                // tested at least once even when maxWaitMS is zero, and then every 250 ms.
                proc.Refresh();
                if (System.Text.RegularExpressions.Regex.IsMatch(proc.MainWindowTitle, titlePattern))
                {
                    loadSuccessful = true;
                    break;
                }
                Thread.Sleep(250);
                Application.DoEvents();

            } while (watch.ElapsedMilliseconds < maxWaitMS);

            watch.Stop();

            return loadSuccessful;
        }

        public static void SaveStringToFile(string version, string fileName)
        {
            // Create truncates an existing file, so no old bytes are left after the string.
            // Non-ASCII characters become "?".
            FileStream fs = File.Create(fileName);
            byte[] b = new System.Text.ASCIIEncoding().GetBytes(version);

            fs.Write(b, 0, b.Length);
            fs.Close();
        }

        /// <summary>
        /// Creates one instance of each public, non-abstract type in the executing assembly that
        /// derives from baseType, directly or indirectly; baseType itself is excluded. Each type
        /// needs a public parameterless constructor, otherwise Activator throws and no list is
        /// returned.
        /// </summary>
        public static object[] GetSubClassInstancesFromAsm(Type baseType)
        {
            List<object> returnList = new List<object>();
            foreach (Type t in Assembly.GetExecutingAssembly().GetExportedTypes())
            {
                if (t.IsSubclassOf(baseType) && !t.IsAbstract)
                    returnList.Add(Activator.CreateInstance(t));
            }

            return returnList.ToArray();
        }

        public static bool IsFilePatternMatch(string fileName, string pattern, bool isRegex)
        {
            bool isMatch = false;
            if (isRegex)
            {
                try
                {
                    // Unlike the wildcard branch below, the regex pattern is not anchored, so a
                    // match anywhere in fileName counts.
                    isMatch = System.Text.RegularExpressions.Regex.IsMatch(fileName, pattern);
                }
                catch (Exception)
                {
                    SlideUpMessageBox.ShowMessageRight("Invalid file pattern: " + pattern);
                    isMatch = false;
                }
            }

            else
            {
                //We need to remove the '/' and the '\\', then escape the '.' in the file name.
                //All leftover '*' should match any characters at any length, so the resulting pattern should match back-slash, forward slash and numbers
                //All leftover '?' will match only one character.
                //No further escaping is neccisary.
                string filePattern = pattern;
                // The backslashes are stripped before the dots are escaped, so a "." matches only
                // a dot. For example, "*.txt" becomes ".{0,}\.txt".
                filePattern = filePattern.Replace(@"\", "");
                filePattern = filePattern.Replace("/", "");
                filePattern = filePattern.Replace(".", @"\.");
                filePattern = filePattern.Replace("*", ".{0,}");
                filePattern = filePattern.Replace("?", ".");

                try
                {
                    // The pattern is anchored, so it must match the whole of fileName.
                    isMatch = System.Text.RegularExpressions.Regex.IsMatch(fileName, "^" + filePattern + "$");
                }
                catch (Exception)
                {
                    SlideUpMessageBox.ShowMessageRight("Invalid file pattern: " + pattern);
                    isMatch = false;
                }
            }

            return isMatch;
        }

        /// <summary>
        /// Applies the same filter as GetSubClassInstancesFromAsm but returns the Type objects
        /// without creating instances.
        /// </summary>
        public static object[] GetSubClassTypesFromAsm(Type baseType)
        {
            List<Type> returnList = new List<Type>();
            foreach (Type t in Assembly.GetExecutingAssembly().GetExportedTypes())
            {
                if (t.IsSubclassOf(baseType) && !t.IsAbstract)
                    returnList.Add(t);
            }
            return returnList.ToArray();
        }

        /// <summary>
        /// Returns the fixed text "No File" when the file does not exist and "Bad File" when
        /// reading fails, in place of the contents. Callers must compare against these two strings
        /// to detect a failure.
        /// </summary>
        public static string GetStringFromFile(string fileName)
        {
            string retString;

            if(!File.Exists(fileName))
                return "No File";

            try
            {
                StreamReader sr = new StreamReader(fileName);
                retString = sr.ReadToEnd();
                sr.Close();
                sr.Dispose();
            }
            catch
            {
                return "Bad File";
            }

            return retString;
        }

        /// <summary>
        /// Matches only Y, Yes, True and T exactly after trimming. The comparison is
        /// case-sensitive, so "yes" returns false, and a null argument throws at Trim.
        /// </summary>
        public static bool IsTrueString(string boolString)
        {
            string[] trueStrings = new string[]{"Y", "Yes", "True", "T"};

            foreach(string trueString in trueStrings)
            {
                if(string.Compare(trueString, boolString.Trim()) == 0)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Mirrors IsTrueString. Text that matches neither list makes both methods return false.
        /// </summary>
        public static bool IsFalseString(string boolString)
        {
            string[] falseStrings = new string[] {"N", "No", "False", "F"};

            foreach (string falseString in falseStrings)
            {
                if (string.Compare(falseString, boolString.Trim()) == 0)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Looks for the reference in three places, in order: a file beside the executing assembly,
        /// an already loaded assembly with the same name (after removing a trailing ".dll",
        /// ignoring case), and a load by name. If all three fail, relativeReference is returned
        /// unchanged.
        /// </summary>
        public static string AssemblyFullReference(string relativeReference)
        {
            string filePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), relativeReference);

            if (File.Exists(filePath))
            {
                return filePath;
            }

            // Only load it from assembly name.
            string assemblyName;
            if (string.Compare(relativeReference.Substring(relativeReference.Length - 4), ".dll", true) == 0)
            {
                assemblyName = relativeReference.Substring(0, relativeReference.Length - 4);
            }
            else
            {
                assemblyName = relativeReference;
            }

            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (string.Compare(assembly.GetName().Name, assemblyName, true) == 0)
                {
                    return assembly.Location;
                }
            }

            try
            {
                return Assembly.Load(assemblyName).Location;
            }
            catch
            {
                // we just return the relativeReference and give up...
            }

            return relativeReference;

        }

        public static string DownloadToString(string url)
        {
            // Uses the WebClient from WebProbe, and errors such as a failed request propagate to
            // the caller.
            return WebProbe.GetWebClient().DownloadString(url);
        }

        public static void DownloadToFile(string url, string filePath)
        {
            string s = DownloadToString(url);
            // WriteAllText replaces any existing file and writes UTF-8 without a byte order mark.
            File.WriteAllText(filePath, s);
        }
    }
}
