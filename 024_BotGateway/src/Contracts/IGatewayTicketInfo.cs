/*
 * Server-side ticket record, holding the private key alongside the public identifier and secret.
 */
using System;

namespace BotGateway.Contracts
{
    public interface IGatewayTicketInfo
    {
        Guid PublicIdentifier { get; set; }
        byte[] PublicKey { get; set; }
        byte[] PrivateKey { get; set; }
        Guid ClientSecret { get; set; }
    }
}
