/*
 * Autofac module registering the gateway's crypto, ticket, URL and management services under every
 * interface each implements; only GatewayManagementService is shared as one instance.
 */
using BotGateway.Services;
using Autofac;

namespace BotGateway.IOC
{
    public class GatewayModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<TimestampedEncryptedTokenSystem>().AsImplementedInterfaces();
            // Implements both crypto interfaces, so this one registration also serves the token
            // system's encryption.
            builder.RegisterType<RSAAsymetricCryptography>().AsImplementedInterfaces();
            builder.RegisterType<GatewayTicketService>().AsImplementedInterfaces();
            builder.RegisterType<GatewayURLService>().AsImplementedInterfaces();
            builder.RegisterType<GatewayManagementService>().AsImplementedInterfaces().SingleInstance();

            base.Load(builder);
        }
    }
}
