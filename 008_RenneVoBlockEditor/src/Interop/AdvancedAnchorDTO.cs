/*
 * Empty data holder for an advanced anchor; it carries no fields yet.
 */
using RenneVo.Core;

namespace RenneVo.BlockEditor.Interop
{
	public class AdvancedAnchorDTO
	{
		public AdvancedAnchorDTO() { }
	}
}
