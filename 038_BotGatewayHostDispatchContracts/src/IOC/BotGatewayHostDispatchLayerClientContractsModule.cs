using Autofac;
using BotGateway.Host.Dispatch.Contracts.ClientFactory;
using BotGateway.Host.Dispatch.Contracts.Generated;
using DRAROLIO.Communication.Exchange;
using DRAROLIO.Communication.Exchange.MessagePack;

using System.Linq;

namespace BotGateway.Host.Dispatch.Contracts.IOC
{
    /// <summary>
    /// Registers what a bot needs to call the host: the codec, the client services, every consumer
    /// service of this contracts assembly and the request service they share.
    /// </summary>
    public class BotGatewayHostDispatchLayerClientContractsModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<LZ4MessagePackDataCodec>().AsImplementedInterfaces().SingleInstance();

            builder.RegisterType<BotGatewayHostClientServices>().AsSelf().AsImplementedInterfaces().SingleInstance();

            var clientServiceType = typeof(DRAROLIO.Communication.Contracts.Exchange.IConsumerService);
            var cts = typeof(ICreateService_ConsumerService).Assembly.GetTypes().Where(t => clientServiceType.IsAssignableFrom(t));
            builder.RegisterTypes(cts.ToArray())
                .AsSelf()
                .AsImplementedInterfaces();

            builder.RegisterType<RequestService<byte[]>>().AsImplementedInterfaces().SingleInstance().AutoActivate();

            base.Load(builder);
        }
    }
}
