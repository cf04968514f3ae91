/*
 * Creates an encoded ticket string for a bot, or deletes its stored ticket.
 */
using System;

namespace BotGateway.Contracts
{
    public interface IGatewayTicketService
    {
        string GenerateGatewayTicket(string host, Guid botId, string displayName);
        bool RemoveGatewayTicket(Guid botId);
    }
}
