/*
 * Describes one screen element: its ID, connector ID, display role and path.
 */
using RenneVo.Core;

namespace RenneVo.BlockEditor.Interop
{
	public class ElementDTO
	{
		public string ID { get; set; }
		public string ConnectorID { get; set; }
		public string Role { get; set; }
		public string Path { get; set; }
		public ElementDTO() { }
	}
}
