/*
 * Describes an image anchor; AppspaceDTO fills ID and Role, sets Image to null and leaves
 * DisplayName unset.
 */
using RenneVo.Core;

namespace RenneVo.BlockEditor.Interop
{
	public class ImageAnchorDTO
	{
        public string DisplayName { get; set; }
		public string ID { get; set; }
		public string Role { get; set; }
		public string Image { get; set; }
		public ImageAnchorDTO() { }
	}
}
