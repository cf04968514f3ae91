using System;

namespace DRAROLIO.Communication.Authentication
{
    /// <summary>
    /// What a client presents on connect: its identifier and its ClientData, encrypted with the
    /// public key from its ticket.
    /// </summary>
    public class ClientSentTicket
    {
        public Guid PublicIdentifier { get; set; }
        public byte[] EncryptedClientData { get; set; }
    }
}
