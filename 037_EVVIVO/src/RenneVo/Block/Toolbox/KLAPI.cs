/*
 * Wraps the batch and processing clients so that local files with string metadata can be sent as
 * batches, and so that metadata on a document already in a batch can be changed. The constructor
 * checks and stores the endpoint and key, and every method uses them to build new clients for each
 * call. Each upload creates a batch, adds documents with their files and index metadata, writes
 * one batch-level value, commits, unlocks and then starts a work item. The edit path locks an
 * existing batch instead of creating one. Every method catches all exceptions and reports them in
 * an ApiResponse rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using RenneVo.Block.Toolbox.APIDomain;

namespace RenneVo.Block.Toolbox
{ 
    public class KLAPI
    {
        /// <summary>
        /// These hold the endpoint, with trailing slashes removed, and the key. Both are set once
        /// in the constructor and never changed, so every call builds its clients from the same
        /// values.
        /// </summary>
        private string _url;
        private string _apiKey;

         public KLAPI(string url, string apiKey)
        {

            // The key is checked before the URL, so when both are missing the key message is the
            // one thrown.
            if (string.IsNullOrEmpty(apiKey))
            {
                throw new Exception("API Key value is null or empty, please configure an API Key inside Commander on the Action Tab");
            }

            if (string.IsNullOrEmpty(url))
            {
                throw new Exception("URL value is null or empty, please configure a URL for the API");
            }

            // TrimEnd removes every trailing slash, not just one. For example, a value ending in
            // two slashes loses both.
            url = url.TrimEnd('/');
            _url = url;
            _apiKey = apiKey;

        }


        /// <summary>
        /// Uploads one file as the only document of a new batch and tags the batch with
        /// contentTypeId. On success, Data holds the batch id and the one new document id. On any
        /// exception, Data is null, Success is false and Message holds the full exception text.
        /// </summary>
        public async Task<ApiResponse<UploadedBatch>> UploadBatch(DocumentForUpload documentForUpload, string contentTypeId)
        {
            try
            {
                // A null DocumentFile throws here, inside the try, so it becomes a failed response
                // before any service call is made.
                string documentFilePath = documentForUpload.DocumentFile.FilePath;

                // 'url' needs to be prefixed with valid protocol: http or https
                var batchClient = new EVVIVO.OpenAPI.SDK.KLOpenAPI_V1_BatchAPI(url: _url, apikey: _apiKey);
                var processingClient = new EVVIVO.OpenAPI.SDK.KLOpenAPI_V1_ProcessingAPI(url: _url, apikey: _apiKey);

                EVVIVO.OpenAPI.SDK.KLOpenAPI_DataResponseBatchToken batchResponse = await batchClient.NewBatch(new EVVIVO.OpenAPI.SDK.KLOpenAPI_BatchIdentifierParameter
                {
                    BatchId = Guid.NewGuid().ToString()
                });

                // The token from the new-batch response is reused as is for every later call in
                // this method.
                EVVIVO.OpenAPI.SDK.KLOpenAPI_BatchTokenDTO batchToken = batchResponse.Data;

                // Step 2: Add new Document to Batch
                string newDocId = Guid.NewGuid().ToString();

                // The document id is generated locally so it can be returned to the caller without
                // reading it back from the service.
                EVVIVO.OpenAPI.SDK.KLOpenAPI_DataResponseBatchProjection addDocumentResponse = await batchClient.AddDocument(new EVVIVO.OpenAPI.SDK.KLOpenAPI_DocumentIdentifierParameter
                {
                    BatchToken = batchToken,
                    DocumentId = newDocId
                });

                string fileName = System.IO.Path.GetFileName(documentFilePath);

                using (System.IO.FileStream docStream = new System.IO.FileStream(path: documentFilePath, mode: System.IO.FileMode.Open, access: System.IO.FileAccess.Read))
                {
                    EVVIVO.OpenAPI.SDK.FileParameter fileParameter = new EVVIVO.OpenAPI.SDK.FileParameter(data: docStream, fileName: fileName);


                    // First() takes the first document listed in the response. An empty list
                    // throws InvalidOperationException, which the catch turns into a failed
                    // response.
                    EVVIVO.OpenAPI.SDK.KLOpenAPI_AddDocumentFilePayloadParameter fileUploadPayload = new EVVIVO.OpenAPI.SDK.KLOpenAPI_AddDocumentFilePayloadParameter
                    {
                        BatchToken = batchToken,
                        DocumentId = addDocumentResponse.Data.Documents.First().Id.ToString(),
                        DocumentFileId = Guid.NewGuid().ToString(),
                        DocumentFileType = EVVIVO.OpenAPI.SDK.KLOpenAPI_AddDocumentFilePayloadParameter_DocumentFileType.Input,
                    };

                    await batchClient.AddDocumentFile(fileParameter, fileUploadPayload);
                }

                // Step 4: Add Metadata to Document
                List<EVVIVO.OpenAPI.SDK.KLOpenAPI_MetadataValueDTO> documentMetadata = new List<EVVIVO.OpenAPI.SDK.KLOpenAPI_MetadataValueDTO>();

                // Each dictionary entry becomes one value in the Index bucket, so two entries
                // yield two values. An empty dictionary sends an empty list, and a null one
                // throws.
                foreach (KeyValuePair<string, string> kvp in documentForUpload.DocMetadata)
                {
                    documentMetadata.Add(new EVVIVO.OpenAPI.SDK.KLOpenAPI_MetadataValueDTO
                    {
                        Bucket = "Index",
                        Key = kvp.Key,
                        Value = kvp.Value
                    });
                }

                await batchClient.UpsertDocumentMetadata(new EVVIVO.OpenAPI.SDK.KLOpenAPI_DocumentMetadataAPIParameter
                {
                    BatchToken = batchToken,
                    DocumentId = addDocumentResponse.Data.Documents.First().Id,
                    Metadata = documentMetadata
                });

                // Step 5: Add Metadata to Batch
                List<EVVIVO.OpenAPI.SDK.KLOpenAPI_MetadataValueDTO> batchMetadata = new List<EVVIVO.OpenAPI.SDK.KLOpenAPI_MetadataValueDTO>
                {
                    new EVVIVO.OpenAPI.SDK.KLOpenAPI_MetadataValueDTO { Bucket="General", Key="DocTypeId", Value = contentTypeId},
                };

                // contentTypeId is stored in the General bucket under DocTypeId, at batch level
                // rather than on the document.
                await batchClient.UpsertBatchMetadata(new EVVIVO.OpenAPI.SDK.KLOpenAPI_BatchMetadataAPIParameter
                {
                    BatchToken = batchToken,
                    Metadata = batchMetadata
                });

                // Commit and unlock run only after all document and batch metadata has been
                // written. If any earlier call throws, neither of them runs.
                await batchClient.CommitBatch(batchToken);
                await batchClient.UnlockBatch(batchToken);

                // Step 10: Create new WorkItem
               await processingClient.NewWorkItem(new EVVIVO.OpenAPI.SDK.KLOpenAPI_WorkItemNamedParameter
                {
                    BatchId = batchToken.BatchId,
                    BatchName = DateTime.UtcNow.ToString("yyyyMMdd-HHmmss")
                });
             

                // DocumentIds = { newDocId } calls Add on the list the UploadedBatch constructor
                // already created; it does not assign a new list.
                return new ApiResponse<UploadedBatch>
                (
                    new UploadedBatch
                    {
                        BatchId = batchToken.BatchId,
                        DocumentIds = { newDocId }
                    },
                    message: "",
                    success: true,
                    ex: null
                );
            }
            catch (Exception ex2)
            {
                // Data is null on failure, so callers must check Success before reading it.
                return new ApiResponse<UploadedBatch>
                (
                    null,
                    message: ex2.ToString(),
                    success: false,
                    ex: ex2
                );
            }
        }

        /// <summary>
        /// Follows the same flow as UploadBatch, but turns every file into its own document in one
        /// batch and stores processName as batch metadata instead of a content type id. Documents
        /// are added one at a time in list order, and each gets its file and metadata before the
        /// next one starts.
        /// </summary>
        public async Task<ApiResponse<UploadedBatch>> UploadBatchOfMultipleDocuments(List<DocumentForUpload> documentsForUpload, string processName)
        {
            try
            {         

                // 'url' needs to be prefixed with valid protocol: http or https
                var batchClient = new EVVIVO.OpenAPI.SDK.KLOpenAPI_V1_BatchAPI(url: _url, apikey: _apiKey);
                var processingClient = new EVVIVO.OpenAPI.SDK.KLOpenAPI_V1_ProcessingAPI(url: _url, apikey: _apiKey);

                EVVIVO.OpenAPI.SDK.KLOpenAPI_DataResponseBatchToken batchResponse = await batchClient.NewBatch(new EVVIVO.OpenAPI.SDK.KLOpenAPI_BatchIdentifierParameter
                {
                    BatchId = Guid.NewGuid().ToString()
                });

                EVVIVO.OpenAPI.SDK.KLOpenAPI_BatchTokenDTO batchToken = batchResponse.Data;
                var uploadedBatch = new UploadedBatch();
                uploadedBatch.BatchId = batchToken.BatchId;

                // An empty list still creates, commits and unlocks a batch with no documents,
                // starts a work item and returns Success with an empty DocumentIds. A null list
                // throws only after the batch has already been created.
                foreach (DocumentForUpload documentForUpload in documentsForUpload)
                {

                    string documentFilePath = documentForUpload.DocumentFile.FilePath;

                    // Step 2: Add new Document to Batch
                    string newDocId = Guid.NewGuid().ToString();

                    EVVIVO.OpenAPI.SDK.KLOpenAPI_DataResponseBatchProjection addDocumentResponse = await batchClient.AddDocument(new EVVIVO.OpenAPI.SDK.KLOpenAPI_DocumentIdentifierParameter
                    {
                        BatchToken = batchToken,
                        DocumentId = newDocId
                    });

                    string fileName = System.IO.Path.GetFileName(documentFilePath);
                    // The id is recorded as soon as the document is added. The list reaches the
                    // caller only if the whole method succeeds, because the catch returns null
                    // Data.
                    uploadedBatch.DocumentIds.Add(newDocId);

                    using (System.IO.FileStream docStream = new System.IO.FileStream(path: documentFilePath, mode: System.IO.FileMode.Open, access: System.IO.FileAccess.Read))
                    {
                        EVVIVO.OpenAPI.SDK.FileParameter fileParameter = new EVVIVO.OpenAPI.SDK.FileParameter(data: docStream, fileName: fileName);


                        // Finds the added document by comparing the string form of each Id with
                        // newDocId, so the right entry is chosen even when the response lists
                        // several documents. If nothing matches, First throws
                        // InvalidOperationException.
                        EVVIVO.OpenAPI.SDK.KLOpenAPI_AddDocumentFilePayloadParameter fileUploadPayload = new EVVIVO.OpenAPI.SDK.KLOpenAPI_AddDocumentFilePayloadParameter
                        {
                            BatchToken = batchToken,
                            DocumentId = addDocumentResponse.Data.Documents.First(d => d.Id.ToString() == newDocId).Id.ToString(),
                            DocumentFileId = Guid.NewGuid().ToString(),
                            DocumentFileType = EVVIVO.OpenAPI.SDK.KLOpenAPI_AddDocumentFilePayloadParameter_DocumentFileType.Input,
                        };
                   
                        await batchClient.AddDocumentFile(fileParameter, fileUploadPayload);
                    }

                    // Step 4: Add Metadata to Document
                    List<EVVIVO.OpenAPI.SDK.KLOpenAPI_MetadataValueDTO> documentMetadata = new List<EVVIVO.OpenAPI.SDK.KLOpenAPI_MetadataValueDTO>();

                    foreach (KeyValuePair<string, string> kvp in documentForUpload.DocMetadata)
                    {
                        documentMetadata.Add(new EVVIVO.OpenAPI.SDK.KLOpenAPI_MetadataValueDTO
                        {
                            Bucket = "Index",
                            Key = kvp.Key,
                            Value = kvp.Value
                        });
                    }

                    // The same lookup is repeated here, and Id is passed without ToString, unlike
                    // in the file payload.
                    await batchClient.UpsertDocumentMetadata(new EVVIVO.OpenAPI.SDK.KLOpenAPI_DocumentMetadataAPIParameter
                    {
                        BatchToken = batchToken,
                        DocumentId = addDocumentResponse.Data.Documents.First(d => d.Id.ToString() == newDocId).Id,
                        Metadata = documentMetadata
                    });
                }

                // Step 5: Add Metadata to Batch
                List<EVVIVO.OpenAPI.SDK.KLOpenAPI_MetadataValueDTO> batchMetadata = new List<EVVIVO.OpenAPI.SDK.KLOpenAPI_MetadataValueDTO>
                {
                    new EVVIVO.OpenAPI.SDK.KLOpenAPI_MetadataValueDTO { Bucket="General", Key="ProcessName", Value = processName},
                };

                // processName is stored once for the whole batch, in the General bucket under
                // ProcessName.
                await batchClient.UpsertBatchMetadata(new EVVIVO.OpenAPI.SDK.KLOpenAPI_BatchMetadataAPIParameter
                {
                    BatchToken = batchToken,
                    Metadata = batchMetadata
                });

                await batchClient.CommitBatch(batchToken);
                await batchClient.UnlockBatch(batchToken);

                // Step 10: Create new WorkItem
                await processingClient.NewWorkItem(new EVVIVO.OpenAPI.SDK.KLOpenAPI_WorkItemNamedParameter
                {
                    BatchId = batchToken.BatchId,
                    BatchName = DateTime.UtcNow.ToString("yyyyMMdd-HHmmss")
                });


                return new ApiResponse<UploadedBatch>
                (
                    uploadedBatch,
                    message: "",
                    success: true,
                    ex: null
                );

            }
            catch (Exception ex2)
            {
                return new ApiResponse<UploadedBatch>
                (
                    null,
                    message: ex2.ToString(),
                    success: false,
                    ex: ex2
                );

            }
        }


        /// <summary>
        /// Upserts index metadata on one document of an existing batch. It locks the batch to get a
        /// token, writes the values, then commits and unlocks. Data and Success are both true on
        /// success and both false on failure.
        /// </summary>
        public async Task<ApiResponse<bool>> EditDocumentInBatch(string batchId, string documentId , Dictionary<string, string> docMetadata)
        {
            // These are declared outside the try so the catch can tell whether a lock was obtained
            // and release it.
            EVVIVO.OpenAPI.SDK.KLOpenAPI_V1_BatchAPI client = null;
            EVVIVO.OpenAPI.SDK.KLOpenAPI_BatchTokenDTO batchToken = null;
            try
            {
                // 'url' needs to be prefixed with valid protocol: http or https
                client = new EVVIVO.OpenAPI.SDK.KLOpenAPI_V1_BatchAPI(url: _url, apikey: _apiKey);

                // LockBatch returns the token for the existing batch. Every later call needs that
                // token, so nothing else can run before this one.
                EVVIVO.OpenAPI.SDK.KLOpenAPI_DataResponseBatchToken batchResponse = await client.LockBatch(new EVVIVO.OpenAPI.SDK.KLOpenAPI_BatchIdentifierParameter
                {
                   BatchId = batchId
                });

                batchToken = batchResponse.Data;

                // Step 2: Add Metadata to Document
                List<EVVIVO.OpenAPI.SDK.KLOpenAPI_MetadataValueDTO> documentMetadata = new List<EVVIVO.OpenAPI.SDK.KLOpenAPI_MetadataValueDTO>();

                foreach (KeyValuePair<string, string> kvp in docMetadata)
                {
                    documentMetadata.Add(new EVVIVO.OpenAPI.SDK.KLOpenAPI_MetadataValueDTO
                    {
                        Bucket = "Index",
                        Key = kvp.Key,
                        Value = kvp.Value
                    });
                }

                // documentId is sent as given and is not checked against the batch before the
                // call.
                await client.UpsertDocumentMetadata(new EVVIVO.OpenAPI.SDK.KLOpenAPI_DocumentMetadataAPIParameter
                {
                    BatchToken = batchToken,
                    DocumentId = documentId,
                    Metadata = documentMetadata
                });

                
                // The batch is committed and then unlocked, as in the upload paths.
                await client.CommitBatch(batchToken);
                await client.UnlockBatch(batchToken);

                return new ApiResponse<bool>
                (
                    true,
                    message: "",
                    success: true,
                    ex: null
                );
            }
            catch (Exception ex)
            {
                // Unlock is attempted only when LockBatch succeeded. If LockBatch itself threw,
                // batchToken is still null and nothing is unlocked.
                if (client != null && batchToken != null)
                {
                    // Any error from this unlock is swallowed, so the response reports the
                    // exception that caused the failure rather than the unlock error.
                    try { await client.UnlockBatch(batchToken); } catch (Exception) { }
                }
                return new ApiResponse<bool>
                (
                    false,
                    message: ex.ToString(),
                    success: false,
                    ex: ex
                );               
            }
        }
    }
}
