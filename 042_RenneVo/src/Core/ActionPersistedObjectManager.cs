/*
 * Provides one process-wide Hashtable, reached through Current, in which any code may store
 * objects by key.
 */
using System.Collections;


namespace RenneVo.Core
{
	public class ActionPersistedObjectManager : Hashtable
	{
		public ActionPersistedObjectManager()
		{
			
		}

		public static ActionPersistedObjectManager Current = new ActionPersistedObjectManager();
	}

}
