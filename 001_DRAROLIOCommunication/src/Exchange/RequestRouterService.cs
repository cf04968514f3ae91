/*
 * Dispatches an incoming wrapped request to the one handler registered for its enum discriminator
 * and makes sure a response carrying the request's ticket goes back. RouteRequest unwraps the
 * request, picks the handler, and gives it a send callback that stamps the ticket on each
 * response. When no handler matches, the handler throws, or unwrapping fails, _sendException turns
 * the exception into a ConcreteResponse whose Errors dictionary holds its details. Elapsed time is
 * measured from DateTime.Now at receipt and logged, and successful requests over 30 seconds
 * produce a warning.
 */
using DRAROLIO.Communication.Contracts.Exchange;
using DRAROLIO.Communication.Exceptions;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace DRAROLIO.Communication.Exchange
{
    /// <summary>
    /// Handles the request backing off to the appropriate class when receiving an request observable from the BiDirectinal Pipeline
    /// </summary>
    /// <typeparam name="TDescriminator"></typeparam>
    public class RequestRouterService<TDescriminator> : IRequestRouter
        where TDescriminator : struct
    {
        private List<IRequestHandler<TDescriminator>> _handlers;
        private readonly ILogger _logger;

        public RequestRouterService(
            IEnumerable<IRequestHandler<TDescriminator>> handlers,
            ILogger logger)
        {
            // The struct constraint cannot demand an enum, so this runtime check rejects other
            // value types at construction.
            if (!typeof(TDescriminator).IsEnum) { throw new ArgumentException("TDescriminator must be an enumerated type"); }

            _handlers = handlers.ToList();
            _logger = logger;
        }

        /// <summary>
        /// If an exception is thrown, it will be bounced back to the client as a response with error messages
        /// </summary>
        /// <param name="requestWrapper"></param>
        /// <param name="sendResponseHandler"></param>
        /// <returns></returns>
        public async Task RouteRequest(IRequestWrapper requestWrapper, Func<IResponse, Task> sendResponseHandler)
        {
            DateTime requestRecv = DateTime.Now;
            ConcreteRequest<TDescriminator> r = null;
            Guid? ticket = null;
            try
            {
                r = requestWrapper.UnwrapRequest<ConcreteRequest<TDescriminator>>();
                ticket = r.Ticket;
                // SingleOrDefault returns null when no handler matches, but throws if two handlers
                // claim the same value, which lands in the outer catch.
                var requestHandler = _handlers.SingleOrDefault(h => h.RequestHandled.Equals(r.Request));
                
                //we wrap it, so that we can assure the proper ticket was set for the response
                Func<IResponse, Task> ticketedSendResponseHandler = (resp) =>
                  {
                      // Overwrites whatever ticket the handler set, so each response sent through
                      // this callback matches the request it answers.
                      resp.Ticket = r.Ticket;
                      return sendResponseHandler(resp);
                  };
                if (requestHandler == null)
                {
                    var msg = $"Could not find handler for {r.Request}";
                    var ex = new HanderNotFoundException(msg);
                    _logger.LogError(ex, msg);
                    await _sendException(ex, ticket, ticketedSendResponseHandler, requestRecv);
                    return;
                }

                try
                {
                    await requestHandler.HandleWrappedRequestAsync(requestWrapper, ticketedSendResponseHandler).ConfigureAwait(false);
                    var totalSec = (DateTime.Now - requestRecv).TotalSeconds;
                    // Example: a handler finishing 31.5 s after receipt logs a warning with
                    // T:31.5s; exactly 30 s does not.
                    if (totalSec > 30)
                    {
                        _logger.LogWarning($"Took longer than 30 seconds to fulfill Request:{r.Request.ToString()}, T:{totalSec}s, Ticket:{ticket}");
                    }
                }
                catch (Exception e)
                {
                    var totalSec = (DateTime.Now - requestRecv).TotalSeconds;
                    _logger.LogError(e, $"Exception handling response for Request: {r.Request.ToString()}\r\n T:{totalSec}s Ticket: {r.Ticket}");
                    // The raw sendResponseHandler is enough here because _sendException sets the
                    // ticket on the response itself.
                    await _sendException(e, ticket, sendResponseHandler, requestRecv);
                   
                }
            }
            catch (Exception e)
            {
                var totalSec = (DateTime.Now - requestRecv).TotalSeconds;
                // A null ticket means the first unwrap failed; reading just the ticket through the
                // minimal base type recovers it, and if that also throws the exception leaves
                // RouteRequest.
                if (ticket == null)
                    ticket = requestWrapper.UnwrapRequest<ConcreteTicketedComm>().Ticket;
                _logger.LogError(e, $"Exception occurred during handling of request Ticket:{ticket}, T:{totalSec}s");
                await _sendException(e, ticket, sendResponseHandler, requestRecv);
            }
        }
        /// <summary>
        /// Builds an error response from the exception, using Guid.Empty when the ticket is
        /// unknown; a failure while sending is logged rather than rethrown.
        /// </summary>
        private async Task _sendException(Exception e, Guid? ticket, Func<IResponse, Task> sendResponseHandler, DateTime requestRecv)
        {
            try
            {
                string st = e.StackTrace != null ? e.StackTrace : string.Empty;
                var t = ticket ?? default(Guid);
                var totalSec = (DateTime.Now - requestRecv).TotalSeconds;
                var errors = new Dictionary<string, string>() {
                    { "Exception",  e.ToString() },
                    { "Type",  e.GetType().ToString() },
                    { "Message",  e.Message },
                    { "StackTrace",  st },
                    { "HandleRequestTime_s",  totalSec.ToString() },

                };
                var concreteResp = new ConcreteResponse()
                {
                    Errors = errors,
                    Ticket = t
                };
                await sendResponseHandler(concreteResp);
            }
            catch (Exception e2)
            {
                _logger.LogError(e2, $"Exception occurred when sending back error message to client");
            }
        }
    }
}
