namespace DRAROLIO.Communication.Contracts.Authentication
{
    /// <summary>
    /// Gives the authorization value a client presents on each connect.
    /// </summary>
    public interface IClientAuthenticationValueGetter
    {
        string GetAuthorizationCode();
    }
}
