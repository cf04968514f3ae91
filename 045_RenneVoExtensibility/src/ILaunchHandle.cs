/*
 * Handle to a launched process, exposing its Process, exit state and Close.
 */
using System.Diagnostics;

namespace RenneVo.Extensibility
{
	public interface ILaunchHandle
	{
		void Close();

		bool HasExited { get; }

		Process GetProcess();
	}

}
