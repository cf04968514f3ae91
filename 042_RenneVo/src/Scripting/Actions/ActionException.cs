using System;

namespace RenneVo.Scripting.Actions
{
    /// <summary>
    /// Represents and action exception that is failable.  Used by robots to throw exceptions that have recovery options
    /// </summary>
    public class ActionException : Exception
    {
        /// <summary>
        /// Used by the service only to throw actions that match the service model contract
        /// </summary>
        internal ActionException(string message) : base(message) { }
    }
}
