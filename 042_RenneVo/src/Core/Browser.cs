using System.Windows.Forms;

namespace RenneVo.Core
{
    public class Browser
    {
        /// <summary>Returns default internet browser registered in OS system registry.</summary>
  		private static string GetDefaultBrowser()
        {
			string browser;
			Microsoft.Win32.RegistryKey key = null;

			try 
			{
				// Reads the command of the HTTP protocol handler. The key is opened read-only.
				key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey (@"HTTP\shell\open\command",false);
				//If there is no default browser we show a message and return nothing
				if(key == null)
				{
                    SlideUpMessageBox.ShowMessageRight("No default browser has been found in registry entry HKEY_CLASSES_ROOT\\HTPP\\shell\\open\\command - browser cannot be loaded.",MessageBoxButtons.OK,"Browser load error");
					return null;
				}
				//trim off quotes
				browser = key.GetValue(null).ToString().ToLower().Replace("\"", "");
				
				//on some systems there may be a trailing chevron - remove it!
				if (!browser.EndsWith("exe"))
				{
                    // Keeps the text up to and including the last ".exe", which drops any
                    // arguments after the path.
                    browser = browser.Substring(0, browser.LastIndexOf(".exe") + 4);
				}
			}
			finally 
			{
				// Runs on every path, including the early return when the key is missing.
				if(key!=null)
				{ 
					key.Close();
				}
			}

			return browser;
		}

        /// <summary>Opens new Process of default internet browser with given URL.</summary>
		public static void Open(string url)
		{
			string browserLocation = GetDefaultBrowser();
            // Null means the user has already been shown a message, so nothing else is reported.
            if(browserLocation==null)
            {
                return;
            }
         	System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo (browserLocation,url);
			startInfo.Verb = "open";
			System.Diagnostics.Process.Start(startInfo);
		}
    }
}
