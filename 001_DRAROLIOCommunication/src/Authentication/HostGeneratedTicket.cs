using System;

namespace DRAROLIO.Communication.Authentication
{
    /// <summary>
    /// What the host hands to a client: its identifiers and the public key, never the private one.
    /// </summary>
    public class HostGeneratedTicket
    {
        public Guid PublicIdentifier { get; set; }
        public Guid ClientSecret { get; set; }
        public byte[] PublicKey { get; set; }
    }
}
