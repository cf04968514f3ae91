/*
 * Metadata request and response data. A read names a connector and an item. An upsert names a
 * connector and a document and carries a list of metadata entries. The response pairs its Data
 * payload with a Success flag.
 */
namespace EVVIVO.OpenAPI.SDK
{
    using System = global::System;

    public class KLOpenAPI_GetMetadataParameter
    {
        public string ConnectorId { get; set; }

        public string ItemId { get; set; }
    }

    public class KLOpenAPI_DataResponseMetadataItemDTO
    {
        public KLOpenAPI_DataResponseMetadataItemDTO_Data Data { get; set; }

        public bool Success { get; set; }
    }

    public class KLOpenAPI_UpsertDocumentMetadataParameter
    {
        public string ConnectorId { get; set; }

        public string DocumentId { get; set; }

        public System.Collections.Generic.List<KLOpenAPI_UpsertDocumentMetadataParameter_Metadata> Metadata { get; set; }
    }
}
