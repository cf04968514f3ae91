/*
 * Action exception raised with a fixed message when the user aborts.
 */
namespace RenneVo.Scripting.Actions
{
    public class ActionExceptionUserCancelled : ActionException
    {
        internal ActionExceptionUserCancelled()
			:base("Action aborted by user")
        {}
    }
}
