namespace DRAROLIO.Communication.Contracts.Exchange
{
    /// <summary>
    /// Defaults of a request service: how long to wait for a response, and after how many
    /// seconds a call is logged as slow.
    /// </summary>
    public interface IRequesterSettings
    {
        int WaitForResponseTimeoutMS { get; }
        long LogIfRequestTakesLongerThanS { get; }
    }
}
