/*
 * Holds one process-wide IMagicButtonManagerProxy that callers set and read through Current.
 */
namespace RenneVo.Core
{
	public class MagicButtonManagerProxy
	{

		private static IMagicButtonManagerProxy _current;

		public static IMagicButtonManagerProxy Current
		{
			get
			{
				return _current;
			}
			set
			{
				_current = value;
			}
		}

	}
}
