using System;

namespace DRAROLIO.Communication.Authentication
{
    /// <summary>
    /// The secret a client proves it holds.
    /// </summary>
    public class ClientData
    {
        public Guid ClientSecret { get; set; }
    }
}
