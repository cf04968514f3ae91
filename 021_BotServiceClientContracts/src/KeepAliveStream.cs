/*
 * Wraps a stream with a sliding expiry: each Touch moves TimeoutBy to the current UTC time plus
 * the fixed keep-open span, and ShouldBeCleanedUP returns true once that moment has passed.
 * Disposing the wrapper disposes the wrapped stream.
 */
using System;
using System.IO;

namespace BotService.Client.Contracts
{
    public class KeepAliveStream : IDisposable
    {
        private TimeSpan _keepOpenFor;

        public KeepAliveStream(Stream stream, TimeSpan keepOpenFor, bool writeable = false)
        {
            this.Stream = stream;
            this._keepOpenFor = keepOpenFor;
            this.Touch();
            this.Writeable = writeable;
        }

        public DateTime TimeoutBy { get; set; }
        public Stream Stream { get; set; }
        public bool Writeable { get; }

        public void Touch()
        {
            this.TimeoutBy = DateTime.UtcNow + _keepOpenFor;
        }

        public void Dispose()
        {
            this.Stream.Dispose();
        }

        public bool ShouldBeCleanedUP()
        {
            return this.TimeoutBy < DateTime.UtcNow;
        }
    }
}
