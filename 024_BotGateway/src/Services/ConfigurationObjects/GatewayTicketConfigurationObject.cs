/*
 * Persisted per-bot ticket record, stored under the key GatewayTicketConfigurationObject_{botId}
 * in the botgateway scope. GetDefaultConfig stamps the current format version, "1.0", before the
 * caller fills in the keys and secret.
 */
using System;

namespace BotGateway.Services.ConfigurationObjects
{
    public class GatewayTicketConfigurationObject
    {
        public string Version { get; set; }
        
        public Guid PublicIdentifier { get; set; }
        
        public byte[] PublicKey { get; set; }

        public byte[] PrivateKey { get; set; }

        public Guid ClientSecret { get; set; }

        public static GatewayTicketConfigurationObject GetDefaultConfig()
        {
            return new GatewayTicketConfigurationObject
            {
                Version = LatestVersion.ToString()
            };
        }
        
        public static Version LatestVersion = new Version(1, 0);
    }
}
