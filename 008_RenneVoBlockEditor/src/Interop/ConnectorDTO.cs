/*
 * Carries a connector's ID, the only connector field AppspaceDTO copies.
 */
using RenneVo.Core;

namespace RenneVo.BlockEditor.Interop
{
	public class ConnectorDTO
	{
		public string ID { get; set; }
		public ConnectorDTO() { }
	}
}
