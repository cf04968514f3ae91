/*
 * Issues and checks per-bot gateway tickets. GenerateHostTicket makes an RSA key pair and a random
 * client secret, persists them under GatewayTicketConfigurationObject_{botId}, and returns only
 * the public parts; GenerateGatewayTicket wraps those with the host into a JSON ticket that is
 * encrypted and Base64-encoded for the bot. ValidateValue later reads a bot's Base64 JSON token,
 * loads the stored record by its identifier, and lets the token system decrypt the client data
 * with the stored private key and compare secrets. RemoveGatewayTicket deletes the record, after
 * which validation for that bot fails.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using System.Text;
using BotGateway.Contracts;
using BotGateway.Domain;
using BotGateway.Services.ConfigurationObjects;
using DRAROLIO.Communication.Authentication;
using DRAROLIO.Communication.Contracts.Authentication;
using DRAROLIO.Communication.Contracts.Encryption;
using DRAROLIO.Communication.Pipeline.NetCoreWebSocket;
using Microsoft.Extensions.Logging;
using BotService.Contracts;
using AlvaDor.Encryption;

namespace BotGateway.Services
{
    public class GatewayTicketService : IHostAuthenticator, IGatewayTicketService
    {

        public GatewayTicketService(
            IWebSocketPipelineSettings webSocketSettings
            , IEncryptedTokenSystem tokenSystem,
            IAsymetricCryptography asym,
            ILogger logger,
            IConfigurationPersistence configurationPersistence
        )
        {
            _webSocketSettings = webSocketSettings;
            _tokenSystem = tokenSystem;
            _asym = asym;
            _logger = logger;
            _configurationPersistence = configurationPersistence;
        }

        /// <summary>
        /// Generates a new ticket as JSON string.
        /// </summary>
        /// <param name="host"></param>
        /// <param name="botId"></param>
        /// <param name="displayName"></param>
        /// <returns></returns>
        public string GenerateGatewayTicket(string host, Guid botId, string displayName = null)
        {
            // displayName is used only in these log messages.
            _logger.LogInformation($"Gateway Ticket with name '{displayName}' is about to be created.");

            var ticket = GenerateHostTicket(botId, displayName);

            _logger.LogInformation($"Gateway Ticket with name '{displayName}' was created.");

            var fullTicket = new GatewayTicket
            {
                PublicKey = ticket.PublicKey,
                PublicIdentifier = ticket.PublicIdentifier,
                ClientSecret = ticket.ClientSecret,
                Host = host
            };

            // Encoding order: JSON, then Encryptor.EncryptKey, then the UTF-8 bytes of that string
            // as Base64.
            string encryptedAndEncoded = Base64Encode(Encryptor.EncryptKey(JsonConvert.SerializeObject(fullTicket)));
            return encryptedAndEncoded;
        }

        /// <summary>
        /// Validates the generated gateway ticket.
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        public bool ValidateValue(
            string token
        )
        {
            // Base64 decoding and JSON parsing run before the try, so a malformed token raises an
            // exception to the caller rather than returning false.
            byte[] convertedToBytes = Convert.FromBase64String(token);
            var clientSentTicket = JsonConvert.DeserializeObject<ClientSentTicket>(
                Encoding.UTF8.GetString(convertedToBytes)
            );

            Guid publicIdentifier = clientSentTicket.PublicIdentifier;

            GatewayTicketInfo ticket = null;
            try
            {
                // typeof(...).Name yields the same text as the nameof used when storing, so this
                // prefix matches the key GenerateHostTicket writes; First takes the match, and an
                // empty result throws into the catch below.
                var configurationObject = _configurationPersistence.GetEntryStartsWithKey<GatewayTicketConfigurationObject>(
                        Scopes.Gateway,
                        $"{typeof(GatewayTicketConfigurationObject).Name}_{publicIdentifier}"
                    )
                    .GetAwaiter().GetResult().First();

                ticket = new GatewayTicketInfo
                {
                    ClientSecret = configurationObject.ClientSecret,
                    PrivateKey = configurationObject.PrivateKey,
                    PublicIdentifier = configurationObject.PublicIdentifier,
                    PublicKey = configurationObject.PublicKey
                };
            }
            catch (Exception)
            {
                // Any lookup failure, including no stored ticket for this identifier, ends
                // validation as false.
                _logger.LogError($"Could not retrieve ticket using provided public identifier '{publicIdentifier}'");
                return false;
            }

            // The client data must decrypt under this bot's stored private key and carry the
            // stored secret; with TimestampedEncryptedTokenSystem its timestamp must also lie
            // within two minutes.
            if (!_tokenSystem.ValidateTokenWrapper<ClientData>(
                ticket.PrivateKey,
                clientSentTicket.EncryptedClientData,
                (t) => t.ClientSecret == ticket.ClientSecret)
            )
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Upsert means a second call for the same bot replaces its keys and secret, so tickets
        /// issued earlier for it no longer validate.
        /// </summary>
        public HostGeneratedTicket GenerateHostTicket(Guid botId, string displayName = null)
        {

            var pair = _asym.GeneratePrivatePublicKeyPair();
            var fullTicket = new AuthenticationValues
            {
                PublicIdentifier = botId,
                ClientSecret = Guid.NewGuid(),
                PublicKey = pair.Item2,
                PrivateKey = pair.Item1
            };

            // The returned ticket omits the private key, which exists only in the persisted
            // record.
            var clientTicket = new HostGeneratedTicket
            {
                PublicIdentifier = fullTicket.PublicIdentifier,
                ClientSecret = fullTicket.ClientSecret,
                PublicKey = fullTicket.PublicKey
            };

            var configurationObject = AuthenticationValuesToGatewayTicketConfigurationObject(fullTicket);

            try
            {
                _configurationPersistence.UpsertEntry(
                        Scopes.Gateway,
                        $"{nameof(GatewayTicketConfigurationObject)}_{configurationObject.PublicIdentifier}",
                        configurationObject
                    )
                    .GetAwaiter().GetResult();
                return clientTicket;
            }
            catch (Exception)
            {
                // Persistence errors are replaced by a plain Exception with a fixed message.
                throw new Exception("Failed to save gateway ticket configuration object to storage.");
            }
        }

        /// <summary>
        /// Deletes under the same key scheme as GenerateHostTicket; true means the delete call
        /// returned without throwing.
        /// </summary>
        public bool RemoveGatewayTicket(Guid botId)
        {
            try
            {
                _configurationPersistence.DeleteEntry(
                    Scopes.Gateway,
                    $"{nameof(GatewayTicketConfigurationObject)}_{botId}"
                );
                return true;
            }
            catch (Exception)
            {
                throw new Exception("Failed to remove gateway ticket configuration object from storage.");
            }
        }

        /// <summary>
        /// Starts from the default config so the stored record carries the current version.
        /// </summary>
        private static GatewayTicketConfigurationObject AuthenticationValuesToGatewayTicketConfigurationObject(
            AuthenticationValues vals)
        {
            var configurationObject = GatewayTicketConfigurationObject.GetDefaultConfig();
            configurationObject.ClientSecret = vals.ClientSecret;
            configurationObject.PublicIdentifier = vals.PublicIdentifier;
            configurationObject.PrivateKey = vals.PrivateKey;
            configurationObject.PublicKey = vals.PublicKey;
            return configurationObject;
        }

        /// <summary>
        /// Encodes the text as UTF-8 before Base64, matching the UTF-8 decoding ValidateValue
        /// applies to incoming tokens.
        /// </summary>
        private static string Base64Encode(string plainText)
        {
            var plainTextBytes = Encoding.UTF8.GetBytes(plainText);
            return System.Convert.ToBase64String(plainTextBytes);
        }

        private readonly IWebSocketPipelineSettings _webSocketSettings;
        private readonly IAsymetricCryptography _asym;
        private readonly IEncryptedTokenSystem _tokenSystem;
        private readonly ILogger _logger;
        private readonly IConfigurationPersistence _configurationPersistence;
    }
}
