/*
 * File operations on assets: select, create, open and save them, and list samples.
 */
namespace RenneVo.Extensibility
{
	public interface IFileProvider
	{

		string Select(string caption);

		IAsset New();

		bool Save(IAsset asset, string id);

		bool SaveAs(IAsset asset, string id);

		IAsset Open(string url);

		IAsset[] GetSamples();
	}
}
