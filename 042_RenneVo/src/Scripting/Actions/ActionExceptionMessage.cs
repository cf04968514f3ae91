/*
 * Action exception that carries a caller-supplied message unchanged.
 */
namespace RenneVo.Scripting.Actions
{
    public class ActionExceptionMessage : ActionException
    {
        public ActionExceptionMessage(string message)
            : base(message)
        { }

    }
}
