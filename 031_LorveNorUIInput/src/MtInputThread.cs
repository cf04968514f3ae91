using System;
using System.Runtime.InteropServices;

namespace LorveNor.UI.Input
{
	/// <summary>
	/// Attaches the calling thread to the input of the foreground window's thread, so that the
	/// keyboard state read in between is that window's.
	/// </summary>
	public class MtInputThread
	{
		[ThreadStatic]
		private static int s_AttachedThreadId;

		private MtInputThread()
		{
		}

		public static void AttachThreadInput()
		{
			int foreignThreadId = GetWindowThreadProcessId(GetForegroundWindow(), IntPtr.Zero);
			if ( (s_AttachedThreadId == 0) && (foreignThreadId != 0) )
			{
				int threadId = GetCurrentThreadId();
				if ( (foreignThreadId != threadId) && AttachThreadInput(threadId, foreignThreadId, true) )
					s_AttachedThreadId = foreignThreadId;
			}
		}

		public static void DetachThreadInput()
		{
			if (s_AttachedThreadId != 0)
			{
				AttachThreadInput(GetCurrentThreadId(), s_AttachedThreadId, false);
				s_AttachedThreadId = 0;
			}
		}

		[DllImport("user32.dll")]
		private static extern IntPtr GetForegroundWindow();

		[DllImport("user32.dll")]
		private static extern int GetWindowThreadProcessId(IntPtr hWnd, IntPtr processId);

		[DllImport("user32.dll")]
		private static extern bool AttachThreadInput(int idAttach, int idAttachTo, bool attach);

		[DllImport("kernel32.dll")]
		private static extern int GetCurrentThreadId();
	}
}
