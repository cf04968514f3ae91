/*
 * Runs one complete upload against the batch service using values fixed in the code: a new batch,
 * one document, one file read from disk, two index metadata values, commit, unlock, and then a
 * processing work item for that batch. Every batch call after the first sends the token built from
 * the new-batch response, so the calls must run in this order. Nothing is caught, so any failing
 * call throws to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RenneVo.Block.Toolbox
{
    public class AlvaDorAPI
    {
        /// <summary>
        /// Returns true only after every call has completed; there is no path that returns false,
        /// since a failure surfaces as an exception.
        /// </summary>
        public async System.Threading.Tasks.Task<bool> UploadBatch(string pathToForm)
        {
            string baseUrl = "https://example.klake.io/";
            string apiKey = "YOUR API TOKEN";
            string documentFilePath = "PATH TO FILE TO UPLOAD";

            // 'url' needs to be prefixed with valid protocol: http or https
            var batchClient = new EVVIVO.OpenAPI.SDK.KLOpenAPI_V1_BatchAPI(url: baseUrl, apikey: apiKey);
            var processingClient = new EVVIVO.OpenAPI.SDK.KLOpenAPI_V1_ProcessingAPI(url: baseUrl, apikey: apiKey);

            // Step 1: Create New Batch
            EVVIVO.OpenAPI.SDK.KLOpenAPI_DataResponseBatchToken batchResponse = await batchClient.NewBatch(new EVVIVO.OpenAPI.SDK.KLOpenAPI_BatchIdentifierParameter
            {
                BatchId = Guid.NewGuid().ToString()
            });

            // Copies the id, location and lock from the new-batch response into a token that every
            // later batch call sends, which ties those calls to this batch and its lock.
            EVVIVO.OpenAPI.SDK.KLOpenAPI_BatchTokenDTO batchToken = new EVVIVO.OpenAPI.SDK.KLOpenAPI_BatchTokenDTO
            {
                BatchId = batchResponse.Data.BatchId,
                LocationId = batchResponse.Data.LocationId,
                LockId = batchResponse.Data.LockId
            };

            // Step 2: Add new Document to Batch
            EVVIVO.OpenAPI.SDK.KLOpenAPI_DataResponseBatchProjection addDocumentResponse = await batchClient.AddDocument(new EVVIVO.OpenAPI.SDK.KLOpenAPI_DocumentIdentifierParameter
            {
                BatchToken = batchToken,
                DocumentId = Guid.NewGuid().ToString()
            });

            // Step 3: Add File to Document
            using (System.IO.FileStream docStream = new System.IO.FileStream(path: documentFilePath, mode: System.IO.FileMode.Open, access: System.IO.FileAccess.Read))
            {
                // The using block disposes the stream only after the awaited AddDocumentFile call
                // returns. The file name sent is the last path segment, e.g. a path ending in
                // scan.pdf sends scan.pdf.
                EVVIVO.OpenAPI.SDK.FileParameter fileParameter = new EVVIVO.OpenAPI.SDK.FileParameter
                (
                    data: docStream,
                    fileName: System.IO.Path.GetFileName(documentFilePath)
                );

                // Takes the document id from the first entry of the AddDocument response and gives
                // the file its own new GUID, marking it as an input file.
                await batchClient.AddDocumentFile(fileParameter, new EVVIVO.OpenAPI.SDK.KLOpenAPI_AddDocumentFilePayloadParameter
                {
                    BatchToken = batchToken,
                    DocumentId = addDocumentResponse.Data.Documents.First().Id.ToString(),
                    DocumentFileId = Guid.NewGuid().ToString(),
                    DocumentFileType = EVVIVO.OpenAPI.SDK.KLOpenAPI_AddDocumentFilePayloadParameter_DocumentFileType.Input
                });
            }

            // Step 4: Add Metadata to Document
            List<EVVIVO.OpenAPI.SDK.KLOpenAPI_MetadataValueDTO> documentMetadata = new List<EVVIVO.OpenAPI.SDK.KLOpenAPI_MetadataValueDTO>
            {
                new EVVIVO.OpenAPI.SDK.KLOpenAPI_MetadataValueDTO { Bucket="Index",    Key= "Vegetable",   Value= "Carrot"},
                new EVVIVO.OpenAPI.SDK.KLOpenAPI_MetadataValueDTO { Bucket="Index",    Key= "Fruit",       Value= "Kiwi"}
            };

            await batchClient.UpsertDocumentMetadata(new EVVIVO.OpenAPI.SDK.KLOpenAPI_DocumentMetadataAPIParameter
            {
                BatchToken = batchToken,
                DocumentId = addDocumentResponse.Data.Documents.First().Id,
                Metadata = documentMetadata
            });

            // Commit runs before unlock, and both use the same token. The work item is created
            // only after the batch has been unlocked.
            await batchClient.CommitBatch(batchToken);
            await batchClient.UnlockBatch(batchToken);

            // Step 10: Create new WorkItem
            await processingClient.NewWorkItem(new EVVIVO.OpenAPI.SDK.KLOpenAPI_WorkItemNamedParameter
            {
                BatchId = batchToken.BatchId,
                BatchName = "I am a New Batch"
            });
           
            return true;
        }       
    }
}
