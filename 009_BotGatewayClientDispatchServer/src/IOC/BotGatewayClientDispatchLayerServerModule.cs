using System;
using System.Linq;

using Autofac;

using BotGateway.Client.Dispatch.Contracts.Generated;

using BotService.Client.Contracts;

using DRAROLIO.Communication.Contracts.Exchange;
using DRAROLIO.Communication.Exchange;
using DRAROLIO.Communication.Exchange.MessagePack;

namespace BotGateway.Client.Dispatch.Server.IOC
{
    /// <summary>
    /// Bot-side counterpart of the host's server module: the services that answer the host's
    /// requests, their typed handlers, the router and the response service on the registered pipeline.
    /// </summary>
    public class BotGatewayClientDispatchLayerServerModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<LZ4MessagePackDataCodec>().SingleInstance().AsImplementedInterfaces();
            #region services
            builder.RegisterType<CreateService>().SingleInstance().AsImplementedInterfaces();
            builder.RegisterType<BotManagementService>().SingleInstance().AsImplementedInterfaces();
            builder.RegisterType<DispatchLayerStreamService>().SingleInstance().AsImplementedInterfaces();
            builder.RegisterType<StreamManagementService>().SingleInstance().AsImplementedInterfaces();

            var clientServiceType = typeof(IRequestHandler<DispatchLayerRequest>);
            Type[] handlerTypes = typeof(IDispatchLayerRequest).Assembly.GetTypes().Where(t => clientServiceType.IsAssignableFrom(t)).ToArray();
            builder.RegisterTypes(handlerTypes).AsSelf().AsImplementedInterfaces();
            #endregion

            #region Services
            builder.RegisterType<RequestRouterService<DispatchLayerRequest>>().SingleInstance().AsImplementedInterfaces();
            builder.RegisterType<ResponseService<byte[]>>().SingleInstance().AsImplementedInterfaces().AutoActivate();
            #endregion

            base.Load(builder);
        }
    }
}
