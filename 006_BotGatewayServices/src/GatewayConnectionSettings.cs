using System;
using DRAROLIO.Communication.Contracts.Authentication;
using DRAROLIO.Communication.Pipeline.NetCoreWebSocket;

namespace BotGateway.Services
{
    /// <summary>
    /// Websocket settings of one bot connection to the gateway host. It also gives the pipeline the
    /// bot's authentication value; registered after the factories' test authenticator, it takes its
    /// place.
    /// </summary>
    public class GatewayConnectionSettings : IWebSocketPipelineSettings, IClientAuthenticationValueGetter
    {
        /// <summary>Cookie names of the authentication value and of the bot id.</summary>
        public const string AuthCookieName = "AuthKey";
        public const string ClientIdCookieName = "ClientIdKey";

        public GatewayConnectionSettings(Uri url, Guid botId, Func<string> authorizationCode)
        {
            Scheme = url.Scheme;
            Host = url.Host;
            Port = url.Port;
            Path = url.AbsolutePath;
            ClientIdentity = botId;
            _authorizationCode = authorizationCode;
        }

        public string Path { get; set; }
        public string Server { get { return $"{Scheme}://{Host}:{Port}"; } }
        public string Host { get; set; }
        public string Scheme { get; set; }
        public Guid? ClientIdentity { get; set; }
        public string ClientIdKey { get; set; } = ClientIdCookieName;
        public string AuthKey { get; set; } = AuthCookieName;
        public int Port { get; set; }

        public string GetAuthorizationCode()
        {
            return _authorizationCode();
        }

        private readonly Func<string> _authorizationCode;
    }
}
