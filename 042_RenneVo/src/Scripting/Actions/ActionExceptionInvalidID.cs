/*
 * Exception for an ID value that is not valid for an item type, naming the RegWin involved.
 */
namespace RenneVo.Scripting.Actions
{
    public class ActionExceptionInvalidID : ActionException
    {
        internal ActionExceptionInvalidID(Core.RegWin rw, string itemType, string value)
			:base(string.Format("Invalid ID. \"{2}\" is not valid {1} in RegWin:{0}", rw.ID, itemType, value))
        {}
        
    }
}
