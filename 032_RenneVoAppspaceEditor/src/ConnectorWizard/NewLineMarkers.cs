/*
 * Line-break choices 0 to 2: CrLf pairs both characters, Cr and Lf are single.
 */
namespace RenneVo.AppspaceEditor.ConnectorWizard
{
	public enum NewLineMarkers
	{
		CrLf,
		Cr,
		Lf
	};
}
