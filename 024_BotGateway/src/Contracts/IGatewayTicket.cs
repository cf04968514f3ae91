/*
 * Ticket fields handed to a bot: identifier, public key, secret and host.
 */
using System;

namespace BotGateway.Contracts
{
    public interface IGatewayTicket
    {
        byte[] PublicKey { get; set; }
        Guid PublicIdentifier { get; set; }
        Guid ClientSecret { get; set; }

        string Host { get; set; }
    }
}
