/*
 * Holds a block's display name, type, method name, category and hover tooltip text.
 */
using System;

namespace RenneVo.BlockEditor.Interop
{
	public class BlockDefinitionDTO
	{
		public string BlockDisplayName { get; set; }
		public string Type { get; set; }
		public string MethodName { get; set; }
		public string Category { get; set; }
		public string TooltipForHover { get; set; }
		public BlockDefinitionDTO() { }
	}
}
