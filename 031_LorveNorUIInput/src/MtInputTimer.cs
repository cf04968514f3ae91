using System.Threading;

namespace LorveNor.UI.Input
{
	/// <summary>
	/// Timer handler.
	/// </summary>
	public delegate void MtInputTimerHandler();
}
