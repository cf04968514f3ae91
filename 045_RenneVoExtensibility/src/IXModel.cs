/*
 * A model with an ID, description, URL and elements that can be serialized to XML text.
 */
namespace RenneVo.Extensibility
{
	public interface IXModel
	{

		string URL { get; set;}
		string Description { get; set;}
		string ID { get; set;}

		void AddElement(string id, string description, string initialConstantValue, bool hideFromWizard);

		string SerializeToXML();
	}
}
