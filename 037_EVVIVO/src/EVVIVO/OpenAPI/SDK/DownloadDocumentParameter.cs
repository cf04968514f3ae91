/*
 * Request data naming one document by its id together with a search catalog id.
 */
namespace EVVIVO.OpenAPI.SDK
{
    using System = global::System;

    public class KLOpenAPI_DownloadDocumentParameter
    {
        public string SearchCatalogId { get; set; }

        public string DocumentId { get; set; }
    }
}
