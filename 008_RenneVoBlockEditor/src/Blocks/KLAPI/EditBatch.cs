/*
 * Defines a block that updates the metadata of one document in an existing batch through the KLAPI
 * client. The batch ID and document ID are read as variables from one bucket. The whole bucket
 * returned by GetBucket for a second bucket name is sent as the document's metadata. The
 * constructor's four config params map in order to the generated method's four arguments. The
 * outcome is decided only by the ApiResponse<bool> the call returns, and a successful upsert is
 * logged.
 */
using RenneVo.ButtonLib;
using RenneVo.Core;
using RenneVo.DMS;
using System;
using Microsoft.Web.WebView2.WinForms;

namespace RenneVo.BlockEditor.Blocks.KLAPI
{
    public class EditBatch : BlockBase
    {
      
        public EditBatch()
        {
            MethodName = "EditBatch";
            Type = "klapi_editbatch";
            BlockDisplayName = "Edit Batch                             ";
            TooltipForHover = "Edits an existing batch with the KL API";
            Category = "KL API";
            // Batch ID and Document ID are keys that are looked up in the first bucket, not
            // literal IDs. The metadata bucket is passed whole instead of key by key, so every
            // variable in it goes to EditDocumentInBatch.
            ConfigParams = new BlockConfigParam[] {
				new BlockConfigParam { Name = "Variable Bucket", Type = BlockConfigType.VARIABLEBUCKET, IsRequired = true },
                new BlockConfigParam { Name = "Batch ID", Type = BlockConfigType.VARIABLEKEY, IsRequired = true },
                new BlockConfigParam { Name = "Document ID", Type = BlockConfigType.VARIABLEKEY, IsRequired = true },
                new BlockConfigParam { Name = "Variable Bucket for Document Metadata", Type = BlockConfigType.VARIABLEBUCKET, IsRequired = true }
            };

            // The API key is read from the __AlvaDorAPIKey parameter. The async call is
            // blocked on synchronously. On failure the message is logged and response.Exception is
            // rethrown, which stops the script.
            CSharpMethod = @" 
        public void EditBatch(string bucketNameForIDs, string batchIdKey, string documentIdKey, string bucketNameForMetadata)
        {
            var apiKey = Context.GetParameterValue(""__AlvaDorAPIKey"");

            var bucketData = VariableAccessor.GetBucket(bucketNameForMetadata);
            var klApiClient = new KLAPI(AlvaDorUrl, apiKey);

            var batchId = VariableAccessor.GetValue(bucketNameForIDs, batchIdKey);
            var documentId = VariableAccessor.GetValue(bucketNameForIDs, documentIdKey);
            
            ApiResponse<bool> response = klApiClient.EditDocumentInBatch(batchId, documentId, bucketData).GetAwaiter().GetResult();
			if(!response.Success)
			{
				Context.AddToLog(""Failed to upsert document data"");
                Context.AddToLog(""Error is: "" + response.Message);
                throw response.Exception;
            }
			else
			{
				Context.AddToLog(""Document Metadata Upsert was Successful"");
			}
        }

";
        }

    }
}
