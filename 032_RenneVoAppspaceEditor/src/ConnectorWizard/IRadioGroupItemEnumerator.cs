/*
 * Typed enumerator over RadioGroupItem values; Current needs no cast from object.
 */
namespace RenneVo.AppspaceEditor.ConnectorWizard
{
	public interface IRadioGroupItemEnumerator
	{
		RadioGroupItem Current { get; }

		bool MoveNext();
		void Reset();
	}
}
