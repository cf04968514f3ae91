using System;

namespace DRAROLIO.Communication.Authentication
{
    /// <summary>
    /// Everything the host keeps for one client: the identifiers and both keys of its pair.
    /// </summary>
    public class AuthenticationValues
    {
        public Guid PublicIdentifier { get; set; }
        public Guid ClientSecret { get; set; }
        public byte[] PublicKey { get; set; }
        public byte[] PrivateKey { get; set; }
    }
}
