/*
 * Encodes objects as BSON and gzips the result, and separately gunzips bytes back to raw BSON.
 * Encode and Deflate form a pair, while Decode reads BSON directly without decompressing, so
 * gzipped data must pass through Deflate before Decode. One shared serializer writes dates as ISO
 * text in UTC, and the BSON reader is set to yield UTC DateTime values, so dates round-trip in
 * UTC.
 */
using DRAROLIO.Communication.Contracts.Exchange;
using Newtonsoft.Json;
using Newtonsoft.Json.Bson;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace DRAROLIO.Communication.Exchange
{
    public class GZ_BSON_ByteArrayCodec : IDataCodec<byte[]>
    {
        private JsonSerializer _serializer;
        public GZ_BSON_ByteArrayCodec()
        {
            _serializer = new JsonSerializer { DateFormatHandling = DateFormatHandling.IsoDateFormat, DateTimeZoneHandling = DateTimeZoneHandling.Utc };
            _serializer.DateFormatHandling = DateFormatHandling.IsoDateFormat;
        }

        public TObj Decode<TObj>(byte[] serializedData)
        {
            using (var ms = new MemoryStream(serializedData))
            using (var reader = new BsonReader(ms)){
                reader.DateParseHandling = DateParseHandling.DateTime;
                reader.DateTimeKindHandling = DateTimeKind.Utc;
                reader.DateTimeZoneHandling = DateTimeZoneHandling.Utc;
                var returned = _serializer.Deserialize<TObj>(reader);
                return returned;
            }
        }

        public byte[] Encode<TObj>(TObj objectToSerialize)
        {
            using (var ms2 = new MemoryStream())
            using (var writer = new BsonWriter(ms2))
            using (var ms = new MemoryStream())
            {
                
                writer.DateFormatHandling= DateFormatHandling.IsoDateFormat;
                writer.DateTimeZoneHandling = DateTimeZoneHandling.Utc;
                writer.DateTimeKindHandling = DateTimeKind.Utc;
                _serializer.Serialize(writer, objectToSerialize);
                // leaveOpen is true so ms survives disposing the GZip stream; gz must be disposed
                // before ms.ToArray so the final compressed block and trailer are flushed,
                // otherwise the output would be cut short.
                using (var gz = new System.IO.Compression.GZipStream(ms, System.IO.Compression.CompressionMode.Compress, true)) {
                    // Rewind the BSON buffer, since serializing left its position at the end and
                    // CopyTo would then copy nothing.
                    ms2.Position = 0;
                    ms2.CopyTo(gz);
                }
                var final = ms.ToArray();

                return final;
            }
        }

        public byte[] Deflate(byte[] compressedData)
        {
            using (var ms = new MemoryStream(compressedData))
            using (var ms2 = new MemoryStream())
            using (var gz=new System.IO.Compression.GZipStream(ms,System.IO.Compression.CompressionMode.Decompress))
            {
                gz.CopyTo(ms2);
                return ms2.ToArray();
            }
        }
    }
}
