using RenneVo.Core.Bricks;

namespace RenneVo.Core
{
	internal class AnchorManager
	{

	}
}
