using Autofac;
using BotService.Client.Contracts.IOC;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using System.Collections.Generic;
using Xunit;

namespace BotService.Tests
{
    public class LoggingModuleTests
    {
        public class NeedsLogger
        {
            public NeedsLogger(ILogger logger) { Logger = logger; }
            public ILogger Logger { get; }
        }

        public class NeedsTypedLogger
        {
            public NeedsTypedLogger(ILogger<NeedsTypedLogger> logger) { Logger = logger; }
            public ILogger<NeedsTypedLogger> Logger { get; }
        }

        private class RecordingFactory : ILoggerFactory
        {
            public readonly List<string> Categories = new List<string>();
            public ILogger CreateLogger(string categoryName) { Categories.Add(categoryName); return NullLogger.Instance; }
            public void AddProvider(ILoggerProvider provider) { }
            public void Dispose() { }
        }

        [Fact]
        public void ConstructorsAskingForLoggersGetOnesNamedAfterTheirType()
        {
            var factory = new RecordingFactory();
            var builder = new ContainerBuilder();
            builder.RegisterModule(new LoggingDependencyRegistrationModule(factory));
            builder.RegisterType<NeedsLogger>();
            builder.RegisterType<NeedsTypedLogger>();
            using (var container = builder.Build())
            {
                Assert.NotNull(container.Resolve<NeedsLogger>().Logger);
                Assert.IsType<Logger<NeedsTypedLogger>>(container.Resolve<NeedsTypedLogger>().Logger);
                Assert.Same(factory, container.Resolve<ILoggerFactory>());
            }
            Assert.Equal(new[] { typeof(NeedsLogger).FullName.Replace('+', '.'), typeof(NeedsTypedLogger).FullName.Replace('+', '.') }, factory.Categories);
        }
    }
}
