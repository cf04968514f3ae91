/*
 * Count, copy and enumeration contract for a typed collection of DictionaryItem values.
 */
namespace RenneVo.AppspaceEditor.ConnectorWizard
{
	public interface IDictionaryItemCollection
	{
		int Count { get; }
		bool IsSynchronized { get; }
		object SyncRoot { get; }
		void CopyTo(DictionaryItem[] array, int arrayIndex);
		IDictionaryItemEnumerator GetEnumerator();
	}
}
