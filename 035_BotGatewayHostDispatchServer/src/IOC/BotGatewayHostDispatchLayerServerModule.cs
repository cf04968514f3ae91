/*
 * Registers the dispatch-layer server's codec, service implementations and request routing with an
 * Autofac container builder. Most registrations are single instances exposed under all their
 * implemented interfaces. This lets the dispatch services resolve shared dependencies, such as the
 * stream management service, from the same container.
 */
using System;
using System.Linq;
using System.Reflection;

using Autofac;

using BotGateway.Host.Dispatch.Contracts;
using BotGateway.Host.Dispatch.Contracts.Generated;

using BotService.Client.Contracts;

using DRAROLIO.Communication.Contracts.Exchange;
using DRAROLIO.Communication.Contracts.Serialization;
using DRAROLIO.Communication.Exchange;
using DRAROLIO.Communication.Exchange.MessagePack;

namespace BotGateway.Host.Dispatch.Server.IOC
{
    public class BotGatewayHostDispatchLayerServerModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<LZ4MessagePackDataCodec>().SingleInstance().AsImplementedInterfaces();
            #region services
            builder.RegisterType<CreateService>().SingleInstance().AsImplementedInterfaces();
            builder.RegisterType<BotManagementService>().SingleInstance().AsImplementedInterfaces();
            builder.RegisterType<RpaJobManagementService>().SingleInstance().AsImplementedInterfaces();
            builder.RegisterType<DispatchLayerStreamService>().SingleInstance().AsImplementedInterfaces();
            // Registered here because DispatchLayerStreamService and RpaJobManagementService both
            // take IStreamManagementService in their constructors.
            builder.RegisterType<StreamManagementService>().SingleInstance().AsImplementedInterfaces();

            // Register Service Implementations
            var clientServiceType = typeof(IRequestHandler<DispatchLayerRequest>);
            // Scans the assembly that holds IDispatchLayerRequest for every type assignable to the
            // dispatch request handler interface.
            Type[] ocrServiceTypes = typeof(IDispatchLayerRequest).Assembly.GetTypes().Where(t => clientServiceType.IsAssignableFrom(t)).ToArray();
            // These handlers get no SingleInstance, so by Autofac's default each resolution
            // creates a new handler.
            builder.RegisterTypes(ocrServiceTypes).AsSelf().AsImplementedInterfaces();
            #endregion

            #region Services
            builder.RegisterType<RequestRouterService<DispatchLayerRequest>>().SingleInstance().AsImplementedInterfaces();
            builder.RegisterType<Lazy<IRequestRouter>>().SingleInstance().AsImplementedInterfaces();
            // AutoActivate makes Autofac build the response service when the container is built
            // rather than on first resolve.
            builder.RegisterType<ResponseService<byte[]>>().SingleInstance().AsImplementedInterfaces().AutoActivate();
            #endregion

            base.Load(builder);
        }
    }
}
