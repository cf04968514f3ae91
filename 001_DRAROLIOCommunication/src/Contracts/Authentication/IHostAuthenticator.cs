namespace DRAROLIO.Communication.Contracts.Authentication
{
    /// <summary>
    /// Checks the authorization value a client presents when it connects to a host.
    /// </summary>
    public interface IHostAuthenticator
    {
        bool ValidateValue(string token);
    }
}
