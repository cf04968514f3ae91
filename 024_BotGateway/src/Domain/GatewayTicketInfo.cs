/*
 * Plain holder that GatewayTicketService fills from the stored configuration entry when validating
 * a bot's token.
 */
using System;
using BotGateway.Contracts;

namespace BotGateway.Domain
{
    public class GatewayTicketInfo : IGatewayTicketInfo
    {
        public Guid PublicIdentifier { get; set; }
        public byte[] PublicKey { get; set; }
        public byte[] PrivateKey { get; set; }
        public Guid ClientSecret { get; set; }
    }
}
