using System;
using System.IO;

namespace EVVIVO.OpenAPI.SDK
{
    /// <summary>
    /// Result of a file export: the name taken from the response headers and the body stream, or
    /// the name "error" when the call failed.
    /// </summary>
    public class KLFileResponse
    {
        /// <summary>
        /// File name
        /// </summary>
        public String FileName;
        /// <summary>
        /// A buffer with file content
        /// </summary>
        public Stream DataStream;

        public KLFileResponse(String name, Stream stream)
        {
            FileName = name;
            // The stream is kept as given and is never read or disposed here, so the caller owns
            // it and must dispose it.
            DataStream = stream;
        }
    }
}
