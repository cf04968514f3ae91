/*
 * Forwards to Busy; the key returned by Show identifies which message Hide should close.
 */
namespace RenneVo.Core
{
	public static class WorkingMessage
	{

		public static int Show(string message, int delayMS)
		{
			return Busy.Show(message, delayMS);
		}

		public static void Hide(int msgKey, int delayMS)
		{
			Busy.Close(msgKey, delayMS);
		}

	}
}
