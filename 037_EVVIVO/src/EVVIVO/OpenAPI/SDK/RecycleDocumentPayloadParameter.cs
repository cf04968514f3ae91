/*
 * Request data naming a document and a destination id. Extra string properties go in
 * OptionalProperties, which is null until assigned.
 */
namespace EVVIVO.OpenAPI.SDK
{
    using System = global::System;

    public class KLOpenAPI_RecycleDocumentPayloadParameter
    {
        public string DestinationId { get; set; }

        public string DocumentId { get; set; }

        public System.Collections.Generic.Dictionary<string, string> OptionalProperties { get; set; }
    }
}
