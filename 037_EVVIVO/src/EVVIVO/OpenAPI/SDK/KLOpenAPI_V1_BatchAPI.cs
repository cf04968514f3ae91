namespace EVVIVO.OpenAPI.SDK
{
    using System;
    using System.IO;
    using System.Threading.Tasks;

    using System.Threading;
    using Flurl;
    using Flurl.Http;

    /// <summary>
    /// Thin client over the batch service: every method POSTs to one fixed path under the base URL
    /// and sends the same access token in the TempIdentityToken header. Methods are independent and
    /// hold no per-call state, so one instance can serve several calls.
    /// </summary>
    public class KLOpenAPI_V1_BatchAPI
    {
        /// <summary>
        /// Sent unchanged on every call; set once in the constructor and never refreshed, so a new
        /// instance is needed when the token changes.
        /// </summary>
        private string _apiToken { get; set; }

        /// <summary>
        /// Used as the root of every request URL; it is replaced by the constructor argument, so
        /// the empty default is never used for a request.
        /// </summary>
        private string _baseUrl { get; set; } = "";

        /// <summary>
        /// Neither argument is checked; a null or malformed base URL only fails once a call is
        /// made.
        /// </summary>
        public KLOpenAPI_V1_BatchAPI(string url, string apikey)
        {
            _baseUrl = url;
            _apiToken = apikey;
        }

    /// <summary>
    /// Gets a batch and all documents in that batch
    /// </summary>
    public async Task<KLOpenAPI_DataResponseBatchProjection> GetBatch(KLOpenAPI_BatchTokenDTO body)
    {
        try
        {
            // The leading '/' in the path segment is trimmed by Flurl when appending, so a base
            // URL with or without a trailing slash gives the same request URL.
            return await _baseUrl
            .AppendPathSegment("/api/V1_BatchAPI/GetBatch")
            .WithHeader("TempIdentityToken", _apiToken)
            .PostJsonAsync(body, new CancellationToken(), System.Net.Http.HttpCompletionOption.ResponseContentRead).ReceiveJson<KLOpenAPI_DataResponseBatchProjection>();
        }
        catch (Flurl.Http.FlurlHttpException ex) when (ex.Call?.Response != null)
        {
            // An error status from the service does not throw here: the error body is read as the
            // same response type and returned, so callers tell success from failure by the
            // contents of the response. If the error body is not valid JSON of that type, or no
            // response arrived, this call throws instead.
            return await ex.GetResponseJsonAsync<KLOpenAPI_DataResponseBatchProjection>();
        }

    }

    /// <summary>
    /// Gets an existing batch and locks it for processing
    /// </summary>
    public async Task<KLOpenAPI_DataResponseBatchToken> ReadBatch(KLOpenAPI_BatchIdentifierParameter body)
    {
        try
        {
            // Returns a batch token that later calls such as GetBatch, UnlockBatch, CommitBatch
            // and RemoveBatch take as their body.
            return await _baseUrl
            .AppendPathSegment("/api/V1_BatchAPI/ReadBatch")
            .WithHeader("TempIdentityToken", _apiToken)
            .PostJsonAsync(body, new CancellationToken(), System.Net.Http.HttpCompletionOption.ResponseContentRead).ReceiveJson<KLOpenAPI_DataResponseBatchToken>();
        }
        catch (Flurl.Http.FlurlHttpException ex) when (ex.Call?.Response != null)
        {
            return await ex.GetResponseJsonAsync<KLOpenAPI_DataResponseBatchToken>();
        }

    }

    /// <summary>
    /// Creates a new batch and locks it for processing
    /// </summary>
    public async Task<KLOpenAPI_DataResponseBatchToken> NewBatch(KLOpenAPI_BatchIdentifierParameter body)
    {
        try
        {
            // The batch comes back already locked, so LockBatch is not needed before working on
            // it.
            return await _baseUrl
            .AppendPathSegment("/api/V1_BatchAPI/NewBatch")
            .WithHeader("TempIdentityToken", _apiToken)
            .PostJsonAsync(body, new CancellationToken(), System.Net.Http.HttpCompletionOption.ResponseContentRead).ReceiveJson<KLOpenAPI_DataResponseBatchToken>();
        }
        catch (Flurl.Http.FlurlHttpException ex) when (ex.Call?.Response != null)
        {
            return await ex.GetResponseJsonAsync<KLOpenAPI_DataResponseBatchToken>();
        }

    }

    /// <summary>
    /// Lock an existing batch for processing
    /// </summary>
    public async Task<KLOpenAPI_DataResponseBatchToken> LockBatch(KLOpenAPI_BatchIdentifierParameter body)
    {
        try
        {
            return await _baseUrl
            .AppendPathSegment("/api/V1_BatchAPI/LockBatch")
            .WithHeader("TempIdentityToken", _apiToken)
            .PostJsonAsync(body, new CancellationToken(), System.Net.Http.HttpCompletionOption.ResponseContentRead).ReceiveJson<KLOpenAPI_DataResponseBatchToken>();
        }
        catch (Flurl.Http.FlurlHttpException ex) when (ex.Call?.Response != null)
        {
            return await ex.GetResponseJsonAsync<KLOpenAPI_DataResponseBatchToken>();
        }

    }

    /// <summary>
    /// Unlock a previously processed batch
    /// </summary>
    public async Task<KLOpenAPI_DataResponseBatchToken> UnlockBatch(KLOpenAPI_BatchTokenDTO body)
    {
        try
        {
            // Takes the token returned by ReadBatch, NewBatch or LockBatch rather than the batch
            // identifier.
            return await _baseUrl
            .AppendPathSegment("/api/V1_BatchAPI/UnlockBatch")
            .WithHeader("TempIdentityToken", _apiToken)
            .PostJsonAsync(body, new CancellationToken(), System.Net.Http.HttpCompletionOption.ResponseContentRead).ReceiveJson<KLOpenAPI_DataResponseBatchToken>();
        }
        catch (Flurl.Http.FlurlHttpException ex) when (ex.Call?.Response != null)
        {
            return await ex.GetResponseJsonAsync<KLOpenAPI_DataResponseBatchToken>();
        }

    }

    /// <summary>
    /// Commit a batch and extract all AI information from the documents.
    /// </summary>
    public async Task<KLOpenAPI_DataResponseBatchToken> CommitBatch(KLOpenAPI_BatchTokenDTO body)
    {
        try
        {
            return await _baseUrl
            .AppendPathSegment("/api/V1_BatchAPI/CommitBatch")
            .WithHeader("TempIdentityToken", _apiToken)
            .PostJsonAsync(body, new CancellationToken(), System.Net.Http.HttpCompletionOption.ResponseContentRead).ReceiveJson<KLOpenAPI_DataResponseBatchToken>();
        }
        catch (Flurl.Http.FlurlHttpException ex) when (ex.Call?.Response != null)
        {
            return await ex.GetResponseJsonAsync<KLOpenAPI_DataResponseBatchToken>();
        }

    }

    /// <summary>
    /// Delete a batch and all associated documents, document files, document pages and will release the batch
    /// </summary>
    public async Task<V1_BatchAPI_RemoveBatch_Result> RemoveBatch(KLOpenAPI_BatchTokenDTO body)
    {
        try
        {
            // Also releases the batch, so UnlockBatch is not needed after this call.
            return await _baseUrl
            .AppendPathSegment("/api/V1_BatchAPI/RemoveBatch")
            .WithHeader("TempIdentityToken", _apiToken)
            .PostJsonAsync(body, new CancellationToken(), System.Net.Http.HttpCompletionOption.ResponseContentRead).ReceiveJson<V1_BatchAPI_RemoveBatch_Result>();
        }
        catch (Flurl.Http.FlurlHttpException ex) when (ex.Call?.Response != null)
        {
            return await ex.GetResponseJsonAsync<V1_BatchAPI_RemoveBatch_Result>();
        }

    }

    /// <summary>
    /// Marks an existing document.  If the MetadataValueId is specified, the document will be marked as one of these records: Main (can be many), Attachment (only one).  Unspecified or 0 for a MetadataValueId will just mark the file as a Document.
    /// </summary>
    public async Task<KLOpenAPI_DataResponseBatchProjection> AddDocument(KLOpenAPI_DocumentIdentifierParameter body)
    {
        try
        {
            return await _baseUrl
            .AppendPathSegment("/api/V1_BatchAPI/AddDocument")
            .WithHeader("TempIdentityToken", _apiToken)
            .PostJsonAsync(body, new CancellationToken(), System.Net.Http.HttpCompletionOption.ResponseContentRead).ReceiveJson<KLOpenAPI_DataResponseBatchProjection>();
        }
        catch (Flurl.Http.FlurlHttpException ex) when (ex.Call?.Response != null)
        {
            return await ex.GetResponseJsonAsync<KLOpenAPI_DataResponseBatchProjection>();
        }

    }

    /// <summary>
    /// Adds a file with document metadata mapping.  If the metadata mapping is set to one of these records: Main (can be many), Attachment (only one).  Unspecified or 0 for a MetadataValueId will just mark the file as a Document.
    /// </summary>
    public async Task<KLOpenAPI_DataResponseBatchProjection> AddDocumentFile(FileParameter File, KLOpenAPI_AddDocumentFilePayloadParameter Payload)
    {
        try
        {
            // Sent as multipart form data: the file bytes under "File" and the payload serialized
            // as JSON under "Payload". Both parts must be present, and File must not be null
            // because its members are read while building the request.
            return await _baseUrl
            .AppendPathSegment("/api/V1_BatchAPI/AddDocumentFile")
            .WithHeader("TempIdentityToken", _apiToken)
            .PostMultipartAsync(c => c.AddFile("File", File.Data, File.FileName, File.MimeType).AddJson("Payload", Payload), new CancellationToken()).ReceiveJson<KLOpenAPI_DataResponseBatchProjection>();
        }
        catch (Flurl.Http.FlurlHttpException ex) when (ex.Call?.Response != null)
        {
            return await ex.GetResponseJsonAsync<KLOpenAPI_DataResponseBatchProjection>();
        }

    }

    /// <summary>
    /// Add a file to the batch and split it into specified documents, if no Split objects are provide then a default SplitNone is assumed
    /// </summary>
    public async Task<KLOpenAPI_DataResponseBatchFileDTO> AddBatchFile(FileParameter File, KLOpenAPI_AddBatchFilePayloadParameter Payload)
    {
        try
        {
            // Same multipart layout as AddDocumentFile, but the response describes the stored
            // batch file rather than the whole batch.
            return await _baseUrl
            .AppendPathSegment("/api/V1_BatchAPI/AddBatchFile")
            .WithHeader("TempIdentityToken", _apiToken)
            .PostMultipartAsync(c => c.AddFile("File", File.Data, File.FileName, File.MimeType).AddJson("Payload", Payload), new CancellationToken()).ReceiveJson<KLOpenAPI_DataResponseBatchFileDTO>();
        }
        catch (Flurl.Http.FlurlHttpException ex) when (ex.Call?.Response != null)
        {
            return await ex.GetResponseJsonAsync<KLOpenAPI_DataResponseBatchFileDTO>();
        }

    }

    /// <summary>
    /// Sends a list of documents to the batch in one call and returns the updated batch projection.
    /// </summary>
    public async Task<KLOpenAPI_DataResponseBatchProjection> AddBatchDocuments(KLOpenAPI_AddDocumentsParameter body)
    {
        try
        {
            // Like the other JSON calls, an error status returns the error body read as this type
            // rather than throwing.
            return await _baseUrl
            .AppendPathSegment("/api/V1_BatchAPI/AddBatchDocuments")
            .WithHeader("TempIdentityToken", _apiToken)
            .PostJsonAsync(body, new CancellationToken(), System.Net.Http.HttpCompletionOption.ResponseContentRead).ReceiveJson<KLOpenAPI_DataResponseBatchProjection>();
        }
        catch (Flurl.Http.FlurlHttpException ex) when (ex.Call?.Response != null)
        {
            return await ex.GetResponseJsonAsync<KLOpenAPI_DataResponseBatchProjection>();
        }

    }

    /// <summary>
    /// Sends pages for the batch's documents in one call and returns the updated batch projection.
    /// </summary>
    public async Task<KLOpenAPI_DataResponseBatchProjection> AddBatchDocumentPages(KLOpenAPI_AddDocumentPagesParameter body)
    {
        try
        {
            return await _baseUrl
            .AppendPathSegment("/api/V1_BatchAPI/AddBatchDocumentPages")
            .WithHeader("TempIdentityToken", _apiToken)
            .PostJsonAsync(body, new CancellationToken(), System.Net.Http.HttpCompletionOption.ResponseContentRead).ReceiveJson<KLOpenAPI_DataResponseBatchProjection>();
        }
        catch (Flurl.Http.FlurlHttpException ex) when (ex.Call?.Response != null)
        {
            return await ex.GetResponseJsonAsync<KLOpenAPI_DataResponseBatchProjection>();
        }

    }

    /// <summary>
    /// Fetches a stored document and returns it as a stream
    /// </summary>
    public async Task<KLFileResponse> GetDocumentFile(KLOpenAPI_DocumentFileIdentifierParameter body)
    {
        try
        {
            // ResponseContentRead buffers the whole file in memory before the stream is handed
            // back, so large documents are held fully in memory.
            var _response = await _baseUrl
            .AppendPathSegment("/api/V1_BatchAPI/GetDocumentFile")
            .WithHeader("TempIdentityToken", _apiToken)
            .PostJsonAsync(body, new CancellationToken(), System.Net.Http.HttpCompletionOption.ResponseContentRead);

            var _stream = await _response.GetStreamAsync();

            // The file name is parsed from Content-Disposition, preferring filename*, with quotes
            // removed; it is null when the header is missing or has no file name.
            var _disposition = _response.ResponseMessage.Content.Headers.ContentDisposition;
            var _fileName = (_disposition?.FileNameStar ?? _disposition?.FileName)?.Trim('"');

            return new EVVIVO.OpenAPI.SDK.KLFileResponse(_fileName, _stream);
        }
        catch (Flurl.Http.FlurlHttpException ex)
        {
            // On an HTTP error the result is still a KLFileResponse, named "error", whose stream
            // is the error response body. When no response arrived at all the stream is null, so
            // callers must check the name and the stream before reading it as a document.
            var _exceptionRes = ex.Call?.Response != null ? await ex.Call.Response.GetStreamAsync() : null;
            return new EVVIVO.OpenAPI.SDK.KLFileResponse("error", _exceptionRes);
        }

    }

    /// <summary>
    /// Reorder a document within a batch, changing the Document.OrderBy column
    /// </summary>
    public async Task<KLOpenAPI_DataResponseBatchProjection> ReorderDocument(KLOpenAPI_ReorderDocumentParameter body)
    {
        try
        {
            return await _baseUrl
            .AppendPathSegment("/api/V1_BatchAPI/ReorderDocument")
            .WithHeader("TempIdentityToken", _apiToken)
            .PostJsonAsync(body, new CancellationToken(), System.Net.Http.HttpCompletionOption.ResponseContentRead).ReceiveJson<KLOpenAPI_DataResponseBatchProjection>();
        }
        catch (Flurl.Http.FlurlHttpException ex) when (ex.Call?.Response != null)
        {
            return await ex.GetResponseJsonAsync<KLOpenAPI_DataResponseBatchProjection>();
        }

    }

    /// <summary>
    /// Unlike RemoveDocumentFile, this calls the RemoveDocument endpoint, which takes a document
    /// identifier rather than a document file identifier.
    /// </summary>
    public async Task<KLOpenAPI_DataResponseBatchProjection> RemoveDocument(KLOpenAPI_DocumentIdentifierParameter body)
    {
        try
        {
            return await _baseUrl
            .AppendPathSegment("/api/V1_BatchAPI/RemoveDocument")
            .WithHeader("TempIdentityToken", _apiToken)
            .PostJsonAsync(body, new CancellationToken(), System.Net.Http.HttpCompletionOption.ResponseContentRead).ReceiveJson<KLOpenAPI_DataResponseBatchProjection>();
        }
        catch (Flurl.Http.FlurlHttpException ex) when (ex.Call?.Response != null)
        {
            return await ex.GetResponseJsonAsync<KLOpenAPI_DataResponseBatchProjection>();
        }

    }

    /// <summary>
    /// Marks an existing document as not existing anymore, and will remove the document on the next V1_OpenAPI.GetBatch
    /// </summary>
    public async Task<KLOpenAPI_DataResponseBatchProjection> RemoveDocumentFile(KLOpenAPI_DocumentFileIdentifierParameter body)
    {
        try
        {
            // The removal only takes effect when GetBatch is next called, so the response here may
            // still list the document.
            return await _baseUrl
            .AppendPathSegment("/api/V1_BatchAPI/RemoveDocumentFile")
            .WithHeader("TempIdentityToken", _apiToken)
            .PostJsonAsync(body, new CancellationToken(), System.Net.Http.HttpCompletionOption.ResponseContentRead).ReceiveJson<KLOpenAPI_DataResponseBatchProjection>();
        }
        catch (Flurl.Http.FlurlHttpException ex) when (ex.Call?.Response != null)
        {
            return await ex.GetResponseJsonAsync<KLOpenAPI_DataResponseBatchProjection>();
        }

    }

    /// <summary>
    /// Takes the same parameter type as RemovePage.
    /// </summary>
    public async Task<KLOpenAPI_DataResponseBatchProjection> AddPage(KLOpenAPI_PageIdentifierParameter body)
    {
        try
        {
            return await _baseUrl
            .AppendPathSegment("/api/V1_BatchAPI/AddPage")
            .WithHeader("TempIdentityToken", _apiToken)
            .PostJsonAsync(body, new CancellationToken(), System.Net.Http.HttpCompletionOption.ResponseContentRead).ReceiveJson<KLOpenAPI_DataResponseBatchProjection>();
        }
        catch (Flurl.Http.FlurlHttpException ex) when (ex.Call?.Response != null)
        {
            return await ex.GetResponseJsonAsync<KLOpenAPI_DataResponseBatchProjection>();
        }

    }

    /// <summary>
    /// Reorder a page within a batch, changing the Document.OrderBy column
    /// </summary>
    public async Task<KLOpenAPI_DataResponseBatchProjection> ReorderPage(KLOpenAPI_ReorderPageParameter body)
    {
        try
        {
            // The projection returned reflects the new page order.
            return await _baseUrl
            .AppendPathSegment("/api/V1_BatchAPI/ReorderPage")
            .WithHeader("TempIdentityToken", _apiToken)
            .PostJsonAsync(body, new CancellationToken(), System.Net.Http.HttpCompletionOption.ResponseContentRead).ReceiveJson<KLOpenAPI_DataResponseBatchProjection>();
        }
        catch (Flurl.Http.FlurlHttpException ex) when (ex.Call?.Response != null)
        {
            return await ex.GetResponseJsonAsync<KLOpenAPI_DataResponseBatchProjection>();
        }

    }

    /// <summary>
    /// Marks an existing page as not existing anymore, and will remove the document on the next V1_OpenAPI.GetBatch
    /// </summary>
    public async Task<KLOpenAPI_DataResponseBatchProjection> RemovePage(KLOpenAPI_PageIdentifierParameter body)
    {
        try
        {
            // As with RemoveDocumentFile, the page is only dropped when GetBatch is next called.
            return await _baseUrl
            .AppendPathSegment("/api/V1_BatchAPI/RemovePage")
            .WithHeader("TempIdentityToken", _apiToken)
            .PostJsonAsync(body, new CancellationToken(), System.Net.Http.HttpCompletionOption.ResponseContentRead).ReceiveJson<KLOpenAPI_DataResponseBatchProjection>();
        }
        catch (Flurl.Http.FlurlHttpException ex) when (ex.Call?.Response != null)
        {
            return await ex.GetResponseJsonAsync<KLOpenAPI_DataResponseBatchProjection>();
        }

    }

    /// <summary>
    /// Define Batch Metadata values within the batch. If a value is not defined it will remain as what is defined in the batch setting.
    /// </summary>
    public async Task<KLOpenAPI_DataResponseBatchProjection> UpsertBatchMetadata(KLOpenAPI_BatchMetadataAPIParameter body)
    {
        try
        {
            // Fields left out of the body keep the values from the batch setting, so send only the
            // fields you want to change.
            return await _baseUrl
            .AppendPathSegment("/api/V1_BatchAPI/UpsertBatchMetadata")
            .WithHeader("TempIdentityToken", _apiToken)
            .PostJsonAsync(body, new CancellationToken(), System.Net.Http.HttpCompletionOption.ResponseContentRead).ReceiveJson<KLOpenAPI_DataResponseBatchProjection>();
        }
        catch (Flurl.Http.FlurlHttpException ex) when (ex.Call?.Response != null)
        {
            return await ex.GetResponseJsonAsync<KLOpenAPI_DataResponseBatchProjection>();
        }

    }

    /// <summary>
    /// Empty Batch Metadata values within the batch, must have atleast a valueId or fieldId specified
    /// </summary>
    public async Task<KLOpenAPI_DataResponseBatchProjection> RemoveBatchMetadata(KLOpenAPI_BatchMetadataAPIParameter body)
    {
        try
        {
            // The body must name at least a value id or a field id; which one is given decides
            // what is emptied.
            return await _baseUrl
            .AppendPathSegment("/api/V1_BatchAPI/RemoveBatchMetadata")
            .WithHeader("TempIdentityToken", _apiToken)
            .PostJsonAsync(body, new CancellationToken(), System.Net.Http.HttpCompletionOption.ResponseContentRead).ReceiveJson<KLOpenAPI_DataResponseBatchProjection>();
        }
        catch (Flurl.Http.FlurlHttpException ex) when (ex.Call?.Response != null)
        {
            return await ex.GetResponseJsonAsync<KLOpenAPI_DataResponseBatchProjection>();
        }

    }

    /// <summary>
    /// Define Document Metadata values within the batch. If a value is not defined it will remain as what is defined in the batch setting.
    /// </summary>
    public async Task<KLOpenAPI_DataResponseBatchProjection> UpsertDocumentMetadata(KLOpenAPI_DocumentMetadataAPIParameter body)
    {
        try
        {
            // Fields left out of the body keep the values from the batch setting.
            return await _baseUrl
            .AppendPathSegment("/api/V1_BatchAPI/UpsertDocumentMetadata")
            .WithHeader("TempIdentityToken", _apiToken)
            .PostJsonAsync(body, new CancellationToken(), System.Net.Http.HttpCompletionOption.ResponseContentRead).ReceiveJson<KLOpenAPI_DataResponseBatchProjection>();
        }
        catch (Flurl.Http.FlurlHttpException ex) when (ex.Call?.Response != null)
        {
            return await ex.GetResponseJsonAsync<KLOpenAPI_DataResponseBatchProjection>();
        }

    }

    /// <summary>
    /// Empty Document Metadata values within the batch, must have atleast a valueId or fieldId specified
    /// </summary>
    public async Task<KLOpenAPI_DataResponseBatchProjection> RemoveDocumentMetadata(KLOpenAPI_DocumentMetadataAPIParameter body)
    {
        try
        {
            // The body must name at least a value id or a field id.
            return await _baseUrl
            .AppendPathSegment("/api/V1_BatchAPI/RemoveDocumentMetadata")
            .WithHeader("TempIdentityToken", _apiToken)
            .PostJsonAsync(body, new CancellationToken(), System.Net.Http.HttpCompletionOption.ResponseContentRead).ReceiveJson<KLOpenAPI_DataResponseBatchProjection>();
        }
        catch (Flurl.Http.FlurlHttpException ex) when (ex.Call?.Response != null)
        {
            return await ex.GetResponseJsonAsync<KLOpenAPI_DataResponseBatchProjection>();
        }

    }

    /// <summary>
    /// Define Page Metadata values within the batch. If a value is not defined it will remain as what is defined in the batch setting.
    /// </summary>
    public async Task<KLOpenAPI_DataResponseBatchProjection> UpsertPageMetadata(KLOpenAPI_PageMetadataAPIParameter body)
    {
        try
        {
            // Fields left out of the body keep the values from the batch setting.
            return await _baseUrl
            .AppendPathSegment("/api/V1_BatchAPI/UpsertPageMetadata")
            .WithHeader("TempIdentityToken", _apiToken)
            .PostJsonAsync(body, new CancellationToken(), System.Net.Http.HttpCompletionOption.ResponseContentRead).ReceiveJson<KLOpenAPI_DataResponseBatchProjection>();
        }
        catch (Flurl.Http.FlurlHttpException ex) when (ex.Call?.Response != null)
        {
            return await ex.GetResponseJsonAsync<KLOpenAPI_DataResponseBatchProjection>();
        }

    }

    /// <summary>
    /// Empty Page Metadata values within the batch, mue have atleast a valueId or fieldId specified
    /// </summary>
    public async Task<KLOpenAPI_DataResponseBatchProjection> RemovePageMetadata(KLOpenAPI_PageMetadataAPIParameter body)
    {
        try
        {
            // The body must name at least a value id or a field id.
            return await _baseUrl
            .AppendPathSegment("/api/V1_BatchAPI/RemovePageMetadata")
            .WithHeader("TempIdentityToken", _apiToken)
            .PostJsonAsync(body, new CancellationToken(), System.Net.Http.HttpCompletionOption.ResponseContentRead).ReceiveJson<KLOpenAPI_DataResponseBatchProjection>();
        }
        catch (Flurl.Http.FlurlHttpException ex) when (ex.Call?.Response != null)
        {
            return await ex.GetResponseJsonAsync<KLOpenAPI_DataResponseBatchProjection>();
        }

    }
}

}
