/*
 * Wraps the V1_RepositoryAPI endpoints of a remote repository service in typed asynchronous calls
 * built on Flurl, and declares data classes for fingerprint requests and results. Every call joins
 * the base URL held by the client with a fixed endpoint path and adds the stored token as a
 * TempIdentityToken header. It then posts nothing, a JSON body or a multipart form, and
 * deserialises the JSON reply into a result class. The two values given to the constructor are the
 * only state the calls share, and no call changes them, so one instance serves any number of calls
 * with no setup step. An error reply that has a body is returned as a result object rather than
 * thrown. Downloads return a stream tagged with a file name, and on failure that name is "error".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Flurl;
using Flurl.Http;


namespace EVVIVO.OpenAPI.SDK
{
    using System.IO;

    /// <summary>
    /// Holds the address and token for one server and gives one method per endpoint. Only the
    /// constructor assigns the two private properties, so pointing at another server or using
    /// another token needs a new instance.
    /// </summary>
    public class KLOpenAPI_V1_RepositoryAPI
    {
        /// <summary>
        /// Sent unchanged as the TempIdentityToken header value on every request. Nothing in this
        /// class checks, renews or clears it.
        /// </summary>
        private string _apiToken { get; set; }
        private string _baseUrl { get; set; } = "";

        /// <summary>
        /// Neither argument is checked here, so a malformed base URL only causes a failure when the
        /// first request is built or sent.
        /// </summary>
        public KLOpenAPI_V1_RepositoryAPI(string baseUrl, string apiToken)
        {
            this._baseUrl = baseUrl;
            this._apiToken = apiToken;
        }
    
        /// <summary>
        /// Gets all configured destinations.
        /// </summary>
        public async Task<KLOpenAPI_DataResponseRepositoryConnectorDTOCollection> GetDestinations()
        {
            try 
            {
                // Posts with no body, so the token header is the only input this endpoint gets.
                // Flurl throws FlurlHttpException for a non-success status before ReceiveJson
                // runs, and that exception is what sends an error reply into the catch below.
                KLOpenAPI_DataResponseRepositoryConnectorDTOCollection result = await _baseUrl.AppendPathSegment("/api/V1_RepositoryAPI/GetDestinations").WithHeader("TempIdentityToken",_apiToken).PostAsync().ReceiveJson<KLOpenAPI_DataResponseRepositoryConnectorDTOCollection>();
                return result;
            }
            catch (FlurlHttpException ex) when (ex.Call?.Response != null)
            { 
                // Only a FlurlHttpException with a reply is caught: a timeout or a failed connection
                // is passed on to the caller. When the reply body is not this result type, as on a
                // proxy error page, deserialising here throws again. Every other method in this
                // class handles errors the same way.
                var data=await ex.GetResponseJsonAsync<KLOpenAPI_DataResponseRepositoryConnectorDTOCollection>();
                // The error body comes back looking like a normal result, so callers cannot use
                // exceptions to detect server-side failure and must inspect the returned object.
                // For example, a 401 reply whose JSON fits this type reaches the caller the same
                // way a 200 reply would.
                return data;
            }
        }
    
        /// <summary>
        /// Gets all configured sources.
        /// </summary>
        public async Task<KLOpenAPI_DataResponseRepositoryConnectorDTOCollection> GetSources()
        {
            try 
            {
                // Has the same shape as GetDestinations and returns the same collection type,
                // differing only in the endpoint path. Like the call above, it posts no body.
                KLOpenAPI_DataResponseRepositoryConnectorDTOCollection result = await _baseUrl.AppendPathSegment("/api/V1_RepositoryAPI/GetSources").WithHeader("TempIdentityToken",_apiToken).PostAsync().ReceiveJson<KLOpenAPI_DataResponseRepositoryConnectorDTOCollection>();
                return result;
            }
            catch (FlurlHttpException ex) when (ex.Call?.Response != null)
            { 
                var data=await ex.GetResponseJsonAsync<KLOpenAPI_DataResponseRepositoryConnectorDTOCollection>();
                return data;
            }
        }
    
        /// <summary>
        /// Gets all content types
        /// </summary>
        public async Task<KLOpenAPI_DataResponseContentTypeDTOCollection> GetContentTypes()
        {
            try 
            {
                // This is the last of the three calls that post no body. Every method after it
                // sends a parameter object, as JSON or as a multipart form.
                KLOpenAPI_DataResponseContentTypeDTOCollection result = await _baseUrl.AppendPathSegment("/api/V1_RepositoryAPI/GetContentTypes").WithHeader("TempIdentityToken",_apiToken).PostAsync().ReceiveJson<KLOpenAPI_DataResponseContentTypeDTOCollection>();
                return result;
            }
            catch (FlurlHttpException ex) when (ex.Call?.Response != null)
            { 
                var data=await ex.GetResponseJsonAsync<KLOpenAPI_DataResponseContentTypeDTOCollection>();
                return data;
            }
        }
    
        /// <summary>
        /// Gets all content types from a given connector node.
        /// </summary>
        /// <param name="body">Payload</param>
        public async Task<KLOpenAPI_DataResponseContentTypeDTOCollection> GetContentTypesByDestination(KLOpenAPI_RepositoryConnectorDTO body)
        {
            try 
            {
                // Flurl serialises the parameter object to JSON and sends it as the request
                // content. Its property names become the JSON keys the server reads, so renaming a
                // property in that class changes the request.
                KLOpenAPI_DataResponseContentTypeDTOCollection result = await _baseUrl.AppendPathSegment("/api/V1_RepositoryAPI/GetContentTypesByDestination").WithHeader("TempIdentityToken",_apiToken).PostJsonAsync( body).ReceiveJson<KLOpenAPI_DataResponseContentTypeDTOCollection>();
                return result;
            }
            catch (FlurlHttpException ex) when (ex.Call?.Response != null)
            { 
                var data=await ex.GetResponseJsonAsync<KLOpenAPI_DataResponseContentTypeDTOCollection>();
                return data;
            }
        }
    
        /// <summary>
        /// Create a content type
        /// </summary>
        /// <param name="body">Payload</param>
        public async Task<KLOpenAPI_DataResponseContentTypeDTO> AddContentType(KLOpenAPI_AddContentTypeParameter body)
        {
            try 
            {
                // Returns a single content type response rather than a collection. The two setters
                // that follow return the same type, so one handler can process the reply of any of
                // these three calls.
                KLOpenAPI_DataResponseContentTypeDTO result = await _baseUrl.AppendPathSegment("/api/V1_RepositoryAPI/AddContentType").WithHeader("TempIdentityToken",_apiToken).PostJsonAsync( body).ReceiveJson<KLOpenAPI_DataResponseContentTypeDTO>();
                return result;
            }
            catch (FlurlHttpException ex) when (ex.Call?.Response != null)
            { 
                var data=await ex.GetResponseJsonAsync<KLOpenAPI_DataResponseContentTypeDTO>();
                return data;
            }
        }
    
        /// <summary>
        /// Set the display name for a content type
        /// </summary>
        /// <param name="body">Payload</param>
        public async Task<KLOpenAPI_DataResponseContentTypeDTO> SetContentTypeDisplayName(KLOpenAPI_SetContentTypeDisplayNameParameter body)
        {
            try 
            {
                // Sends one parameter object per change and returns the content type response
                // type. Nothing here combines several changes into one request.
                KLOpenAPI_DataResponseContentTypeDTO result = await _baseUrl.AppendPathSegment("/api/V1_RepositoryAPI/SetContentTypeDisplayName").WithHeader("TempIdentityToken",_apiToken).PostJsonAsync( body).ReceiveJson<KLOpenAPI_DataResponseContentTypeDTO>();
                return result;
            }
            catch (FlurlHttpException ex) when (ex.Call?.Response != null)
            { 
                var data=await ex.GetResponseJsonAsync<KLOpenAPI_DataResponseContentTypeDTO>();
                return data;
            }
        }
    
        /// <summary>
        /// Set whether a given content type is visible
        /// </summary>
        /// <param name="body">Payload</param>
        public async Task<KLOpenAPI_DataResponseContentTypeDTO> SetContentTypeVisible(KLOpenAPI_SetContentTypeVisibleParameter body)
        {
            try 
            {
                // Has the same pattern as the display-name setter, with its own path and parameter
                // class.
                KLOpenAPI_DataResponseContentTypeDTO result = await _baseUrl.AppendPathSegment("/api/V1_RepositoryAPI/SetContentTypeVisible").WithHeader("TempIdentityToken",_apiToken).PostJsonAsync( body).ReceiveJson<KLOpenAPI_DataResponseContentTypeDTO>();
                return result;
            }
            catch (FlurlHttpException ex) when (ex.Call?.Response != null)
            { 
                var data=await ex.GetResponseJsonAsync<KLOpenAPI_DataResponseContentTypeDTO>();
                return data;
            }
        }
    
        /// <summary>
        /// Add a new field definition to a content type
        /// </summary>
        /// <param name="body">Payload</param>
        public async Task<KLOpenAPI_DataResponseContentTypeFieldDefinitionDTO> AddContentTypeField(KLOpenAPI_AddContentTypeFieldParameter body)
        {
            try 
            {
                // This method and the six after it all return
                // KLOpenAPI_DataResponseContentTypeFieldDefinitionDTO. They differ only in
                // endpoint path and parameter class, so a change to error handling has to be
                // repeated in each of them.
                KLOpenAPI_DataResponseContentTypeFieldDefinitionDTO result = await _baseUrl.AppendPathSegment("/api/V1_RepositoryAPI/AddContentTypeField").WithHeader("TempIdentityToken",_apiToken).PostJsonAsync( body).ReceiveJson<KLOpenAPI_DataResponseContentTypeFieldDefinitionDTO>();
                return result;
            }
            catch (FlurlHttpException ex) when (ex.Call?.Response != null)
            { 
                var data=await ex.GetResponseJsonAsync<KLOpenAPI_DataResponseContentTypeFieldDefinitionDTO>();
                return data;
            }
        }
    
        /// <summary>
        /// Update the field style
        /// </summary>
        /// <param name="body">Payload</param>
        public async Task<KLOpenAPI_DataResponseContentTypeFieldDefinitionDTO> SetContentTypeFieldStyle(KLOpenAPI_SetContentTypeFieldStyleParameter body)
        {
            try 
            {
                // Posts the style parameter object as JSON. The setters that follow for label,
                // enabled state, visibility and sequence use the same request and reply pattern.
                KLOpenAPI_DataResponseContentTypeFieldDefinitionDTO result = await _baseUrl.AppendPathSegment("/api/V1_RepositoryAPI/SetContentTypeFieldStyle").WithHeader("TempIdentityToken",_apiToken).PostJsonAsync( body).ReceiveJson<KLOpenAPI_DataResponseContentTypeFieldDefinitionDTO>();
                return result;
            }
            catch (FlurlHttpException ex) when (ex.Call?.Response != null)
            { 
                var data=await ex.GetResponseJsonAsync<KLOpenAPI_DataResponseContentTypeFieldDefinitionDTO>();
                return data;
            }
        }
    
        /// <summary>
        /// Update the field label
        /// </summary>
        /// <param name="body">Payload</param>
        public async Task<KLOpenAPI_DataResponseContentTypeFieldDefinitionDTO> SetContentTypeFieldLabel(KLOpenAPI_SetContentTypeFieldLabelParameter body)
        {
            try 
            {
                KLOpenAPI_DataResponseContentTypeFieldDefinitionDTO result = await _baseUrl.AppendPathSegment("/api/V1_RepositoryAPI/SetContentTypeFieldLabel").WithHeader("TempIdentityToken",_apiToken).PostJsonAsync( body).ReceiveJson<KLOpenAPI_DataResponseContentTypeFieldDefinitionDTO>();
                return result;
            }
            catch (FlurlHttpException ex) when (ex.Call?.Response != null)
            { 
                var data=await ex.GetResponseJsonAsync<KLOpenAPI_DataResponseContentTypeFieldDefinitionDTO>();
                return data;
            }
        }
    
        /// <summary>
        /// Update the field enabled status
        /// </summary>
        /// <param name="body">Payload</param>
        public async Task<KLOpenAPI_DataResponseContentTypeFieldDefinitionDTO> SetContentTypeFieldEnabled(KLOpenAPI_SetContentTypeFieldEnabledParameter body)
        {
            try 
            {
                KLOpenAPI_DataResponseContentTypeFieldDefinitionDTO result = await _baseUrl.AppendPathSegment("/api/V1_RepositoryAPI/SetContentTypeFieldEnabled").WithHeader("TempIdentityToken",_apiToken).PostJsonAsync( body).ReceiveJson<KLOpenAPI_DataResponseContentTypeFieldDefinitionDTO>();
                return result;
            }
            catch (FlurlHttpException ex) when (ex.Call?.Response != null)
            { 
                var data=await ex.GetResponseJsonAsync<KLOpenAPI_DataResponseContentTypeFieldDefinitionDTO>();
                return data;
            }
        }
    
        /// <summary>
        /// Update the field visible status
        /// </summary>
        /// <param name="body">Payload</param>
        public async Task<KLOpenAPI_DataResponseContentTypeFieldDefinitionDTO> SetContentTypeFieldVisible(KLOpenAPI_SetContentTypeFieldVisibleParameter body)
        {
            try 
            {
                KLOpenAPI_DataResponseContentTypeFieldDefinitionDTO result = await _baseUrl.AppendPathSegment("/api/V1_RepositoryAPI/SetContentTypeFieldVisible").WithHeader("TempIdentityToken",_apiToken).PostJsonAsync( body).ReceiveJson<KLOpenAPI_DataResponseContentTypeFieldDefinitionDTO>();
                return result;
            }
            catch (FlurlHttpException ex) when (ex.Call?.Response != null)
            { 
                var data=await ex.GetResponseJsonAsync<KLOpenAPI_DataResponseContentTypeFieldDefinitionDTO>();
                return data;
            }
        }
    
        /// <summary>
        /// Change the order of the fields.
        /// </summary>
        /// <param name="body">Payload</param>
        public async Task<KLOpenAPI_DataResponseContentTypeFieldDefinitionDTO> SetContentTypeFieldSequence(KLOpenAPI_SetContentTypeFieldSequenceParameter body)
        {
            try 
            {
                // Each call posts one sequence parameter object. Any reordering of several fields
                // depends on what that object holds, since this method sends exactly one request.
                KLOpenAPI_DataResponseContentTypeFieldDefinitionDTO result = await _baseUrl.AppendPathSegment("/api/V1_RepositoryAPI/SetContentTypeFieldSequence").WithHeader("TempIdentityToken",_apiToken).PostJsonAsync( body).ReceiveJson<KLOpenAPI_DataResponseContentTypeFieldDefinitionDTO>();
                return result;
            }
            catch (FlurlHttpException ex) when (ex.Call?.Response != null)
            { 
                var data=await ex.GetResponseJsonAsync<KLOpenAPI_DataResponseContentTypeFieldDefinitionDTO>();
                return data;
            }
        }
    
        /// <summary>
        /// Update the style configuration of a field
        /// </summary>
        /// <param name="body">Payload</param>
        public async Task<KLOpenAPI_DataResponseContentTypeFieldDefinitionDTO> SetContentTypeFieldStyleConfiguration(KLOpenAPI_SetContentTypeFieldStyleConfigurationParameter body)
        {
            try 
            {
                // Style configuration goes to its own endpoint, separate from the style call
                // above, with a different parameter class.
                KLOpenAPI_DataResponseContentTypeFieldDefinitionDTO result = await _baseUrl.AppendPathSegment("/api/V1_RepositoryAPI/SetContentTypeFieldStyleConfiguration").WithHeader("TempIdentityToken",_apiToken).PostJsonAsync( body).ReceiveJson<KLOpenAPI_DataResponseContentTypeFieldDefinitionDTO>();
                return result;
            }
            catch (FlurlHttpException ex) when (ex.Call?.Response != null)
            { 
                var data=await ex.GetResponseJsonAsync<KLOpenAPI_DataResponseContentTypeFieldDefinitionDTO>();
                return data;
            }
        }
    
        /// <summary>
        /// Configure a behavior for a field of a content type
        /// </summary>
        /// <param name="body">Payload</param>
        public async Task<KLOpenAPI_DataResponseConfiguredBehaviorDTO> AddContentTypeFieldBehavior(KLOpenAPI_AddContentTypeFieldBehaviorParameter body)
        {
            try 
            {
                // This method and the two below share KLOpenAPI_DataResponseConfiguredBehaviorDTO
                // as their result type. Each has its own parameter class.
                KLOpenAPI_DataResponseConfiguredBehaviorDTO result = await _baseUrl.AppendPathSegment("/api/V1_RepositoryAPI/AddContentTypeFieldBehavior").WithHeader("TempIdentityToken",_apiToken).PostJsonAsync( body).ReceiveJson<KLOpenAPI_DataResponseConfiguredBehaviorDTO>();
                return result;
            }
            catch (FlurlHttpException ex) when (ex.Call?.Response != null)
            { 
                var data=await ex.GetResponseJsonAsync<KLOpenAPI_DataResponseConfiguredBehaviorDTO>();
                return data;
            }
        }
    
        /// <summary>
        /// Update the execution order of behaviors for a field.
        /// </summary>
        /// <param name="body">Payload</param>
        public async Task<KLOpenAPI_DataResponseConfiguredBehaviorDTO> SetContentTypeFieldBehaviorSequence(KLOpenAPI_SetContentTypeFieldBehaviorSequenceParameter body)
        {
            try 
            {
                // Posts the behaviour sequence parameter object as JSON and returns the configured
                // behaviour response type.
                KLOpenAPI_DataResponseConfiguredBehaviorDTO result = await _baseUrl.AppendPathSegment("/api/V1_RepositoryAPI/SetContentTypeFieldBehaviorSequence").WithHeader("TempIdentityToken",_apiToken).PostJsonAsync( body).ReceiveJson<KLOpenAPI_DataResponseConfiguredBehaviorDTO>();
                return result;
            }
            catch (FlurlHttpException ex) when (ex.Call?.Response != null)
            { 
                var data=await ex.GetResponseJsonAsync<KLOpenAPI_DataResponseConfiguredBehaviorDTO>();
                return data;
            }
        }
    
        /// <summary>
        /// Set the content type field behavior configuration
        /// </summary>
        /// <param name="body">Payload</param>
        public async Task<KLOpenAPI_DataResponseConfiguredBehaviorDTO> SetContentTypeFieldBehaviorConfiguration(KLOpenAPI_SetContentTypeFieldBehaviorConfigurationParameter body)
        {
            try 
            {
                // Ends the behaviour group. Its request and error handling are identical to the
                // two calls above.
                KLOpenAPI_DataResponseConfiguredBehaviorDTO result = await _baseUrl.AppendPathSegment("/api/V1_RepositoryAPI/SetContentTypeFieldBehaviorConfiguration").WithHeader("TempIdentityToken",_apiToken).PostJsonAsync( body).ReceiveJson<KLOpenAPI_DataResponseConfiguredBehaviorDTO>();
                return result;
            }
            catch (FlurlHttpException ex) when (ex.Call?.Response != null)
            { 
                var data=await ex.GetResponseJsonAsync<KLOpenAPI_DataResponseConfiguredBehaviorDTO>();
                return data;
            }
        }
    
        /// <summary>
        /// Gets all identities with access to a content type
        /// </summary>
        /// <param name="body">Payload</param>
        public async Task<V1_RepositoryAPI_GetIdentitiesWithAccessToContentType_Result> GetIdentitiesWithAccessToContentType(KLOpenAPI_ContentTypeIdentifierParameter body)
        {
            try 
            {
                // Returns a result class named after this endpoint rather than one of the shared
                // DataResponse types. The same holds for the permission, upload, recycle-bin and
                // metadata-upsert calls further down.
                V1_RepositoryAPI_GetIdentitiesWithAccessToContentType_Result result = await _baseUrl.AppendPathSegment("/api/V1_RepositoryAPI/GetIdentitiesWithAccessToContentType").WithHeader("TempIdentityToken",_apiToken).PostJsonAsync( body).ReceiveJson<V1_RepositoryAPI_GetIdentitiesWithAccessToContentType_Result>();
                return result;
            }
            catch (FlurlHttpException ex) when (ex.Call?.Response != null)
            { 
                var data=await ex.GetResponseJsonAsync<V1_RepositoryAPI_GetIdentitiesWithAccessToContentType_Result>();
                return data;
            }
        }
    
        /// <summary>
        /// Gets all content types that a identity has permission for.
        /// </summary>
        /// <param name="body">Payload</param>
        public async Task<KLOpenAPI_DataResponseContentTypeDTOCollection> GetContentTypesAccessibleByIdentity(KLOpenAPI_IdentityTokenParameter body)
        {
            try 
            {
                // The identity to look up travels inside the JSON body. The TempIdentityToken
                // header still carries the client's own token, just as on every other call.
                KLOpenAPI_DataResponseContentTypeDTOCollection result = await _baseUrl.AppendPathSegment("/api/V1_RepositoryAPI/GetContentTypesAccessibleByIdentity").WithHeader("TempIdentityToken",_apiToken).PostJsonAsync( body).ReceiveJson<KLOpenAPI_DataResponseContentTypeDTOCollection>();
                return result;
            }
            catch (FlurlHttpException ex) when (ex.Call?.Response != null)
            { 
                var data=await ex.GetResponseJsonAsync<KLOpenAPI_DataResponseContentTypeDTOCollection>();
                return data;
            }
        }
    
        /// <summary>
        /// Add user access for a given content type.
        /// </summary>
        /// <param name="body">Payload</param>
        public async Task<V1_RepositoryAPI_AddContentTypePermissionForUser_Result> AddContentTypePermissionForUser(KLOpenAPI_ContentTypePermissionParameter body)
        {
            try 
            {
                // Takes the same parameter class as RemoveContentTypePermissionForUser, so one
                // parameter object can be posted to either endpoint.
                V1_RepositoryAPI_AddContentTypePermissionForUser_Result result = await _baseUrl.AppendPathSegment("/api/V1_RepositoryAPI/AddContentTypePermissionForUser").WithHeader("TempIdentityToken",_apiToken).PostJsonAsync( body).ReceiveJson<V1_RepositoryAPI_AddContentTypePermissionForUser_Result>();
                return result;
            }
            catch (FlurlHttpException ex) when (ex.Call?.Response != null)
            { 
                var data=await ex.GetResponseJsonAsync<V1_RepositoryAPI_AddContentTypePermissionForUser_Result>();
                return data;
            }
        }
    
        /// <summary>
        /// Removes user access for a given content type.
        /// </summary>
        /// <param name="body">Payload</param>
        public async Task<V1_RepositoryAPI_RemoveContentTypePermissionForUser_Result> RemoveContentTypePermissionForUser(KLOpenAPI_ContentTypePermissionParameter body)
        {
            try 
            {
                // Mirrors the add call: the same parameter type and the same error handling, but
                // its own result class.
                V1_RepositoryAPI_RemoveContentTypePermissionForUser_Result result = await _baseUrl.AppendPathSegment("/api/V1_RepositoryAPI/RemoveContentTypePermissionForUser").WithHeader("TempIdentityToken",_apiToken).PostJsonAsync( body).ReceiveJson<V1_RepositoryAPI_RemoveContentTypePermissionForUser_Result>();
                return result;
            }
            catch (FlurlHttpException ex) when (ex.Call?.Response != null)
            { 
                var data=await ex.GetResponseJsonAsync<V1_RepositoryAPI_RemoveContentTypePermissionForUser_Result>();
                return data;
            }
        }
    
        /// <summary>
        /// Sends, using multi-part form encoding, a file with metadata.
        /// </summary>
        /// <param name="File">Document to upload.</param>
        /// <param name="Payload">Must be sent using parts (multi-part form encoding)</param>
        public async Task<V1_RepositoryAPI_UploadDocument_Result> UploadDocument(FileParameter File, V1_RepositoryAPI_UploadDocument_param_Payload Payload)
        {
            try
            {
                // Builds a two-part multipart form instead of a JSON body. The part names "File"
                // and "Payload" are the form field names sent to the server, so renaming them
                // changes the request.
                V1_RepositoryAPI_UploadDocument_Result result = await _baseUrl.AppendPathSegment("/api/V1_RepositoryAPI/UploadDocument").WithHeader("TempIdentityToken",_apiToken).PostMultipartAsync(c => {
                    // The file part takes its content, file name and MIME type from the
                    // FileParameter.
                    c.AddFile("File", File.Data, File.FileName, File.MimeType);
                    // The metadata object goes as a separate JSON-encoded part next to the file.
                    c.AddJson("Payload",Payload);
                }).ReceiveJson<V1_RepositoryAPI_UploadDocument_Result>();
                return result;
            }
            catch (FlurlHttpException ex) when (ex.Call?.Response != null)
            { 
                var data=await ex.GetResponseJsonAsync<V1_RepositoryAPI_UploadDocument_Result>();
                return data;
            }
        }
    
        /// <summary>
        /// Download a document
        /// </summary>
        /// <param name="body">Payload</param>
        public async Task<KLFileResponse> DownloadDocument(KLOpenAPI_DownloadDocumentParameter body)
        {
            try 
            {
                // Keeps the raw response instead of calling ReceiveJson, because both the headers
                // and the body stream are needed.
                var result = await _baseUrl.AppendPathSegment("/api/V1_RepositoryAPI/DownloadDocument").WithHeader("TempIdentityToken",_apiToken).PostJsonAsync( body);
                // Takes the file name from the Content-Disposition header, preferring the extended
                // filename* parameter and stripping surrounding quotes. A reply with no file name
                // is disposed and reported before any stream is obtained.
                var disposition = result.ResponseMessage.Content.Headers.ContentDisposition;
                // Example: with Content-Disposition `attachment; filename="a.pdf"`, FileNameStar
                // is null and FileName is "\"a.pdf\"", which Trim turns into a.pdf. When both
                // parameters are present, filename* wins.
                string fileName = (disposition?.FileNameStar ?? disposition?.FileName)?.Trim('"');
                if (fileName == null)
                {
                    result.Dispose();
                    // InvalidOperationException is not a FlurlHttpException, so the catch below
                    // does not handle it and it reaches the caller.
                    throw new InvalidOperationException("The reply has no file name in its Content-Disposition header.");
                }
                // The caller gets this stream inside the KLFileResponse and is responsible for
                // reading and disposing it.
                System.IO.Stream t =  await result.GetStreamAsync();
                return new KLFileResponse(fileName, t);
            } 
            catch (FlurlHttpException ex)
            {
                // The error reply body is passed on as a raw stream, or null when no reply arrived.
                // The caller gets a KLFileResponse named "error", so it must check the name before
                // treating the stream as document content.
                System.IO.Stream data = ex.Call.Response != null ? await ex.Call.Response.GetStreamAsync() : null;
                // This catch has no filter, so timeouts and failed connections are handled here
                // too and not passed to the caller as they are in the other methods.
                return new KLFileResponse("error", data);
            }
        }
    
        /// <summary>
        /// Sends a document to the recycle bin
        /// </summary>
        /// <param name="body">Payload</param>
        public async Task<V1_RepositoryAPI_SendDocumentToRecycleBin_Result> SendDocumentToRecycleBin(KLOpenAPI_RecycleDocumentPayloadParameter body)
        {
            try 
            {
                // Posts the recycle parameter object as JSON and returns this endpoint's own
                // result class.
                V1_RepositoryAPI_SendDocumentToRecycleBin_Result result = await _baseUrl.AppendPathSegment("/api/V1_RepositoryAPI/SendDocumentToRecycleBin").WithHeader("TempIdentityToken",_apiToken).PostJsonAsync( body).ReceiveJson<V1_RepositoryAPI_SendDocumentToRecycleBin_Result>();
                return result;
            }
            catch (FlurlHttpException ex) when (ex.Call?.Response != null)
            { 
                var data=await ex.GetResponseJsonAsync<V1_RepositoryAPI_SendDocumentToRecycleBin_Result>();
                return data;
            }
        }
    
        /// <summary>
        /// Get metadata
        /// </summary>
        /// <param name="body">Payload</param>
        public async Task<KLOpenAPI_DataResponseMetadataItemDTO> GetMetadata(KLOpenAPI_GetMetadataParameter body)
        {
            try 
            {
                // Returns a single metadata item response. The error path is the same as in the
                // other JSON calls.
                KLOpenAPI_DataResponseMetadataItemDTO result = await _baseUrl.AppendPathSegment("/api/V1_RepositoryAPI/GetMetadata").WithHeader("TempIdentityToken",_apiToken).PostJsonAsync( body).ReceiveJson<KLOpenAPI_DataResponseMetadataItemDTO>();
                return result;
            }
            catch (FlurlHttpException ex) when (ex.Call?.Response != null)
            { 
                var data=await ex.GetResponseJsonAsync<KLOpenAPI_DataResponseMetadataItemDTO>();
                return data;
            }
        }
    
        /// <summary>
        /// Supply metadata values for a document
        /// </summary>
        /// <param name="body">Payload</param>
        public async Task<V1_RepositoryAPI_UpsertDocumentMetadata_Result> UpsertDocumentMetadata(KLOpenAPI_UpsertDocumentMetadataParameter body)
        {
            try 
            {
                // Sends the metadata values for a document in one JSON body and returns the
                // endpoint-specific upsert result.
                V1_RepositoryAPI_UpsertDocumentMetadata_Result result = await _baseUrl.AppendPathSegment("/api/V1_RepositoryAPI/UpsertDocumentMetadata").WithHeader("TempIdentityToken",_apiToken).PostJsonAsync( body).ReceiveJson<V1_RepositoryAPI_UpsertDocumentMetadata_Result>();
                return result;
            }
            catch (FlurlHttpException ex) when (ex.Call?.Response != null)
            { 
                var data=await ex.GetResponseJsonAsync<V1_RepositoryAPI_UpsertDocumentMetadata_Result>();
                return data;
            }
        }
    
        /// <summary>
        /// Gets all saved searches available to the user
        /// </summary>
        /// <param name="body">Payload</param>
        public async Task<KLOpenAPI_DataResponseSavedSearchDTOCollection> GetSavedSearches(KLOpenAPI_ParameterGetSavedSearchesListDTO body)
        {
            try 
            {
                // Takes a list-parameter object, not an empty POST like the first three calls,
                // even though it returns a collection.
                KLOpenAPI_DataResponseSavedSearchDTOCollection result = await _baseUrl.AppendPathSegment("/api/V1_RepositoryAPI/GetSavedSearches").WithHeader("TempIdentityToken",_apiToken).PostJsonAsync( body).ReceiveJson<KLOpenAPI_DataResponseSavedSearchDTOCollection>();
                return result;
            }
            catch (FlurlHttpException ex) when (ex.Call?.Response != null)
            { 
                var data=await ex.GetResponseJsonAsync<KLOpenAPI_DataResponseSavedSearchDTOCollection>();
                return data;
            }
        }
    
        /// <summary>
        /// Execute a saved search
        /// </summary>
        /// <param name="body">Payload</param>
        public async Task<KLOpenAPI_DataResponseSavedSearchResultDTOCollection> RunSavedSearch(KLOpenAPI_ParameterRunSavedSearchDTO body)
        {
            try 
            {
                // Returns a saved search result collection, which is a different type from the
                // saved search list that GetSavedSearches returns.
                KLOpenAPI_DataResponseSavedSearchResultDTOCollection result = await _baseUrl.AppendPathSegment("/api/V1_RepositoryAPI/RunSavedSearch").WithHeader("TempIdentityToken",_apiToken).PostJsonAsync( body).ReceiveJson<KLOpenAPI_DataResponseSavedSearchResultDTOCollection>();
                return result;
            }
            catch (FlurlHttpException ex) when (ex.Call?.Response != null)
            { 
                var data=await ex.GetResponseJsonAsync<KLOpenAPI_DataResponseSavedSearchResultDTOCollection>();
                return data;
            }
        }
    }
    /// <summary>
    /// Pairs a Data payload with a Success flag. If the JSON leaves out Success, it stays false,
    /// the default for bool.
    /// </summary>
    public class KLOpenAPI_IdentityPermissionsDTO
    {
        public KLOpenAPI_IdentityPermissionsDTO_Data Data { get; set; }
        public bool Success { get; set; }
    }
    public class KLOpenAPI_ContentTypeMappingParameter
    {
        /// <summary>
        /// Holds only the target content type id. The change-content-type and import parameter
        /// classes below both embed it.
        /// </summary>
        public string NewContentTypeId { get; set; }
    }
    /// <summary>
    /// When the JSON omits Tags it stays null, not an empty list.
    /// </summary>
    public class KLOpenAPI_AddLearnFingerprintInformationParameter
    {
        public List<string> Tags { get; set; }
        public string FingerprintName { get; set; }
        public string ContentTypeId { get; set; }
    }
    /// <summary>
    /// Pairs a FileParameter with an information object, the same split between file and data that
    /// UploadDocument sends as separate multipart parts.
    /// </summary>
    public class KLOpenAPI_AddLearnFingerprintParameter
    {
        public FileParameter FingerprintModelImageFile { get; set; }
        public KLOpenAPI_AddLearnFingerprintInformationParameter AddFingerprintInformation { get; set; }
    }
    public class KLOpenAPI_ModifyTrainingFilesParameter
    {
        /// <summary>
        /// Identifies the fingerprint whose training files are changed.
        /// </summary>
        public string FingerprintId { get; set; }
        /// <summary>
        /// Is serialised as false unless the caller sets it. The change-content-type and set-tags
        /// parameter classes carry the same flag.
        /// </summary>
        public bool ForceOverrideLock { get; set; }
    }
    public class KLOpenAPI_AddLearnTrainingFileParameter
    {
        /// <summary>
        /// Combines one training image with the fingerprint id and lock flag it applies to.
        /// </summary>
        public FileParameter FingerprintTrainingImageFile { get; set; }
        public KLOpenAPI_ModifyTrainingFilesParameter ModifyTrainingFiles { get; set; }
    }
    public class KLOpenAPI_ChangeFingerprintContentTypeParameter
    {
        /// <summary>
        /// Together with the mapping object and the lock flag, this id forms one request.
        /// </summary>
        public string FingerprintId { get; set; }
        public KLOpenAPI_ContentTypeMappingParameter ContentTypeMapping { get; set; }
        public bool ForceOverrideLock { get; set; }
    }
    public class KLOpenAPI_FingerprintIdParameter
    {
        /// <summary>
        /// Identifies a fingerprint by its id alone.
        /// </summary>
        public string FingerprintId { get; set; }
    }
    public class KLOpenAPI_ImportLearnFingerprintParameter
    {
        /// <summary>
        /// Carries two separate files and a content type mapping in one object.
        /// </summary>
        public FileParameter FingerprintDefinitionFile { get; set; }
        public FileParameter FingerprintFilesFile { get; set; }
        public KLOpenAPI_ContentTypeMappingParameter ContentTypeMapping { get; set; }
    }
    public class KLOpenAPI_SetFingerprintTagsParameter
    {
        public string FingerprintId { get; set; }
        /// <summary>
        /// A null list and an empty list are serialised differently, so what the server receives
        /// depends on which one the caller sets.
        /// </summary>
        public List<string> Tags { get; set; }
        public bool ForceOverrideLock { get; set; }
    }
    /// <summary>
    /// Describes one fingerprint as a result, with both the content type id and its name.
    /// </summary>
    public class KLOpenAPI_LearnFingerprintInformation
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public List<string> Tags { get; set; }
        /// <summary>
        /// Is kept as the string received. Nothing here parses it into a date.
        /// </summary>
        public string LastModified { get; set; }
        public string Modifier { get; set; }
        public string Creator { get; set; }
        /// <summary>
        /// Is false when the JSON leaves it out.
        /// </summary>
        public bool Locked { get; set; }
        public string ContentTypeId { get; set; }
        public string ContentTypeName { get; set; }
    }
}
