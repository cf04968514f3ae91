/*
 * Keeps a registry of open streams keyed by Guid so other code can hash, read, write and finally
 * close or take a stream by its id. Each stream is wrapped in a KeepAliveStream whose expiry every
 * access extends, and a timer firing every eight minutes disposes and removes those whose expiry
 * has passed. Each Guid gets its own lock object from _lockMap, and every method that moves a
 * stream's position holds that lock, so a seek and the read or write after it happen together.
 * AddStream registers and then hashes a stream; CloseStream, TakeStreamOwnership, the timer or
 * Dispose end its life in the registry.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Timers;

namespace BotService.Client.Contracts
{
    public class StreamManagementService : IStreamManagementService, IDisposable
    {
        private Timer _timer;
        /// <summary>
        /// One lock object per stream id, created on demand by GetOrAdd; only TakeStreamOwnership
        /// removes entries.
        /// </summary>
        private ConcurrentDictionary<Guid, object> _lockMap = new ConcurrentDictionary<Guid, object>();
        private ConcurrentDictionary<Guid, KeepAliveStream> _streamDict = new ConcurrentDictionary<Guid, KeepAliveStream>();
        private TimeSpan _holdStreamsOpenFor;



        public StreamManagementService()
        {
            // The idle timeout and the sweep interval are both eight minutes, so an untouched
            // stream is disposed between eight and nearly sixteen minutes after its last access.
            _holdStreamsOpenFor = TimeSpan.FromMinutes(8);
            _timer = new Timer(_holdStreamsOpenFor.TotalMilliseconds);
            _timer.Elapsed += _timer_Elapsed;
            _timer.AutoReset = true;
            _timer.Enabled = true;
            _timer.Start();
        }

        private void _timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            _cleanup();
        }

        private void _cleanup()
        {
            // ToArray snapshots the candidates so removals inside the loop do not disturb
            // enumeration; each one is re-checked under its lock because another call may have
            // touched it since.
            foreach (var kvp in _streamDict.Where(x => x.Value.ShouldBeCleanedUP()).ToArray())
            {
                lock (_lockMap.GetOrAdd(kvp.Key, x => new object()))
                {
                    KeepAliveStream iDontCare;
                    if (kvp.Value.ShouldBeCleanedUP() && _streamDict.TryRemove(kvp.Key, out iDontCare))
                    {
                        iDontCare.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Rewinds, hashes the whole stream with MD5 into uppercase hex, rewinds again and returns
        /// the hash with the length, also extending the expiry; the id must be registered, since a
        /// miss leaves stream null and the Touch call throws.
        /// </summary>
        public StreamInformation GetStreamInformation(Guid streamId)
        {
            lock (_lockMap.GetOrAdd(streamId, x => new object()))
            {
                KeepAliveStream stream;
                _streamDict.TryGetValue(streamId, out stream);
                stream.Touch();
                using (var md5 = MD5.Create())
                {
                    if (stream.Stream.Position != 0)
                    {
                        stream.Stream.Position = 0;
                    }
                    string hash = Utilities.GetHashFromStream(md5, stream.Stream);
                    stream.Stream.Position = 0;
                    return new StreamInformation
                    {
                        Hash = hash,
                        HashMethod = "md5",
                        Length = stream.Stream.Length
                    };
                }
            }
        }
        public StreamToken AddStream(Stream stream, Dictionary<string, string> metadata, string mimeType)
        {
            var guid = Guid.NewGuid();
            lock (_lockMap.GetOrAdd(guid, x => new object()))
            {
                // GetOrAdd on a freshly generated Guid always adds; the stream can be written
                // through the service only if it reported CanWrite at registration.
                _streamDict.GetOrAdd(guid, k => new KeepAliveStream(stream, _holdStreamsOpenFor, stream.CanWrite)).Touch();
            }
            // Built after registration because GetStreamInformation looks the stream up by id;
            // computing the hash reads the whole stream once.
            return new StreamToken
            {
                Length = stream.Length,
                StreamId = guid,
                Metadata = metadata,
                StreamInformation = this.GetStreamInformation(guid),
                MimeType = mimeType,
            };
        }

        /// <summary>
        /// Seeks to writeAtPosition only when not already there, writes the whole chunk and returns
        /// true; any exception, including an unknown id or a stream registered as not writeable, is
        /// caught and reported as false.
        /// </summary>
        public bool WriteStreamChunk(Guid streamId, long writeAtPosition, byte[] chunk)
        {
            lock (_lockMap.GetOrAdd(streamId, x => new object()))
            {
                try
                {
                    KeepAliveStream stream;
                    _streamDict.TryGetValue(streamId, out stream);

                    if (!stream.Writeable)
                    {
                        throw new Exception("Stream not writeable");
                    }

                    stream.Touch();

                    var str = stream.Stream;
                    if (str.Position != writeAtPosition)
                    {
                        str.Seek(writeAtPosition, SeekOrigin.Begin);
                    }
                    str.Write(chunk, 0, chunk.Length);
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Fills buff from start and returns the computed size, not Read's own count; e.g. a
        /// 10-byte stream, start 8 and a 4-byte buff give size 2.
        /// </summary>
        public int GetStreamChunk(Guid streamId, long start, ref byte[] buff)
        {
            lock (_lockMap.GetOrAdd(streamId, x => new object()))
            {
                KeepAliveStream stream;
                if (!_streamDict.TryGetValue(streamId, out stream))
                {
                    throw new Exception("Could not find stream");
                }
                stream.Touch();


                var str = stream.Stream;
                var curPos = str.Position;
                var length = str.Length;

                if (curPos != start)
                {
                    str.Seek(start, SeekOrigin.Begin);
                    curPos = start;
                }
                var sizeRequest = buff.Length;

                //See how big the chunk would be if the size was asked for, if the stream would extend past the end of the stream, then send less data
                int size = (int)((curPos + sizeRequest) <= length ? sizeRequest : length - curPos);
                str.Read(buff, 0, size);
                return size;

            }
        }


        /// <summary>
        /// Returns a new array of at most length bytes from start, looping because one Read may
        /// return fewer bytes than asked; if the stream ends early the array is shrunk to what was
        /// read, e.g. a 10-byte stream, start 8 and length 4 give 2 bytes.
        /// </summary>
        public byte[] GetStreamChunk(Guid streamId, long start, long length)
        {
            lock (_lockMap.GetOrAdd(streamId, x => new object()))
            {
                KeepAliveStream stream;
                if (!_streamDict.TryGetValue(streamId, out stream))
                {
                    throw new Exception("Could not find stream");
                }
                stream.Touch();
                var str = stream.Stream;
                var curPos = str.Position;
                var totalLength = str.Length;

                if (curPos != start)
                {
                    str.Seek(start, SeekOrigin.Begin);
                    // Takes the position from the stream after seeking, so the size calculation
                    // uses where the stream actually is.
                    curPos = str.Position;
                }


                //See how big the chunk would be if the size was asked for, 
                // if the stream would extend past the end of the stream, 
                // then send less data
                var outputLength = (int)((curPos + length) <= totalLength ? length : totalLength - curPos);

                var results = new byte[outputLength];
                int total = 0, read;
                while (total < outputLength && (read = str.Read(results, total, outputLength - total)) > 0)
                {
                    total += read;
                }
                if (total < outputLength)
                {
                    Array.Resize(ref results, total);
                }
                return results;

            }
        }

        /// <summary>
        /// Removes and disposes the stream; returns false for an unknown or already removed id.
        /// </summary>
        public bool CloseStream(Guid streamId)
        {
            lock (_lockMap.GetOrAdd(streamId, x => new object()))
            {
                KeepAliveStream stream;
                if (_streamDict.TryRemove(streamId, out stream))
                {
                    stream.Dispose();
                    return true;
                }
                return false;
            }
        }



        public void Dispose()
        {
            // The timer is stopped first so no sweep runs while the remaining streams are
            // disposed.
            _timer.Stop();
            _timer.Dispose();
            foreach (var kvp in _streamDict.ToArray())
            {
                lock (_lockMap.GetOrAdd(kvp.Key, x => new object()))
                {
                    KeepAliveStream iDontCare;
                    if (_streamDict.TryRemove(kvp.Key, out iDontCare))
                    {
                        iDontCare.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Hands the stream itself to the caller, rewound to zero, and removes it from both maps,
        /// so the service will neither expire nor dispose it and the caller owns disposal; throws
        /// when the id is not registered.
        /// </summary>
        public Stream TakeStreamOwnership(Guid streamId)
        {
            lock (_lockMap.GetOrAdd(streamId, x => new object()))
            {
                KeepAliveStream stream;
                if (_streamDict.TryRemove(streamId, out stream))
                {
                    stream.Stream.Seek(0, SeekOrigin.Begin);
                    object iDontCare;
                    _lockMap.TryRemove(streamId, out iDontCare);
                    return stream.Stream;
                }
                else
                {
                    throw new Exception("Stream Missing");
                }
            }
        }


    }
}
