/*
 * Carries the name of one element and nothing else.
 */
namespace RenneVo.Core
{
	public class ElementInfo
	{
		public string Name { get; set; }
    }
}
