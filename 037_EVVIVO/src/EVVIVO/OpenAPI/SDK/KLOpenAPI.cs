/*
 * Gathers the six endpoint wrappers behind one object, building each from the same base URL and
 * token so every call made through it goes to one server with one identity. The values reach the
 * wrappers only at construction, so reassigning _baseUrl or _apiToken later would not reach them,
 * though a caller can swap any wrapper through its public setter.
 */
namespace EVVIVO.OpenAPI.SDK
{
    public class KLOpenAPI
    {
        private string _apiToken { get; set; }
        private string _baseUrl { get; set; } = "";

        // Wrappers initialization
        public KLOpenAPI_V2_RepositoryAPI V2_RepositoryAPI { get; set; }
        public KLOpenAPI_V1_LearnAPI V1_LearnAPI { get; set; }
        public KLOpenAPI_V1_AppsAPI V1_AppsAPI { get; set; }
        public KLOpenAPI_V1_BatchAPI V1_BatchAPI { get; set; }
        public KLOpenAPI_V1_ProcessingAPI V1_ProcessingAPI { get; set; }
        public KLOpenAPI_V1_RepositoryAPI V1_RepositoryAPI { get; set; }

        public KLOpenAPI(string baseUrl, string apiToken)
        {
            _baseUrl = baseUrl;
            _apiToken = apiToken;
            V2_RepositoryAPI =  new KLOpenAPI_V2_RepositoryAPI(_baseUrl, _apiToken);
            V1_LearnAPI =  new KLOpenAPI_V1_LearnAPI(_baseUrl, _apiToken);
            V1_AppsAPI =  new KLOpenAPI_V1_AppsAPI(_baseUrl, _apiToken);
            V1_BatchAPI =  new KLOpenAPI_V1_BatchAPI(_baseUrl, _apiToken);
            V1_ProcessingAPI =  new KLOpenAPI_V1_ProcessingAPI(_baseUrl, _apiToken);
            V1_RepositoryAPI =  new KLOpenAPI_V1_RepositoryAPI(_baseUrl, _apiToken);
        }
    }
}
