/*
 * Wraps a remote processing service's work item and process endpoints as typed async methods built
 * on Flurl. Each method POSTs to its own route under api/V1_ProcessingAPI on the base URL given to
 * the constructor and sends the stored token in a TempIdentityToken header. It then deserializes
 * the JSON reply into a response DTO. Methods that take a parameter send it as the JSON body, and
 * the list and monitor methods post with no body. The two strings set in the constructor are the
 * only state, and this class enforces no order between calls.
 */
using System.Threading.Tasks;
using Flurl;
using Flurl.Http;

namespace EVVIVO.OpenAPI.SDK;

/// <summary>
/// Every call builds a new request from the two stored strings, so one instance can be reused for
/// any number of calls without setup between them.
/// </summary>
public class KLOpenAPI_V1_ProcessingAPI
{
    /// <summary>
    /// Sent unchanged as the TempIdentityToken header value on every request; nothing here checks
    /// or refreshes it.
    /// </summary>
    string _apiToken { get; set; }
    /// <summary>
    /// Always overwritten by the constructor, which is the only place either field is assigned.
    /// </summary>
    string _baseUrl { get; set; } = "";
    /// <summary>
    /// Both values are stored without validation, so a malformed base URL or wrong token first
    /// shows up when a method sends its request.
    /// </summary>
    public KLOpenAPI_V1_ProcessingAPI(string url, string apikey)
    {
        _baseUrl = url;
        _apiToken = apikey; 
    }
    /// <summary>
    /// Flurl treats a non-success status as a FlurlHttpException by default, and that is what sends
    /// a server error reply into the catch block rather than into ReceiveJson.
    /// </summary>
    public async Task<KLOpenAPI_DataResponseWorkItemDTO> NewWorkItem(KLOpenAPI_WorkItemNamedParameter body)
    {
        try
        {
            return await _baseUrl.AppendPathSegment($"/api/V1_ProcessingAPI/NewWorkItem")
                .WithHeader("TempIdentityToken", _apiToken)
                .PostJsonAsync(body)
                .ReceiveJson<KLOpenAPI_DataResponseWorkItemDTO>();
        }
        catch (FlurlHttpException exception) when (exception.Call?.Response != null)
        {
           // A FlurlHttpException from a timeout or a failed connection has no reply and is passed on.
           // On an error status the body is read as the same DTO type as a success, so the server's error reply
           // reaches the caller in the normal return value. Any exception that is not a
           // FlurlHttpException, including one raised while reading this body, still propagates.
           // Every method below uses this same pattern.
           return await exception.GetResponseJsonAsync<KLOpenAPI_DataResponseWorkItemDTO>();
        }
    }

    /// <summary>
    /// Lock, Unlock, Remove, ReleaseHold and GetWorkitem all take the same identifier parameter
    /// type. They differ only in route and, for RemoveWorkItem, in result type.
    /// </summary>
    public async Task<KLOpenAPI_DataResponseWorkItemDTO> LockWorkItem(KLOpenAPI_WorkItemIdentifierParameter body)
    {
        try
        {
            return await _baseUrl.AppendPathSegment($"/api/V1_ProcessingAPI/LockWorkItem")
                .WithHeader("TempIdentityToken", _apiToken)
                .PostJsonAsync(body)
                .ReceiveJson<KLOpenAPI_DataResponseWorkItemDTO>();
        }
        catch (FlurlHttpException exception) when (exception.Call?.Response != null)
        {
           return await exception.GetResponseJsonAsync<KLOpenAPI_DataResponseWorkItemDTO>();
        }
    }

    /// <summary>
    /// No client-side state records whether a lock was taken, so calling this without a prior
    /// LockWorkItem still sends the request and leaves the outcome to the server.
    /// </summary>
    public async Task<KLOpenAPI_DataResponseWorkItemDTO> UnlockWorkItem(KLOpenAPI_WorkItemIdentifierParameter body)
    {
        try
        {
            return await _baseUrl.AppendPathSegment($"/api/V1_ProcessingAPI/UnlockWorkItem")
                .WithHeader("TempIdentityToken", _apiToken)
                .PostJsonAsync(body)
                .ReceiveJson<KLOpenAPI_DataResponseWorkItemDTO>();
        }
        catch (FlurlHttpException exception) when (exception.Call?.Response != null)
        {
           return await exception.GetResponseJsonAsync<KLOpenAPI_DataResponseWorkItemDTO>();
        }
    }

    /// <summary>
    /// Unlike its neighbours this returns its own result type, and the catch reads the error body
    /// as that same type, so callers inspect one object shape for both success and failure.
    /// </summary>
    public async Task<V1_ProcessingAPI_RemoveWorkItem_Result> RemoveWorkItem(KLOpenAPI_WorkItemIdentifierParameter body)
    {
        try
        {
            return await _baseUrl.AppendPathSegment($"/api/V1_ProcessingAPI/RemoveWorkItem")
                .WithHeader("TempIdentityToken", _apiToken)
                .PostJsonAsync(body)
                .ReceiveJson<V1_ProcessingAPI_RemoveWorkItem_Result>();
        }
        catch (FlurlHttpException exception) when (exception.Call?.Response != null)
        {
           return await exception.GetResponseJsonAsync<V1_ProcessingAPI_RemoveWorkItem_Result>();
        }
    }

    /// <summary>
    /// The body is sent unchanged, and any check on whether a hold exists is left to the server and
    /// returned in the DTO.
    /// </summary>
    public async Task<KLOpenAPI_DataResponseWorkItemDTO> ReleaseHold(KLOpenAPI_WorkItemIdentifierParameter body)
    {
        try
        {
            return await _baseUrl.AppendPathSegment($"/api/V1_ProcessingAPI/ReleaseHold")
                .WithHeader("TempIdentityToken", _apiToken)
                .PostJsonAsync(body)
                .ReceiveJson<KLOpenAPI_DataResponseWorkItemDTO>();
        }
        catch (FlurlHttpException exception) when (exception.Call?.Response != null)
        {
           return await exception.GetResponseJsonAsync<KLOpenAPI_DataResponseWorkItemDTO>();
        }
    }

    /// <summary>
    /// Despite being a read, this is a POST with the identifier carried in the JSON body rather
    /// than in the query string.
    /// </summary>
    public async Task<KLOpenAPI_DataResponseWorkItemDTO> GetWorkitem(KLOpenAPI_WorkItemIdentifierParameter body)
    {
        try
        {
            return await _baseUrl.AppendPathSegment($"/api/V1_ProcessingAPI/GetWorkitem")
                .WithHeader("TempIdentityToken", _apiToken)
                .PostJsonAsync(body)
                .ReceiveJson<KLOpenAPI_DataResponseWorkItemDTO>();
        }
        catch (FlurlHttpException exception) when (exception.Call?.Response != null)
        {
           return await exception.GetResponseJsonAsync<KLOpenAPI_DataResponseWorkItemDTO>();
        }
    }

    /// <summary>
    /// PostAsync with no argument sends a request with no content, so this call takes no filter and
    /// asks for every work item in a single reply.
    /// </summary>
    public async Task<KLOpenAPI_DataResponseWorkItemDTOList> GetAllWorkitems()
    {
        try
        {
            return await _baseUrl.AppendPathSegment($"/api/V1_ProcessingAPI/GetAllWorkitems")
                .WithHeader("TempIdentityToken", _apiToken)
                .PostAsync()
                .ReceiveJson<KLOpenAPI_DataResponseWorkItemDTOList>();
        }
        catch (FlurlHttpException exception) when (exception.Call?.Response != null)
        {
           // An error reply is read as the list DTO too, so the caller gets the same wrapper type
           // whether the list came back or not.
           return await exception.GetResponseJsonAsync<KLOpenAPI_DataResponseWorkItemDTOList>();
        }
    }

    /// <summary>
    /// Like GetAllWorkitems, this posts no body and returns the reply wrapped in its own response
    /// DTO.
    /// </summary>
    public async Task<KLOpenAPI_DataResponseWorkItemMonitorDataDTO> GetWorkItemMonitorData()
    {
        try
        {
            return await _baseUrl.AppendPathSegment($"/api/V1_ProcessingAPI/GetWorkItemMonitorData")
                .WithHeader("TempIdentityToken", _apiToken)
                .PostAsync()
                .ReceiveJson<KLOpenAPI_DataResponseWorkItemMonitorDataDTO>();
        }
        catch (FlurlHttpException exception) when (exception.Call?.Response != null)
        {
           return await exception.GetResponseJsonAsync<KLOpenAPI_DataResponseWorkItemMonitorDataDTO>();
        }
    }

    /// <summary>
    /// Start, Stop, Resubmit and Restart send a whole work item DTO instead of an identifier, so
    /// whatever fields the caller fills in are serialized as they stand.
    /// </summary>
    public async Task<KLOpenAPI_DataResponseWorkItemDTO> StartWorkitem(KLOpenAPI_WorkItemDTO body)
    {
        try
        {
            return await _baseUrl.AppendPathSegment($"/api/V1_ProcessingAPI/StartWorkitem")
                .WithHeader("TempIdentityToken", _apiToken)
                .PostJsonAsync(body)
                .ReceiveJson<KLOpenAPI_DataResponseWorkItemDTO>();
        }
        catch (FlurlHttpException exception) when (exception.Call?.Response != null)
        {
           return await exception.GetResponseJsonAsync<KLOpenAPI_DataResponseWorkItemDTO>();
        }
    }

    /// <summary>
    /// Same request shape as StartWorkitem; only the route differs.
    /// </summary>
    public async Task<KLOpenAPI_DataResponseWorkItemDTO> StopWorkitem(KLOpenAPI_WorkItemDTO body)
    {
        try
        {
            return await _baseUrl.AppendPathSegment($"/api/V1_ProcessingAPI/StopWorkitem")
                .WithHeader("TempIdentityToken", _apiToken)
                .PostJsonAsync(body)
                .ReceiveJson<KLOpenAPI_DataResponseWorkItemDTO>();
        }
        catch (FlurlHttpException exception) when (exception.Call?.Response != null)
        {
           return await exception.GetResponseJsonAsync<KLOpenAPI_DataResponseWorkItemDTO>();
        }
    }

    /// <summary>
    /// Shares StartWorkitem's body and return types and sends to the ResubmitWorkitem route.
    /// </summary>
    public async Task<KLOpenAPI_DataResponseWorkItemDTO> ResubmitWorkitem(KLOpenAPI_WorkItemDTO body)
    {
        try
        {
            return await _baseUrl.AppendPathSegment($"/api/V1_ProcessingAPI/ResubmitWorkitem")
                .WithHeader("TempIdentityToken", _apiToken)
                .PostJsonAsync(body)
                .ReceiveJson<KLOpenAPI_DataResponseWorkItemDTO>();
        }
        catch (FlurlHttpException exception) when (exception.Call?.Response != null)
        {
           return await exception.GetResponseJsonAsync<KLOpenAPI_DataResponseWorkItemDTO>();
        }
    }

    /// <summary>
    /// Shares StartWorkitem's body and return types and sends to the RestartWorkitem route.
    /// </summary>
    public async Task<KLOpenAPI_DataResponseWorkItemDTO> RestartWorkitem(KLOpenAPI_WorkItemDTO body)
    {
        try
        {
            return await _baseUrl.AppendPathSegment($"/api/V1_ProcessingAPI/RestartWorkitem")
                .WithHeader("TempIdentityToken", _apiToken)
                .PostJsonAsync(body)
                .ReceiveJson<KLOpenAPI_DataResponseWorkItemDTO>();
        }
        catch (FlurlHttpException exception) when (exception.Call?.Response != null)
        {
           return await exception.GetResponseJsonAsync<KLOpenAPI_DataResponseWorkItemDTO>();
        }
    }

    /// <summary>
    /// Takes the batch DTO as its body but returns the single work item response type used by most
    /// methods here.
    /// </summary>
    public async Task<KLOpenAPI_DataResponseWorkItemDTO> SendWorkItemToProcess(KLOpenAPI_SendBatchToProcessDTO body)
    {
        try
        {
            return await _baseUrl.AppendPathSegment($"/api/V1_ProcessingAPI/SendWorkItemToProcess")
                .WithHeader("TempIdentityToken", _apiToken)
                .PostJsonAsync(body)
                .ReceiveJson<KLOpenAPI_DataResponseWorkItemDTO>();
        }
        catch (FlurlHttpException exception) when (exception.Call?.Response != null)
        {
           return await exception.GetResponseJsonAsync<KLOpenAPI_DataResponseWorkItemDTO>();
        }
    }

    /// <summary>
    /// Uses a process identifier parameter, not a work item one, and returns a process response
    /// DTO.
    /// </summary>
    public async Task<KLOpenAPI_DataResponseProcessDTO> GetProcess(KLOpenAPI_ProcessIdentifierParameter body)
    {
        try
        {
            return await _baseUrl.AppendPathSegment($"/api/V1_ProcessingAPI/GetProcess")
                .WithHeader("TempIdentityToken", _apiToken)
                .PostJsonAsync(body)
                .ReceiveJson<KLOpenAPI_DataResponseProcessDTO>();
        }
        catch (FlurlHttpException exception) when (exception.Call?.Response != null)
        {
           return await exception.GetResponseJsonAsync<KLOpenAPI_DataResponseProcessDTO>();
        }
    }

    /// <summary>
    /// Posts no body, like GetAllWorkitems, and reads both success and error replies as the process
    /// list DTO.
    /// </summary>
    public async Task<KLOpenAPI_DataResponseProcessDTOList> GetAllProcesses()
    {
        try
        {
            return await _baseUrl.AppendPathSegment($"/api/V1_ProcessingAPI/GetAllProcesses")
                .WithHeader("TempIdentityToken", _apiToken)
                .PostAsync()
                .ReceiveJson<KLOpenAPI_DataResponseProcessDTOList>();
        }
        catch (FlurlHttpException exception) when (exception.Call?.Response != null)
        {
           return await exception.GetResponseJsonAsync<KLOpenAPI_DataResponseProcessDTOList>();
        }
    }
}
