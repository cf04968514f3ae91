/*
 * An Autofac module that registers ConnectionService as one shared instance, and registers the
 * logger passed to the constructor under every interface it implements.
 */
using Autofac;
using BotGateway.Services;
using Microsoft.Extensions.Logging;

namespace BotGateway.Services.IOC
{
    public class ServicesModule : Autofac.Module
    {
        public ServicesModule(ILogger logger)
        {
            _logger = logger;
        }
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<ConnectionService>().AsSelf().SingleInstance();
            builder.RegisterInstance(_logger).AsImplementedInterfaces().SingleInstance();
            base.Load(builder);
        }
        private ILogger _logger;
    }
}
