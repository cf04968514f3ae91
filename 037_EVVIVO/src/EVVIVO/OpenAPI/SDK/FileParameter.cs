using System.IO;
using MimeTypes;

namespace EVVIVO.OpenAPI.SDK
{
    /// <summary>
    /// Describes one file for a multipart upload: the name and content type sent with the part, and
    /// the stream read as its body.
    /// </summary>
    public class FileParameter
    {
        /// <summary>
        /// Source file name
        /// </summary>
        public string FileName { get; set; }
        /// <summary>
        /// File content type
        /// </summary>
        public string MimeType { get; set; }
        /// <summary>
        /// Stream with within files content
        /// </summary>
        public Stream Data { get; set; }

        public FileParameter(Stream data, string fileName)
        {
            Data = data;
            FileName = fileName;
            // The content type is looked up from the file name's extension, so a name without an
            // extension still goes through the lookup.
            MimeType = MimeTypeMap.GetMimeType(Path.GetExtension(fileName));
        }

        public FileParameter(Stream data, string fileName, string mimeType)
        {
            Data = data;
            FileName = fileName;
            MimeType = mimeType;
        }
    }
}
