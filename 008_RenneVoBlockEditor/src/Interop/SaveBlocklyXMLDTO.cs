/*
 * Holds one XML document as a string, passed for saving.
 */
namespace RenneVo.BlockEditor.Interop
{
	public class SaveBlocklyXMLDTO
	{
		public string Xml { get; set; }
		public SaveBlocklyXMLDTO() { }
	}
}
