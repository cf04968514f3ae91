namespace RenneVo.AppspaceEditor
{
	partial class AppspaceEditorForm
	{
		#region Windows Form Designer generated code
		#endregion
	}
}
