/*
 * Moves whole streams through chunk callbacks: WriteAsync reads an input stream in blocks of at
 * most 4 MB and hands each block with its offset to a writer, while ReadAsync pulls blocks by
 * offset and size from a reader into a new temporary stream. Temporary streams live in memory up
 * to 80 MB and are file-backed above that, with the file deleted on close.
 */
using System;
using System.IO;
using System.Threading.Tasks;

namespace BotService.Client.Contracts
{
    public static class StreamUtilities
    {
        /// <summary>
        /// Creates the StreamTemp folder under the system temp path if needed and returns a random
        /// file name there without creating the file.
        /// </summary>
        public static string GetTempPathFile()
        {
            string dir = Path.Combine(Path.GetTempPath(), "StreamTemp");
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, Path.GetRandomFileName());
            return file;
        }

        public const int DefaultStreamPacketSize = 1024 * 1024 * 4; //4mb
        public const int FilestreamChunkSizeDefault = 1024 * 128; //128kb

        public static Stream CreateTempStream(long sizeHint)
        {
            // e.g. a sizeHint of 100 MB gives a new FileStream with DeleteOnClose, while 10 MB
            // gives a MemoryStream with that initial capacity.
            if (sizeHint > 80 * 1024 * 1024) //if the sizeHint is over X MB then do a file backed stream instead
            {
                return new FileStream(GetTempPathFile(), FileMode.CreateNew, FileAccess.ReadWrite, FileShare.ReadWrite, FilestreamChunkSizeDefault, FileOptions.DeleteOnClose);
            }
            return new MemoryStream((int)sizeHint);
        }

        public static async Task<bool> WriteAsync(Func<long, byte[], Task<bool>> writer, Stream inputStream)
        {
            // Only bytes from the current position onward are sent, and writer offsets count from
            // that position; e.g. 10 MB from position 0 goes out at offsets 0, 4194304 and
            // 8388608, the last block being 2 MB.
            var length = inputStream.Length - inputStream.Position;
            var chunkSize = length > DefaultStreamPacketSize ? DefaultStreamPacketSize : length;
            var remaining = length;
            var buffer = new byte[chunkSize];
            while (remaining > 0)
            {
                if (remaining < buffer.Length)
                {
                    // The last block gets an exact-size buffer because writer receives the whole
                    // array.
                    buffer = new byte[remaining];
                }
                var filled = 0;
                while (filled < buffer.Length)
                {
                    var read = inputStream.Read(buffer, filled, buffer.Length - filled);
                    if (read == 0)
                    {
                        // A stream that ends before its reported Length is treated as an error
                        // rather than sent as a short block.
                        throw new EndOfStreamException();
                    }
                    filled += read;
                }
                // Stops at the first false from writer without sending the remaining blocks.
                if (!await writer(length - remaining, buffer))
                {
                    return false;
                }
                remaining -= buffer.Length;
            }
            return true;
        }

        public static async Task<Stream> ReadAsync(Func<long, int, Task<byte[]>> reader, long length)
        {
            string tempPath = GetTempPathFile();
            var chunckSize = length < DefaultStreamPacketSize ? (int)length : DefaultStreamPacketSize;
            Stream fs = null;
            try
            {
                fs = CreateTempStream(length);
                var remaining = length;
                while (remaining > 0)
                {
                    var toRead = remaining > chunckSize ? chunckSize : (int)remaining;
                    var data = await reader(length - remaining, toRead);
                    // An empty block ends the loop early, so the returned stream may be shorter
                    // than length.
                    if (data.Length == 0)
                    {
                        break;
                    }
                    fs.Write(data, 0, data.Length);
                    remaining -= data.Length;
                }
                // Rewound so the caller reads from the start; on any exception the partial stream
                // is disposed and the exception rethrown.
                fs.Position = 0;
            }
            catch (Exception)
            {
                if (fs != null)
                {
                    fs.Dispose();
                }
                throw;
            }
            return fs;
        }
    }
}
