/*
 * Enum that tells down events (value 0) from up events (value 1).
 */
using RenneVo.DMS;

namespace RenneVo.Core.HotEvents
{
    public enum UpDownEventType
	{
		Down,
		Up,
	};
}
