#pragma warning disable 114, 108
#pragma warning disable 8603
#pragma warning disable 8618
#pragma warning disable 8625
#pragma warning disable 8765
#pragma warning disable  CS8073

namespace EVVIVO.OpenAPI.SDK
{
    using System = global::System;

    public class KLOpenAPI_CatalogDTO
    {
        public string CatalogTypeId { get; set; }

        public string CatalogTypeNameKey { get; set; }

        public string CatalogName { get; set; }

        public string CatalogId { get; set; }

        /// <summary>
        /// CatalogFeatures and FactoryFeatures are plain string lists, so they keep order and
        /// duplicates as given.
        /// </summary>
        public System.Collections.Generic.List<string> CatalogFeatures { get; set; }

        public System.Collections.Generic.List<string> FactoryFeatures { get; set; }

        public System.Collections.Generic.Dictionary<string, string> CatalogMetadata { get; set; }
    }

    public class KLOpenAPI_CatalogIdentityBaseDTO
    {
        public string Token { get; set; }

        public string CatalogId { get; set; }

        public string DisplayName { get; set; }
    }

    /// <summary>
    /// Repeats Token, CatalogId and DisplayName from KLOpenAPI_CatalogIdentityBaseDTO and adds
    /// Email. It does not derive from that class, so a user DTO cannot be used where the base type
    /// is expected.
    /// </summary>
    public class KLOpenAPI_CatalogIdentityUserDTO
    {
        public string Token { get; set; }

        public string CatalogId { get; set; }

        public string DisplayName { get; set; }

        public string Email { get; set; }
    }

    public class KLOpenAPI_CatalogIdentifierParameter
    {
        public string CatalogId { get; set; }
    }

    public class KLOpenAPI_DataResponseCatalogDTOCollection
    {
        public System.Collections.Generic.List<KLOpenAPI_CatalogDTO> Data { get; set; }

        public bool Success { get; set; }
    }

    public class KLOpenAPI_DataResponseCatalogIdentityBaseDTOCollection
    {
        public System.Collections.Generic.List<KLOpenAPI_CatalogIdentityBaseDTO> Data { get; set; }

        public bool Success { get; set; }
    }

    public class KLOpenAPI_DataResponseCatalogIdentityUserDTOCollection
    {
        public System.Collections.Generic.List<KLOpenAPI_CatalogIdentityUserDTO> Data { get; set; }

        public bool Success { get; set; }
    }

    public class KLOpenAPI_DataResponseCatalogSyncDTO
    {
        public KLOpenAPI_DataResponseCatalogSyncDTO_Data Data { get; set; }

        public bool Success { get; set; }
    }

    /// <summary>
    /// One metadata entry, addressed by Bucket plus Key. The batch, document and page metadata
    /// parameters below all use lists of this same shape.
    /// </summary>
    public class KLOpenAPI_MetadataValueDTO
    {
        public string Bucket { get; set; }
        public string Key { get; set; }
        public string Value { get; set; }
    }

    /// <summary>
    /// The batch token that KLOpenAPI_DataResponseBatchToken returns as Data. The batch requests in
    /// this file take it as BatchToken, and it carries LockId and LocationId alongside BatchId.
    /// </summary>
    public class KLOpenAPI_BatchTokenDTO
    {
        public string BatchId { get; set; }
        public string LockId { get; set; }
        public string LocationId { get; set; }
    }

    public class KLOpenAPI_BatchIdentifierParameter
    {
        public string BatchId { get; set; }
    }

    /// <summary>
    /// Each identifier parameter adds one level under the same batch token: a document adds
    /// DocumentId, a document file adds DocumentFileId, and a page adds PageId.
    /// </summary>
    public class KLOpenAPI_DocumentIdentifierParameter
    {
        public KLOpenAPI_BatchTokenDTO BatchToken { get; set; }
        public string DocumentId { get; set; }
    }

    public class KLOpenAPI_DocumentFileIdentifierParameter
    {
        public KLOpenAPI_BatchTokenDTO BatchToken { get; set; }
        public string DocumentId { get; set; }
        public string DocumentFileId { get; set; }
    }

    /// <summary>
    /// NewIndex is an int and is 0 when unset.
    /// </summary>
    public class KLOpenAPI_ReorderDocumentParameter
    {
        public KLOpenAPI_BatchTokenDTO BatchToken { get; set; }
        public string DocumentId { get; set; }
        public int NewIndex { get; set; }
    }

    public class KLOpenAPI_ReorderPageParameter
    {
        public KLOpenAPI_BatchTokenDTO BatchToken { get; set; }
        public string DocumentId { get; set; }
        public string PageId { get; set; }
        public int NewIndex { get; set; }
    }

    public class KLOpenAPI_PageIdentifierParameter
    {
        public KLOpenAPI_BatchTokenDTO BatchToken { get; set; }
        public string DocumentId { get; set; }
        public string PageId { get; set; }
    }

    /// <summary>
    /// The batch, document and page metadata parameters carry the same Metadata list type. They
    /// differ only in how many ids locate the target.
    /// </summary>
    public class KLOpenAPI_BatchMetadataAPIParameter
    {
        public KLOpenAPI_BatchTokenDTO BatchToken { get; set; }
        public System.Collections.Generic.List<KLOpenAPI_MetadataValueDTO> Metadata { get; set; }
    }

    public class KLOpenAPI_DocumentMetadataAPIParameter
    {
        public KLOpenAPI_BatchTokenDTO BatchToken { get; set; }
        public string DocumentId { get; set; }
        public System.Collections.Generic.List<KLOpenAPI_MetadataValueDTO> Metadata { get; set; }
    }

    public class KLOpenAPI_PageMetadataAPIParameter
    {
        public KLOpenAPI_BatchTokenDTO BatchToken { get; set; }
        public string DocumentId { get; set; }
        public string PageId { get; set; }
        public System.Collections.Generic.List<KLOpenAPI_MetadataValueDTO> Metadata { get; set; }
    }

    /// <summary>
    /// Hash and Identifier name a batch file. This type is both the Data of
    /// KLOpenAPI_DataResponseBatchFileDTO and the Info of the document and page file inputs, so a
    /// value taken from that response fits Info without conversion.
    /// </summary>
    public class KLOpenAPI_BatchFileIdentifierDTO
    {
        public string Hash { get; set; }
        public string Identifier { get; set; }
    }

    public class KLOpenAPI_DataResponseBatchProjection
    {
        public KLOpenAPI_DataResponseBatchProjection_Data Data { get; set; }

        public bool Success { get; set; }
    }

    public class KLOpenAPI_DataResponseBatchFileDTO
    {
        public KLOpenAPI_BatchFileIdentifierDTO Data { get; set; }

        public bool Success { get; set; }
    }

    public class KLOpenAPI_DataResponseBatchToken
    {
        public KLOpenAPI_BatchTokenDTO Data { get; set; }

        public bool Success { get; set; }
    }

    /// <summary>
    /// Same shape as KLOpenAPI_PageFileInputParameter, except that it has DocumentId where that
    /// class has PageId. LengthHint is an int and is 0 when unset.
    /// </summary>
    public class KLOpenAPI_DocumentFileInputParameter
    {
        public string DocumentId { get; set; }
        public System.Collections.Generic.List<KLOpenAPI_MetadataValueDTO> MetadataToSet { get; set; }
        public KLOpenAPI_BatchFileIdentifierDTO Info { get; set; }
        public string FileNameHint { get; set; }
        public int LengthHint { get; set; }
    }

    public class KLOpenAPI_PageFileInputParameter
    {
        public string PageId { get; set; }
        public System.Collections.Generic.List<KLOpenAPI_MetadataValueDTO> MetadataToSet { get; set; }
        public KLOpenAPI_BatchFileIdentifierDTO Info { get; set; }
        public string FileNameHint { get; set; }
        public int LengthHint { get; set; }
    }

    public class KLOpenAPI_AddDocumentsParameter
    {
        public KLOpenAPI_BatchTokenDTO BatchToken { get; set; }
        public System.Collections.Generic.List<KLOpenAPI_DocumentFileInputParameter> Documents { get; set; }
    }

    public class KLOpenAPI_AddDocumentPagesParameter
    {
        public KLOpenAPI_BatchTokenDTO BatchToken { get; set; }
        public string DocumentId { get; set; }
        public System.Collections.Generic.List<KLOpenAPI_PageFileInputParameter> Pages { get; set; }
    }

    /// <summary>
    /// The token and ids locate the target document file, and DocumentFileType uses its own nested
    /// type.
    /// </summary>
    public class KLOpenAPI_AddDocumentFilePayloadParameter
    {
        public KLOpenAPI_BatchTokenDTO BatchToken { get; set; }
        public string DocumentId { get; set; }
        public string DocumentFileId { get; set; }
        public KLOpenAPI_AddDocumentFilePayloadParameter_DocumentFileType DocumentFileType { get; set; }
    }

    /// <summary>
    /// Pairs the File with its payload. KLOpenAPI_AddBatchFileParameter below does the same for
    /// batch-level files, where the payload needs only the token and an Identifier.
    /// </summary>
    public class KLOpenAPI_AddDocumentFileParameter
    {
        public FileParameter File { get; set; }
        public KLOpenAPI_AddDocumentFilePayloadParameter Payload { get; set; }
    }

    public class KLOpenAPI_AddBatchFilePayloadParameter
    {
        public KLOpenAPI_BatchTokenDTO BatchToken { get; set; }
        public string Identifier { get; set; }
    }

    public class KLOpenAPI_AddBatchFileParameter
    {
        public FileParameter File { get; set; }
        public KLOpenAPI_AddBatchFilePayloadParameter Payload { get; set; }
    }
}
