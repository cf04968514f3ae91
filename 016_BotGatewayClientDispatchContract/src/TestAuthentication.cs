/*
 * Authenticator implementations with empty logic: AddHostTicket ignores its ticket,
 * GenerateHostTicket returns a new default ticket, ValidateValue returns true for every token, and
 * GetAuthorizationCode returns an empty string.
 */
using DRAROLIO.Communication.Contracts.Authentication;

using DRAROLIO.Communication.Authentication;

namespace BotGateway.Client.Dispatch.Contracts
{
    public class TestAuthentication : IHostAuthenticator
    {
        public void AddHostTicket(AuthenticationValues fullTicket)
        {
        }

        public HostGeneratedTicket GenerateHostTicket()
        {
            return new HostGeneratedTicket();
        }

        public bool ValidateValue(string token)
        {
            return true;
        }
    }

    public class TestClientAuthenticator : IClientAuthenticationValueGetter
    {
        public string GetAuthorizationCode()
        {
            return "";
        }
    }
}
