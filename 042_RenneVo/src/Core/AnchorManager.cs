
/*
 * Declares an internal class in the core namespace that has no members.
 */
namespace RenneVo.Core
{
	internal class AnchorManager
	{

	}
}
