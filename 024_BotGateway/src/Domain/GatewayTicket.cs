/*
 * Plain ticket object that GatewayTicketService serializes to JSON, then encrypts and
 * Base64-encodes for the bot.
 */
using System;
using BotGateway.Contracts;

namespace BotGateway.Domain
{
    public class GatewayTicket : IGatewayTicket
    {
        public byte[] PublicKey { get; set; }
        public Guid PublicIdentifier { get; set; }
        public Guid ClientSecret { get; set; }
        public string Host { get; set; }
    }
}
