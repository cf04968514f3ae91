using System;

namespace DRAROLIO.Communication.Exceptions
{
    /// <summary>
    /// No handler answers the request's enum value.
    /// </summary>
    public class HanderNotFoundException : Exception
    {
        public HanderNotFoundException(string message) : base(message)
        {
        }
    }
}
