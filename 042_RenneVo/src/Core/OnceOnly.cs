/*
 * Records one-time actions as configuration flags: a key counts as done once any value is stored
 * under it.
 */
namespace RenneVo.Core
{
	public class OnceOnly
	{
		const string OWNER = "http://rennevo.com/commander/onceonly";

		public static bool IsDoneAlready(string key)
		{
			return (CommanderOptions.Current.ConfigGetValue (OWNER, key, null) != null);
		}

		public static void Do(string key)
		{
			CommanderOptions.Current.ConfigSetValue(OWNER, key, "Done");
		}
	}
}
