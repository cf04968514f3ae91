/*
 * Describes one file of a page in a document of a batch projection: its id, name, extension, size,
 * location hash, type and metadata. Metadata is keyed twice, from an outer key to an inner
 * string-to-string map, so a value is read as Metadata[outer][inner].
 */
namespace EVVIVO.OpenAPI.SDK
{
    using System = global::System;

    public class KLOpenAPI_DataResponseBatchProjection_Data_Documents_Pages_PageFiles
    {
        public string Id { get; set; }

        public string FileName { get; set; }

        public string Extension { get; set; }

        public int FileSize { get; set; }

        public string LocationHash { get; set; }

        public KLOpenAPI_DataResponseBatchProjection_Data_Documents_Pages_PageFiles_Type Type { get; set; }

        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>> Metadata { get; set; }
    }
}
