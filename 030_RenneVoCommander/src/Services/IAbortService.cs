/*
 * Pipe contract with a single operation, RequestAbort, which returns an int.
 */
using System.ServiceModel;

namespace RenneVo.Commander.Services
{
    [ServiceContract]
    public interface IAbortService
    {
        [OperationContract]
        int RequestAbort();
    }
}
