/*
 * Plain data holders passed to and returned by the upload helpers: a generic result that carries a
 * payload, a message, a success flag and an exception; a batch id with the ids of the documents
 * added to it; and a file path paired with string metadata for one document.
 */
using System;
using System.Collections.Generic;

namespace RenneVo.Block.Toolbox
{
    namespace APIDomain
    {
        public class ApiResponse<T>
        {
            public ApiResponse(T responseObject, string message, bool success, Exception ex)
            {
                Data = responseObject;
                Message = message;
                Success = success;
                Exception = ex;
            }

            public T Data { get; set; }

            public string Message { get; set; }

            public bool Success { get; set; }

            public Exception Exception { get; set; }
        }

        public class UploadedBatch
        {
            public string BatchId { get; set; }
            public List<string> DocumentIds { get; set; }

            /// <summary>
            /// The list is created here so callers can Add ids, or use a collection initializer,
            /// without checking for null first.
            /// </summary>
            public UploadedBatch()
            {
                DocumentIds = new List<string>();
            }
        }

        public class DocumentFile
        {
            public string FilePath { get; set; }

            public DocumentFile() { }
        }

        public class DocumentForUpload
        {
            public DocumentFile DocumentFile { get; set; }
            public Dictionary<string, string> DocMetadata { get; set; }

            public DocumentForUpload() { }
        }
    }
}
