using DRAROLIO.Communication.Contracts.Authentication;

namespace BotGateway.Host.Dispatch.Contracts.ClientFactory
{
    public class TestClientAuthenticator : IClientAuthenticationValueGetter
    {
        /// <summary>
        /// Always returns an empty authorization code; client settings that implement
        /// IClientAuthenticationValueGetter are registered after it and take its place.
        /// </summary>
        public string GetAuthorizationCode()
        {
            return "";
        }
    }
}
