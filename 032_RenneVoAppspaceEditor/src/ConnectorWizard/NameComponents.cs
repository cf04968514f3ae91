/*
 * Values run 0 to 3; FirstAndMiddle is its own value, not combined flags.
 */
namespace RenneVo.AppspaceEditor.ConnectorWizard
{
	public enum NameComponents
	{
		First,
		Middle,
		Last,
		FirstAndMiddle
	};
}
