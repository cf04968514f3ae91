/*
 * GZip-compresses UTF-8 text or a stream into a byte array and decompresses it back to a string,
 * using a shared buffered copy loop.
 */
using System.IO;
using System.IO.Compression;
using System.Text;

namespace EVVIVO.Persistence.Contracts
{
    public static class SerializationUtils
    {
        /// <summary>
        /// Copies in 4096-byte chunks until Read returns 0, writing only the cnt bytes actually
        /// read each time.
        /// </summary>
        public static void CopyTo(Stream src, Stream dest)
        {
            byte[] bytes = new byte[4096];
            int cnt;
            while ((cnt = src.Read(bytes, 0, bytes.Length)) != 0)
            {
                dest.Write(bytes, 0, cnt);
            }
        }
        public static byte[] Zip(string str)
        {
            using (var mso = new MemoryStream(Encoding.UTF8.GetBytes(str)))
            {
                using (var msi = new MemoryStream())
                {
                    // The GZipStream must be disposed before msi.ToArray, because disposal writes
                    // the final compressed block and footer; without it the bytes would be
                    // truncated.
                    using (var gs = new GZipStream(msi, CompressionMode.Compress))
                    {
                        CopyTo(mso, gs);
                    }
                    return msi.ToArray();
                }
            }
        }
        /// <summary>
        /// Compresses from the stream's current position to its end, and leaves the input stream
        /// open for the caller.
        /// </summary>
        public static byte[] Zip(Stream stream)
        {
            using (var msi = new MemoryStream())
            {
                using (var gs = new GZipStream(msi, CompressionMode.Compress))
                {
                    CopyTo(stream, gs);
                }
                return msi.ToArray();
            }
        }

        public static string Unzip(byte[] bytes)
        {
            using (var msi = new MemoryStream(bytes))
            using (var mso = new MemoryStream())
            {
                using (var gs = new GZipStream(msi, CompressionMode.Decompress))
                {
                    CopyTo(gs, mso);
                }

                // Decodes as UTF-8, matching how Zip(string) encodes.
                return Encoding.UTF8.GetString(mso.ToArray());
            }
        }
    }
}
