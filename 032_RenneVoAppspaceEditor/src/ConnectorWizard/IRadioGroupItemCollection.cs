/*
 * Count, copy and enumeration contract for a typed collection of RadioGroupItem values.
 */
namespace RenneVo.AppspaceEditor.ConnectorWizard
{
	public interface IRadioGroupItemCollection
	{
		int Count { get; }
		bool IsSynchronized { get; }
		object SyncRoot { get; }
		void CopyTo(RadioGroupItem[] array, int arrayIndex);
		IRadioGroupItemEnumerator GetEnumerator();
	}
}
