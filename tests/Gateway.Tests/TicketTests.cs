using System;
using System.Text;
using AlvaDor.Encryption;
using Autofac;
using BotGateway;
using BotGateway.Contracts;
using BotGateway.Domain;
using BotGateway.IOC;
using BotGatewayHostServer;
using DRAROLIO.Communication.Authentication;
using DRAROLIO.Communication.Contracts.Authentication;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Newtonsoft.Json;
using Xunit;

namespace Gateway.Tests
{
    public class TicketTests
    {
        [Fact]
        public void TicketIssuedForABotValidatesItsTokenAndRefusesForgedOnes()
        {
            var builder = new ContainerBuilder();
            builder.RegisterModule<GatewayModule>();
            builder.RegisterInstance(new InMemoryConfigurationPersistence()).AsImplementedInterfaces();
            builder.RegisterInstance(new HostSettings(0, GatewayHostServer.DispatchPath)).AsImplementedInterfaces();
            builder.RegisterInstance(NullLogger.Instance).As<ILogger>();
            using (var container = builder.Build())
            {
                var botId = Guid.NewGuid();
                var installerToken = container.Resolve<IGatewayTicketService>().GenerateGatewayTicket("gateway-one.example", botId, "bot");
                var authenticator = container.Resolve<IHostAuthenticator>();

                // What the bot does with its installer token.
                var ticket = JsonConvert.DeserializeObject<GatewayTicket>(Encryptor.DecryptKey(Encoding.UTF8.GetString(Convert.FromBase64String(installerToken))));
                Assert.Equal(botId, ticket.PublicIdentifier);
                Assert.Equal("gateway-one.example", ticket.Host);

                Assert.True(authenticator.ValidateValue(ClientToken(ticket.PublicIdentifier, ticket.PublicKey, ticket.ClientSecret)));
                Assert.False(authenticator.ValidateValue(ClientToken(ticket.PublicIdentifier, ticket.PublicKey, Guid.NewGuid())));
                Assert.False(authenticator.ValidateValue(ClientToken(Guid.NewGuid(), ticket.PublicKey, ticket.ClientSecret)));

                Assert.True(container.Resolve<IGatewayTicketService>().RemoveGatewayTicket(botId));
                Assert.False(authenticator.ValidateValue(ClientToken(ticket.PublicIdentifier, ticket.PublicKey, ticket.ClientSecret)));
            }
        }

        [Fact]
        public void GatewayUrlsAreCheckedAgainstTheDomainList()
        {
            var urls = new BotGateway.Services.GatewayURLService();
            Assert.True(urls.ValidateURL("gateway-one.example"));
            Assert.True(urls.ValidateURL("https://eu.partner-cloud.example/"));
            Assert.False(urls.ValidateURL("gateway-one.example.attacker.example"));
            Assert.False(urls.ValidateURL("https://gateway-one.example/path"));
            Assert.False(urls.ValidateURL("https://user@gateway-one.example/"));
            Assert.Equal(new Uri("wss://gateway-one.example/_wsgateway_1/"), urls.GetGatewayHostURL("https://gateway-one.example/"));
        }

        internal static string ClientToken(Guid publicIdentifier, byte[] publicKey, Guid clientSecret)
        {
            var tokens = new TimestampedEncryptedTokenSystem(new RSAAsymetricCryptography());
            var sent = new ClientSentTicket
            {
                PublicIdentifier = publicIdentifier,
                EncryptedClientData = tokens.GenerateTokenWrapper(publicKey, new ClientData { ClientSecret = clientSecret })
            };
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(sent)));
        }
    }
}
