/*
 * Wraps the catalog endpoints of the apps API over Flurl. Each method appends a fixed path to the
 * base URL, adds the token as a TempIdentityToken header, POSTs either nothing or a JSON body, and
 * deserializes the JSON reply into a typed response. The base URL and token are set once in the
 * constructor and only read afterwards, so calls need no particular order and share no other
 * state. Error statuses come back as parsed objects, so callers tell success from failure by the
 * returned object's contents, not by catching.
 */
using Flurl;
using Flurl.Http;
using System;
using System.Net.Http;
using Flurl.Util;
using System.Threading.Tasks;

namespace EVVIVO.OpenAPI.SDK
{
    public class KLOpenAPI_V1_AppsAPI
    {
        /// <summary>
        /// Sent unchanged as the TempIdentityToken header on every request; nothing checks it here,
        /// so a wrong token shows up only as the server's 401 reply, returned as a parsed result.
        /// </summary>
        private string _apiToken { get; set; }
        /// <summary>
        /// The empty initializer is always replaced by the constructor. Flurl's AppendPathSegment
        /// keeps exactly one slash at the join, so a base ending in a slash plus
        /// /api/V1_AppsAPI/GetCatalogs still yields base/api/V1_AppsAPI/GetCatalogs.
        /// </summary>
        private string _baseUrl { get; set; } = "";

        // Wrapper constructor
        public KLOpenAPI_V1_AppsAPI(string baseUrl, string apiToken)
        {
            _baseUrl = baseUrl;
            _apiToken = apiToken;
        }

        /// <summary>
        /// GetCatalogs
        /// </summary>
        /// <response code="200">OK</response>
        /// <response code="400">Error</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="500">Internal Server Error</response>
        public async Task<KLOpenAPI_DataResponseCatalogDTOCollection> GetCatalogs()
        {
            // Error handling matches the other wrappers: a Flurl error gives back the parsed error
            // body as the result, and a failure with no response is passed on to the caller.
            try
            {
                // PostAsync(null) sends a POST with no body. By default Flurl treats any status
                // outside 2xx as an error, so 400, 401 and 500 replies throw before ReceiveJson
                // and land in the catch.
                return await _baseUrl
                    .AppendPathSegment("/api/V1_AppsAPI/GetCatalogs")
                    .WithHeader("TempIdentityToken", _apiToken)
                    .PostAsync(null)
                    .ReceiveJson<KLOpenAPI_DataResponseCatalogDTOCollection>();
            }
            catch (FlurlHttpException ex) when (ex.Call?.Response != null)
            {
                // The when filter ensures a response exists, so its body is read as JSON into the
                // success type; properties the error body lacks keep their default values.
                var content = await ex.GetResponseJsonAsync<KLOpenAPI_DataResponseCatalogDTOCollection>();
                return content;
            }
        }

        /// <summary>
        /// GetGroups
        /// </summary>
        /// <response code="200">OK</response>
        /// <response code="400">Error</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="500">Internal Server Error</response>
        public async Task<KLOpenAPI_DataResponseCatalogIdentityBaseDTOCollection> GetGroups(KLOpenAPI_CatalogIdentifierParameter body)
        {
            try
            {
                // Same flow as GetCatalogs, except that the catalog identifier parameter is
                // serialized as the JSON request body.
                return await _baseUrl
                    .AppendPathSegment("/api/V1_AppsAPI/GetGroups")
                    .WithHeader("TempIdentityToken", _apiToken)
                    .PostJsonAsync(body)
                    .ReceiveJson<KLOpenAPI_DataResponseCatalogIdentityBaseDTOCollection>();
            }
            catch (FlurlHttpException ex) when (ex.Call?.Response != null)
            {
                var content = await ex.GetResponseJsonAsync<KLOpenAPI_DataResponseCatalogIdentityBaseDTOCollection>();
                return content;
            }
        }

        /// <summary>
        /// GetUsers
        /// </summary>
        /// <response code="200">OK</response>
        /// <response code="400">Error</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="500">Internal Server Error</response>
        public async Task<KLOpenAPI_DataResponseCatalogIdentityUserDTOCollection> GetUsers(KLOpenAPI_CatalogIdentifierParameter body)
        {
            try
            {
                // Takes the same parameter type as GetGroups; only the path and the response type
                // differ.
                return await _baseUrl
                    .AppendPathSegment("/api/V1_AppsAPI/GetUsers")
                    .WithHeader("TempIdentityToken", _apiToken)
                    .PostJsonAsync(body)
                    .ReceiveJson<KLOpenAPI_DataResponseCatalogIdentityUserDTOCollection>();
            }
            catch (FlurlHttpException ex) when (ex.Call?.Response != null)
            {
                var content = await ex.GetResponseJsonAsync<KLOpenAPI_DataResponseCatalogIdentityUserDTOCollection>();
                return content;
            }
        }

        /// <summary>
        /// SyncCatalog
        /// </summary>
        /// <response code="200">OK</response>
        /// <response code="400">Error</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="500">Internal Server Error</response>
        public async Task<KLOpenAPI_DataResponseCatalogSyncDTO> SyncCatalog(KLOpenAPI_CatalogIdentifierParameter body)
        {
            try
            {
                // Another catalog-identifier call, but it returns a single sync result object
                // rather than a collection.
                return await _baseUrl
                    .AppendPathSegment("/api/V1_AppsAPI/SyncCatalog")
                    .WithHeader("TempIdentityToken", _apiToken)
                    .PostJsonAsync(body)
                    .ReceiveJson<KLOpenAPI_DataResponseCatalogSyncDTO>();
            }
            catch (FlurlHttpException ex) when (ex.Call?.Response != null)
            {
                var content = await ex.GetResponseJsonAsync<KLOpenAPI_DataResponseCatalogSyncDTO>();
                return content;
            }
        }
    }
}
