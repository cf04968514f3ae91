using System.Threading.Tasks;

namespace DRAROLIO.Communication.Contracts.Exchange
{
    /// <summary>
    /// Sends a request over a pipeline and waits for the response with the same Ticket.
    /// </summary>
    public interface IRequestService
    {
        /// <param name="requestName">Name of the calling operation, used in logs and errors.</param>
        Task<TResp> SendRequestAsync<TReq, TResp>(TReq request, IConsumerServiceInstanceSettings settings = null, string requestName = null)
            where TReq : IRequest
            where TResp : IResponse;
    }
}
