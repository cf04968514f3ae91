/*
 * Host services that an asset provider receives in Init and Ready: the owner window for dialogs,
 * named properties, and configuration values stored by owner and element. Encrypted variants take
 * a password. It also gives configuration file names and tells which editor is running.
 */
using System.Windows.Forms;


namespace RenneVo.Extensibility
{
	public interface IAssetContext
	{
		IWin32Window GetOwnerWindow();
		string GetProperty(string propertyKey);

        string ConfigGetValue(string owner, string element, string defaultValue);
        void ConfigSetValue(string owner, string element, string value);
		string[] ConfigGetElements(string owner);
		void ConfigRemoveElement(string owner, string element);

        string ConfigGetValueEncrypted(string owner, string element, string defaultValue, string password);
        void ConfigSetValueEncrypted(string owner, string element, string value, string password);

        string ConfigGetFileName();
        string ConfigGetImportFileName();

        bool IsXmodelEditor { get; }
        bool IsAppspaceEditor { get; }
        bool IsActionEditor { get; }
        bool IsDev { get; }
	}
}
