/*
 * Keeps a list of registered URLs that can be read, added to and removed from.
 */
namespace RenneVo.Extensibility
{
	public interface IRegisterProvider
	{

		string[] GetRegistered();
		void Register(string url);
		void Unregister(string url);
	}
}
