/*
 * Autofac module that wires up the client side: one shared LZ4 MessagePack codec, the client
 * services object, every IConsumerService implementation in the generated proxies' assembly, and
 * one RequestService<byte[]>.
 */
using Autofac;
using BotGateway.Client.Dispatch.Contracts.ClientFactory;
using BotGateway.Client.Dispatch.Contracts.Generated;
using BotService.Contracts;
using DRAROLIO.Communication.Exchange;
using DRAROLIO.Communication.Exchange.MessagePack;

using System.Linq;


namespace BotGateway.Client.Dispatch.Contracts.IOC
{
    public class BotGatewayClientDispatchLayerClientContractsModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<LZ4MessagePackDataCodec>().AsImplementedInterfaces().SingleInstance();

            builder.RegisterType<BotGatewayClientClientServices>().AsSelf().AsImplementedInterfaces().SingleInstance();

            //this registers every consumer service type in the generated contracts assembly
            var clientServiceType = typeof(DRAROLIO.Communication.Contracts.Exchange.IConsumerService);
            // The assembly is scanned for types, so new proxy classes placed there are picked up
            // without edits here; they get Autofac's default lifetime, a new instance for each
            // resolution.
            var cts = typeof(ICreateService_ConsumerService).Assembly.GetTypes().Where(t => clientServiceType.IsAssignableFrom(t));
            builder.RegisterTypes(cts.ToArray())
                .AsSelf()
                .AsImplementedInterfaces();

            // AutoActivate builds this singleton as soon as the container is built, so any
            // construction errors show up at that point.
            builder.RegisterType<RequestService<byte[]>>().AsImplementedInterfaces().SingleInstance().AutoActivate();

            base.Load(builder);
        }
    }
}
