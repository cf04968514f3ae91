/*
 * Declares string-keyed publish and subscribe; the subscribed callbacks take no arguments, so
 * nothing travels with a publish except the key.
 */
using System;

namespace BotService.Contracts
{
    public interface IServicePubSub
    {
        void Sub(string v, Action p);
        void Pub(string v);
    }
}
