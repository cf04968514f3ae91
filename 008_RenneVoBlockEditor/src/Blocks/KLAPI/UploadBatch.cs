/*
 * Defines a block that uploads one file with its metadata as a new batch through the KLAPI client
 * and keeps the IDs that come back. The generated method wraps the file path and the metadata
 * bucket in a DocumentForUpload. It sends that with the content type id and waits synchronously
 * for the ApiResponse. On success it writes General/BatchId and General/DocumentId.
 */
using RenneVo.ButtonLib;
using RenneVo.Core;
using RenneVo.DMS;
using System;
using System.IO;
using Microsoft.Web.WebView2.WinForms;

namespace RenneVo.BlockEditor.Blocks.KLAPI
{
    public class UploadBatch : BlockBase
    {
      
        public UploadBatch()
        {
            MethodName = "UploadBatch";
            Type = "klapi_uploadbatch";
            BlockDisplayName = "Upload Batch                        ";
            TooltipForHover = "Uploads a batch to the KL API";
            Category = "KL API";
            ConfigParams = new BlockConfigParam[] {
                new BlockConfigParam { Name = "Path to File", Type = BlockConfigType.TEXT, IsRequired = true },
				new BlockConfigParam { Name = "Variable Bucket for Document Metadata", Type = BlockConfigType.VARIABLEBUCKET, IsRequired = true },
                new BlockConfigParam { Name = "Content Type Id", Type = BlockConfigType.TEXT, IsRequired = true }
            };

            // The file path and content type id are literal text, not variable lookups. On failure
            // the message is logged and response.Exception is rethrown before any variable is
            // written. Only DocumentIds[0] is stored, which is the first document ID returned.
            CSharpMethod = @" 
        public void UploadBatch(string filePath, string bucketNameForMetadata, string contentTypeId)
        {
            var apiKey = Context.GetParameterValue(""__AlvaDorAPIKey"");

            var bucketData = VariableAccessor.GetBucket(bucketNameForMetadata);
            var klApiClient = new KLAPI(AlvaDorUrl, apiKey);
            var docToUpload = new DocumentForUpload();
            docToUpload.DocumentFile = new DocumentFile();
			docToUpload.DocumentFile.FilePath = filePath;
			docToUpload.DocMetadata = bucketData;
            ApiResponse<UploadedBatch> response = klApiClient.UploadBatch(docToUpload, contentTypeId).GetAwaiter().GetResult();
			if(!response.Success)
			{
				Context.AddToLog(""Failed to upload batch"");
                Context.AddToLog(""Error is: "" + response.Message);
                throw response.Exception;
            }
			else
			{
                Context.AddToLog(""Uploaded BatchId is : "" + response.Data.BatchId);
                VariableAccessor.SetValue(""General"",""BatchId"", response.Data.BatchId);
                VariableAccessor.SetValue(""General"",""DocumentId"", response.Data.DocumentIds[0]);
			}
        }

";
        }

    }
}
