using Flurl;
using Flurl.Http;
using System;
using System.Net.Http;
using Flurl.Util;
using System.Threading.Tasks;

namespace EVVIVO.OpenAPI.SDK
{
    /// <summary>
    /// Wrapper for the V2 repository endpoints; every call posts to the base URL and sends the
    /// token in the TempIdentityToken header.
    /// </summary>
    public class KLOpenAPI_V2_RepositoryAPI
    {
        private string _apiToken { get; set; }
        private string _baseUrl { get; set; } = "";

        // Wrapper constructor
        public KLOpenAPI_V2_RepositoryAPI(string baseUrl, string apiToken)
        {
            _baseUrl = baseUrl;
            _apiToken = apiToken;
        }

        /// <summary>
        /// Get list of identities (users or groups) that have permissions (read or read/write) to document class
        /// </summary>
        /// <response code="200">OK</response>
        /// <response code="400">Error</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="500">Internal Server Error</response>
        public async Task<V2_RepositoryAPI_GetIdentitiesWithAccessToContentType_Result> GetIdentitiesWithAccessToContentType(KLOpenAPI_ContentTypeIdentifierParameter body)
        {
            // HTTP errors are not rethrown: the error response body is parsed into the same result
            // type and returned to the caller.
            try
            {
                return await _baseUrl
                    .AppendPathSegment("/api/V2_RepositoryAPI/GetIdentitiesWithAccessToContentType")
                    .WithHeader("TempIdentityToken", _apiToken)
                    .PostJsonAsync(body)
                    .ReceiveJson<V2_RepositoryAPI_GetIdentitiesWithAccessToContentType_Result>();
            }
            catch (FlurlHttpException ex)
            {
                // When there is no response at all, for example on a timeout or a refused
                // connection, there is nothing to parse, so the exception is passed on to the caller.
                if (ex.Call?.Response == null)
                    throw;
                var content = await ex.GetResponseJsonAsync<V2_RepositoryAPI_GetIdentitiesWithAccessToContentType_Result>();
                return content;
            }
        }
    }
}
