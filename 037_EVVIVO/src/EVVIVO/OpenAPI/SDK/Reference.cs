/*
 * Declares plain data classes for the requests, results and error bodies of repository operations
 * on content-type fields, content-type permissions, documents, metadata and saved searches. No
 * class has methods or constructors. Each is a set of public auto-properties that callers fill and
 * read directly, so nothing here validates, copies or sets defaults beyond what the language does.
 * Every error class has the same shape: a Success flag plus a list of message entries, each with a
 * MessageKey and an untyped Data value. Result classes carry a Success flag and, for some
 * operations, a Data value of their own type.
 */
namespace EVVIVO.OpenAPI.SDK {
    
    
    /// <summary>
    /// No initializers are present, so a new instance has Messages set to null and Success set to
    /// false. It therefore reports failure with no messages until something assigns both.
    /// </summary>
    public class V1_RepositoryAPI_SetContentTypeFieldLabel_Error {
        /// <summary>
        /// The list may be null, empty or hold repeated entries, since nothing here restricts it,
        /// so readers should null-check it before iterating.
        /// </summary>
        public System.Collections.Generic.List<V1_RepositoryAPI_SetContentTypeFieldLabel_Error_Messages> Messages { get; set; }
        public bool Success { get; set; }
    }
    
    /// <summary>
    /// Each message entry has its own Success flag, separate from the wrapper's flag. No code links
    /// the two, so an entry can say true inside a wrapper that says false.
    /// </summary>
    public class V1_RepositoryAPI_SetContentTypeFieldLabel_Error_Messages {
        /// <summary>
        /// Typed as object, so the compiler checks nothing about its shape, and the reader must
        /// inspect or cast the value before using it.
        /// </summary>
        public object Data { get; set; }
        public bool Success { get; set; }
        public string MessageKey { get; set; }
    }
    
    /// <summary>
    /// Has the same three properties as the label message entry above, but it is a distinct type.
    /// An instance of one cannot be assigned to a variable of the other without copying each
    /// property.
    /// </summary>
    public class V1_RepositoryAPI_SetContentTypeFieldEnabled_Error_Messages {
        public object Data { get; set; }
        public bool Success { get; set; }
        public string MessageKey { get; set; }
    }
    
    /// <summary>
    /// Shares its shape with the label error wrapper but has no common base type except object.
    /// Handling code shared across wrappers must therefore go through each type, reflection or
    /// dynamic access.
    /// </summary>
    public class V1_RepositoryAPI_SetContentTypeFieldEnabled_Error {
        public System.Collections.Generic.List<V1_RepositoryAPI_SetContentTypeFieldEnabled_Error_Messages> Messages { get; set; }
        public bool Success { get; set; }
    }
    
    public class V1_RepositoryAPI_SetContentTypeFieldVisible_Error_Messages {
        public object Data { get; set; }
        public bool Success { get; set; }
        public string MessageKey { get; set; }
    }
    
    public class V1_RepositoryAPI_SetContentTypeFieldVisible_Error {
        public System.Collections.Generic.List<V1_RepositoryAPI_SetContentTypeFieldVisible_Error_Messages> Messages { get; set; }
        public bool Success { get; set; }
    }
    
    public class V1_RepositoryAPI_SetContentTypeFieldSequence_Error_Messages {
        public object Data { get; set; }
        public bool Success { get; set; }
        public string MessageKey { get; set; }
    }
    
    public class V1_RepositoryAPI_SetContentTypeFieldSequence_Error {
        public System.Collections.Generic.List<V1_RepositoryAPI_SetContentTypeFieldSequence_Error_Messages> Messages { get; set; }
        public bool Success { get; set; }
    }
    
    public class V1_RepositoryAPI_SetContentTypeFieldStyleConfiguration_Error_Messages {
        public object Data { get; set; }
        public bool Success { get; set; }
        public string MessageKey { get; set; }
    }
    
    public class V1_RepositoryAPI_SetContentTypeFieldStyleConfiguration_Error {
        public System.Collections.Generic.List<V1_RepositoryAPI_SetContentTypeFieldStyleConfiguration_Error_Messages> Messages { get; set; }
        public bool Success { get; set; }
    }
    
    public class V1_RepositoryAPI_AddContentTypeFieldBehavior_Error_Messages {
        public object Data { get; set; }
        public bool Success { get; set; }
        public string MessageKey { get; set; }
    }
    
    public class V1_RepositoryAPI_AddContentTypeFieldBehavior_Error {
        public System.Collections.Generic.List<V1_RepositoryAPI_AddContentTypeFieldBehavior_Error_Messages> Messages { get; set; }
        public bool Success { get; set; }
    }
    
    public class V1_RepositoryAPI_SetContentTypeFieldBehaviorSequence_Error_Messages {
        public object Data { get; set; }
        public bool Success { get; set; }
        public string MessageKey { get; set; }
    }
    
    public class V1_RepositoryAPI_SetContentTypeFieldBehaviorSequence_Error {
        public System.Collections.Generic.List<V1_RepositoryAPI_SetContentTypeFieldBehaviorSequence_Error_Messages> Messages { get; set; }
        public bool Success { get; set; }
    }
    
    public class V1_RepositoryAPI_SetContentTypeFieldBehaviorConfiguration_Error_Messages {
        public object Data { get; set; }
        public bool Success { get; set; }
        public string MessageKey { get; set; }
    }
    
    public class V1_RepositoryAPI_SetContentTypeFieldBehaviorConfiguration_Error {
        public System.Collections.Generic.List<V1_RepositoryAPI_SetContentTypeFieldBehaviorConfiguration_Error_Messages> Messages { get; set; }
        public bool Success { get; set; }
    }
    
    /// <summary>
    /// Data starts as null, so a result with no identities may carry either null or an empty list,
    /// depending on what filled it. Callers that only need a count should treat both the same.
    /// </summary>
    public class V1_RepositoryAPI_GetIdentitiesWithAccessToContentType_Result {
        public System.Collections.Generic.List<string> Data { get; set; }
        public bool Success { get; set; }
    }
    
    public class V1_RepositoryAPI_GetIdentitiesWithAccessToContentType_Error_Messages {
        public object Data { get; set; }
        public bool Success { get; set; }
        public string MessageKey { get; set; }
    }
    
    public class V1_RepositoryAPI_GetIdentitiesWithAccessToContentType_Error {
        public System.Collections.Generic.List<V1_RepositoryAPI_GetIdentitiesWithAccessToContentType_Error_Messages> Messages { get; set; }
        public bool Success { get; set; }
    }
    
    public class V1_RepositoryAPI_GetContentTypesAccessibleByIdentity_Error_Messages {
        public object Data { get; set; }
        public bool Success { get; set; }
        public string MessageKey { get; set; }
    }
    
    public class V1_RepositoryAPI_GetContentTypesAccessibleByIdentity_Error {
        public System.Collections.Generic.List<V1_RepositoryAPI_GetContentTypesAccessibleByIdentity_Error_Messages> Messages { get; set; }
        public bool Success { get; set; }
    }
    
    /// <summary>
    /// Has no payload, only a flag. Because bool defaults to false, an instance whose flag was
    /// never assigned reads as a failure.
    /// </summary>
    public class V1_RepositoryAPI_AddContentTypePermissionForUser_Result {
        public bool Success { get; set; }
    }
    
    public class V1_RepositoryAPI_AddContentTypePermissionForUser_Error_Messages {
        public object Data { get; set; }
        public bool Success { get; set; }
        public string MessageKey { get; set; }
    }
    
    public class V1_RepositoryAPI_AddContentTypePermissionForUser_Error {
        public System.Collections.Generic.List<V1_RepositoryAPI_AddContentTypePermissionForUser_Error_Messages> Messages { get; set; }
        public bool Success { get; set; }
    }
    
    public class V1_RepositoryAPI_RemoveContentTypePermissionForUser_Result {
        public bool Success { get; set; }
    }
    
    public class V1_RepositoryAPI_RemoveContentTypePermissionForUser_Error_Messages {
        public object Data { get; set; }
        public bool Success { get; set; }
        public string MessageKey { get; set; }
    }
    
    public class V1_RepositoryAPI_RemoveContentTypePermissionForUser_Error {
        public System.Collections.Generic.List<V1_RepositoryAPI_RemoveContentTypePermissionForUser_Error_Messages> Messages { get; set; }
        public bool Success { get; set; }
    }
    
    /// <summary>
    /// Groups untyped lists by the kind named on each property. The elements are object, so the
    /// compiler does not stop, for example, a string from being added to IntegerParameters.
    /// </summary>
    public class V1_RepositoryAPI_UploadDocument_param_Payload_ParameterList {
        public System.Collections.Generic.List<object> BooleanParameters { get; set; }
        public System.Collections.Generic.List<object> IntegerParameters { get; set; }
        public System.Collections.Generic.List<object> StringParameters { get; set; }
        public System.Collections.Generic.List<object> StringEncryptedParameters { get; set; }
        public System.Collections.Generic.List<object> StringArrayParameters { get; set; }
        public System.Collections.Generic.List<object> DateTimeParameters { get; set; }
        /// <summary>
        /// Elements are object references, so a byte array added here is the same array the caller
        /// holds, and later edits to it show through this list.
        /// </summary>
        public System.Collections.Generic.List<object> ByteArrayParameters { get; set; }
        public System.Collections.Generic.List<object> DecimalParameters { get; set; }
    }
    
    /// <summary>
    /// Every member starts as null, so callers must set each value the upload needs before the
    /// payload is used.
    /// </summary>
    public class V1_RepositoryAPI_UploadDocument_param_Payload {
        public string ContentTypeId { get; set; }
        public string InternalId { get; set; }
        public string FileName { get; set; }
        /// <summary>
        /// Keys are unique. Assigning through the indexer with an existing key replaces its value,
        /// while Add with a duplicate key throws ArgumentException, and a null key is rejected
        /// either way.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> Metadata { get; set; }
        /// <summary>
        /// This object starts as null, and its eight lists are also null until created. Adding a
        /// parameter needs both levels allocated first, for example ParameterList = new
        /// V1_RepositoryAPI_UploadDocument_param_Payload_ParameterList { StringParameters = new
        /// List&lt;object&gt;() }.
        /// </summary>
        public V1_RepositoryAPI_UploadDocument_param_Payload_ParameterList ParameterList { get; set; }
    }
    
    /// <summary>
    /// Has its own Success flag besides the outer result's flag. Nothing keeps the two in step, so
    /// an outer true with an inner false can be represented.
    /// </summary>
    public class V1_RepositoryAPI_UploadDocument_Result_Data {
        public bool Success { get; set; }
        public string UploadLocation { get; set; }
    }
    
    /// <summary>
    /// Data starts as null, so reading UploadLocation needs a null check on Data first, or a
    /// null-conditional access such as result.Data?.UploadLocation.
    /// </summary>
    public class V1_RepositoryAPI_UploadDocument_Result {
        public V1_RepositoryAPI_UploadDocument_Result_Data Data { get; set; }
        public bool Success { get; set; }
    }
    
    public class V1_RepositoryAPI_UploadDocument_Error_Messages {
        public object Data { get; set; }
        public bool Success { get; set; }
        public string MessageKey { get; set; }
    }
    
    public class V1_RepositoryAPI_UploadDocument_Error {
        public System.Collections.Generic.List<V1_RepositoryAPI_UploadDocument_Error_Messages> Messages { get; set; }
        public bool Success { get; set; }
    }
    
    public class V1_RepositoryAPI_DownloadDocument_Error_Messages {
        public object Data { get; set; }
        public bool Success { get; set; }
        public string MessageKey { get; set; }
    }
    
    public class V1_RepositoryAPI_DownloadDocument_Error {
        public System.Collections.Generic.List<V1_RepositoryAPI_DownloadDocument_Error_Messages> Messages { get; set; }
        public bool Success { get; set; }
    }
    
    /// <summary>
    /// Carries only a flag, like the permission results above, so success or failure is the whole
    /// answer.
    /// </summary>
    public class V1_RepositoryAPI_SendDocumentToRecycleBin_Result {
        public bool Success { get; set; }
    }
    
    public class V1_RepositoryAPI_SendDocumentToRecycleBin_Error_Messages {
        public object Data { get; set; }
        public bool Success { get; set; }
        public string MessageKey { get; set; }
    }
    
    public class V1_RepositoryAPI_SendDocumentToRecycleBin_Error {
        public System.Collections.Generic.List<V1_RepositoryAPI_SendDocumentToRecycleBin_Error_Messages> Messages { get; set; }
        public bool Success { get; set; }
    }
    
    public class V1_RepositoryAPI_GetMetadata_Error_Messages {
        public object Data { get; set; }
        public bool Success { get; set; }
        public string MessageKey { get; set; }
    }
    
    public class V1_RepositoryAPI_GetMetadata_Error {
        public System.Collections.Generic.List<V1_RepositoryAPI_GetMetadata_Error_Messages> Messages { get; set; }
        public bool Success { get; set; }
    }
    
    /// <summary>
    /// Has no field that echoes the stored metadata back. A caller that needs the stored values
    /// must read them through a separate request.
    /// </summary>
    public class V1_RepositoryAPI_UpsertDocumentMetadata_Result {
        public bool Success { get; set; }
    }
    
    public class V1_RepositoryAPI_UpsertDocumentMetadata_Error_Messages {
        public object Data { get; set; }
        public bool Success { get; set; }
        public string MessageKey { get; set; }
    }
    
    public class V1_RepositoryAPI_UpsertDocumentMetadata_Error {
        public System.Collections.Generic.List<V1_RepositoryAPI_UpsertDocumentMetadata_Error_Messages> Messages { get; set; }
        public bool Success { get; set; }
    }
    
    public class V1_RepositoryAPI_GetSavedSearches_Error_Messages {
        public object Data { get; set; }
        public bool Success { get; set; }
        public string MessageKey { get; set; }
    }
    
    public class V1_RepositoryAPI_GetSavedSearches_Error {
        public System.Collections.Generic.List<V1_RepositoryAPI_GetSavedSearches_Error_Messages> Messages { get; set; }
        public bool Success { get; set; }
    }
    
    /// <summary>
    /// Same entry shape as every other message class here. Data stays null unless assigned, so
    /// consumers that read it should allow for null.
    /// </summary>
    public class V1_RepositoryAPI_RunSavedSearch_Error_Messages {
        public object Data { get; set; }
        public bool Success { get; set; }
        public string MessageKey { get; set; }
    }
    
    /// <summary>
    /// The last error wrapper in the namespace. Like the rest, its Success flag defaults to false
    /// and its Messages list defaults to null until set.
    /// </summary>
    public class V1_RepositoryAPI_RunSavedSearch_Error {
        public System.Collections.Generic.List<V1_RepositoryAPI_RunSavedSearch_Error_Messages> Messages { get; set; }
        public bool Success { get; set; }
    }
}
