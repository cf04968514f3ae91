/*
 * Declares ten command-state values, numbered from zero in declared order.
 */
namespace RenneVo.AppspaceEditor
{
	public enum CommandState
	{
		NoAppspace,
		Appspace,
		RegWinList, 
		RegWinWindow,
		RegWinMarker,
		RegWinSnippet,
		ConnectorList,
		ConnectorItem,
		XModelList,
		XModelItem
	}
}
