/*
 * Lists windows through EnumWindows and EnumThreadWindows and wraps each handle in Win32Window.
 * Wrappers are reused from a handle-keyed cache, so their cached process and class names carry
 * over between scans. Each public call counts toward a limit that clears the cache on the 200th
 * call. The callbacks append to one shared working collection. Each scan clears it first, then
 * walks it backwards to build a new filtered result.
 */
using System;
using System.Collections;
using RenneVo.Core;
using System.Runtime.InteropServices;

namespace RenneVo.Core
{
	public class Win32WindowScan
	{

        private delegate bool EnumWindowsProc(IntPtr window, int i);

		[DllImport("user32.dll", EntryPoint="EnumWindows")]
		private static extern bool EnumWindows(EnumWindowsProc callback, int i);

        [DllImport("user32.dll", EntryPoint = "EnumThreadWindows")]
        private static extern bool EnumThreadWindows(int threadId, EnumWindowsProc callback, int i);

        /// <summary>
        /// Bumped by every scan and FindWindow; when it reaches 200 the cache is emptied and the
        /// counter reset to 0.
        /// </summary>
        private int _cacheIterator = 0;

        /// <summary>
        /// Holds the current process's main window handle and, second, its process handle from
        /// Process.Handle.
        /// </summary>
        public static System.Collections.Generic.List<IntPtr> GetRxWindowHandles()
        {
            return new System.Collections.Generic.List<IntPtr> 
            { 
                System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle, 
                System.Diagnostics.Process.GetCurrentProcess().Handle 
            };
        }

		Hashtable _winCache = new Hashtable();
		Win32WindowCollection _wins = new Win32WindowCollection();

		public Win32WindowScan()
		{
		}

		/// <summary>
		/// i == 1 skips invisible windows, and both top-level scans pass 1. Cached wrappers are
		/// reused; new ones are added to the cache.
		/// </summary>
		private bool Callback(IntPtr handle, int i)
		{
			if( i == 1 && !Win32Window.IsWindowVisible(handle) )
				return true;

			if( _winCache.Contains( handle ) )
				_wins.Add( (Win32Window)_winCache[ handle ] );
			else
			{
				Win32Window w = new Win32Window(handle);
				_wins.Add( w );
				try	{ _winCache.Add( handle, w ); }
				catch(ArgumentException ) {}
			}
			
			return true;
		}

        /// <summary>
        /// Keeps windows of other processes that are their process's main window and have a
        /// non-empty title, in reverse enumeration order.
        /// </summary>
        public Win32WindowCollection ScanForTopLevelMainModuleWindows()
        {
            if (++_cacheIterator >= 200)
                ClearCache();

            _wins.Clear();

            EnumWindows(new EnumWindowsProc(Callback), 1);

            Win32WindowCollection wins = new Win32WindowCollection();

            for (int i = _wins.Count - 1; i >= 0; --i)
            {
                Win32Window w = _wins[i];

                if (w.ProcessId != System.Diagnostics.Process.GetCurrentProcess().Id && w.IsMainModule == true && w.TextLength != 0)
                {
                    wins.Add(w);
                }
            }

            return wins;
        }

        private void ClearCache()
        {
            _winCache.Clear();
            _cacheIterator = 0;
        }

		public Win32WindowCollection ScanForTopLevelVisibleWindows()
		{
			if( ++_cacheIterator >=  200 )
				ClearCache();

            _wins.Clear();

			EnumWindows(new EnumWindowsProc(Callback), 1);

            // Presized to the working collection's capacity; only this process's own windows are
            // dropped, and a window whose lookup throws is skipped.
            Win32WindowCollection wins = new Win32WindowCollection(_wins.Capacity);

			for (int i = _wins.Count - 1; i >= 0; --i)
			{
                try
                {
                    Win32Window w = _wins[i];

                    if (w.ProcessId == System.Diagnostics.Process.GetCurrentProcess().Id)
                    {
                        continue;
                    }

                    wins.Add(w);
                }
                catch (Exception)
                {
                }
			}

            return wins;
		}

		/// <summary>
		/// A failed lookup still returns and caches a zero-handle wrapper, unlike
		/// Win32Window.FindWindow, which returns null.
		/// </summary>
		public Win32Window FindWindow( string className, string windowName )
		{
			if( ++_cacheIterator >= 200 )
				ClearCache();
			
			IntPtr handle = Win32Window.FindWindowWin32( className, windowName );

			if( _winCache.Contains( handle ) )
			{
				return (Win32Window)_winCache[ handle ];
			}
			else
			{
				Win32Window w = new Win32Window(handle);
				try	{ _winCache.Add( handle, w ); }
				catch(ArgumentException ) {}
				return w;
			}
		}

		/// <summary>
		/// Reuses cached wrappers but never adds new ones to the cache.
		/// </summary>
		private bool EnumerateThreadProc(IntPtr handle, int i)
		{
			if( _winCache.Contains( handle ) )
				_wins.Add( (Win32Window)_winCache[ handle ] );
			else
				_wins.Add( new Win32Window(handle) );

			return true;
		}

        /// <summary>
        /// Keeps only the thread's windows that have a title, in reverse enumeration order.
        /// </summary>
        public Win32WindowCollection ScanForThreadWindows(int threadId)
        {
            if (++_cacheIterator >= 200)
                ClearCache();

            _wins.Clear();

            EnumThreadWindows(threadId, new EnumWindowsProc(EnumerateThreadProc), 0);

            Win32WindowCollection wins = new Win32WindowCollection();

            for (int i = _wins.Count - 1; i >= 0; --i)
            {
                Win32Window w = _wins[i];

                if (w.TextLength != 0)
                {
                    wins.Add(w);
                }
            }

            return wins;
        }
	
	}
}
