/*
 * Checks a gateway address and builds its WebSocket URI from a host.
 */
using System;

namespace BotGateway.Contracts
{
    public interface IGatewayURLService
    {
        bool ValidateURL(string url);
        Uri GetGatewayHostURL(string host);
    }
}
