namespace DRAROLIO.Communication.Contracts.Exchange
{
    /// <summary>
    /// Marks the client proxies that call a remote service through an IRequestService.
    /// </summary>
    public interface IConsumerService
    {
    }
}
