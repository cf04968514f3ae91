/*
 * Autofac module that registers a given ILoggerFactory as a singleton and hooks each component
 * registration so constructors can receive loggers without those loggers being registered. While a
 * component is being prepared, an extra resolved parameter answers any constructor parameter of
 * type ILogger with a logger named after the component's concrete type, and any ILogger<T> by
 * invoking the generic CreateLogger<T> extension through reflection.
 */
using System;
using System.Linq;
using System.Reflection;
using Autofac;
using Autofac.Core;
using Microsoft.Extensions.Logging;

namespace BotService.Client.Contracts.IOC
{
    /// <summary>
    /// IOC module to allow IOC container to resolve ILogger<T> for a
    /// given T
    /// </summary>
    public partial class LoggingDependencyRegistrationModule : Autofac.Module
    {

        private readonly ILoggerFactory _lf;
        private readonly MethodInfo _mi;
        private readonly Type _t;
        public LoggingDependencyRegistrationModule(ILoggerFactory lf)
        {
            this._lf = lf;
            // Only the generic CreateLogger<T> extension takes a lone ILoggerFactory; the
            // Type-based overload takes a second parameter, so it is not matched.
            this._mi = typeof(LoggerFactoryExtensions).GetMethod("CreateLogger", new Type[] { typeof(ILoggerFactory) });
            this._t = typeof(ILogger);
        }


        private static object CreateLogger(MethodInfo mi, Type typeArg, ILoggerFactory loggerFactory)
        {
            // typeArg is ILogger<X>, so its first generic argument closes the method, e.g.
            // ILogger<BotDTO> becomes CreateLogger<BotDTO>(factory); the target is null because
            // the extension is static.
            var rootTypeArg = typeArg.GetGenericArguments().First();
            var genericMethod = mi.MakeGenericMethod(rootTypeArg);
            var args = new[] { loggerFactory };
            return genericMethod.Invoke(null, args);
        }

        protected override void AttachToComponentRegistration(IComponentRegistry componentRegistry, IComponentRegistration registration)
        {
            // Runs for each registration the module is attached to, so the logger parameter is
            // offered on every resolve of every component.
            registration.Preparing += this.OnComponentPreparing;
        }

        /// <summary>
        /// Adds a parameter that gives a constructor asking for ILogger a logger named after the
        /// component's type, and one asking for ILogger&lt;T&gt; the typed logger.
        /// </summary>
        private void OnComponentPreparing(object sender, PreparingEventArgs e)
        {
            var limitType = e.Component.Activator.LimitType;
            // Union keeps any parameters already supplied and adds this one; limitType is captured
            // so a plain ILogger is named after the concrete implementation type rather than the
            // requested service.
            e.Parameters = e.Parameters.Union(new[]
            {
                new ResolvedParameter(
                    (p, i) => p.ParameterType == _t || (p.ParameterType.IsGenericType && p.ParameterType.GetGenericTypeDefinition() == typeof(ILogger<>)),
                    (p, i) => p.ParameterType == _t ? _lf.CreateLogger(limitType) : CreateLogger(_mi, p.ParameterType, _lf))
            });
        }

        protected override void Load(ContainerBuilder builder)
        {
            // Makes the factory itself resolvable from the container.
            builder.RegisterInstance(this._lf).SingleInstance();
            base.Load(builder);
        }


    }
}
