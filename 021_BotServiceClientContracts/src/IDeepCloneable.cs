/*
 * Declares one Clone method that returns a T, for types that produce copies of themselves.
 */
namespace BotService.Client.Contracts {
	public interface IDeepCloneable<T> {
		T Clone();
	}
}
