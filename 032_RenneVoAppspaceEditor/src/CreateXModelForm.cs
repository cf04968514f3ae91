using RenneVo.Core;

namespace RenneVo.AppspaceEditor
{
	/// <summary>
	/// RegWin / Create XModel: a new XModel asset (named through the asset provider's prompt) with one element
	/// for each snippet of the RegWin, saved at once.
	/// </summary>
	public static class CreateXModelForm
	{
		public static void Create(RegWin regWin, IConnectorManager connectorManager)
		{
			XModelAsset asset = AssetManager.Current.PromptForNewXModelAsset();
			if (asset == null)
				return;
			foreach (Snippet snippet in regWin.Snippets)
				asset.XModel.AddElement(snippet.ID, snippet.Description, null, false);
			asset.Save();
		}
	}
}
