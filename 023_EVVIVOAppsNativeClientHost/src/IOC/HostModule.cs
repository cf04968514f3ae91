/*
 * Registers the host's HTTP server and its configuration with Autofac as single shared instances,
 * exposed through their interfaces. As a result the server is built and started once, on first
 * resolution.
 */
using Autofac;
using EVVIVO.Apps.NativeClient.Contracts.Host;
using EVVIVO.Apps.NativeClient.Host.Config;

namespace EVVIVO.Apps.NativeClient.Host.IOC
{

    public class HostModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<HostCommunication>().AsImplementedInterfaces().SingleInstance();
            builder.RegisterType<NativeClientHostConfiguration>().AsImplementedInterfaces().SingleInstance();
            base.Load(builder);
        }
    }
}
