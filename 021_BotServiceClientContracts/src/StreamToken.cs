/*
 * Describes a registered stream by id, length, MIME type, metadata and hash information. Clone
 * returns a deep copy with its own metadata dictionary and StreamInformation object, so edits to
 * the copy leave the original untouched; since Clone reads StreamInformation's fields, that
 * property must be set before cloning.
 */
using System;
using System.Collections.Generic;

namespace BotService.Client.Contracts
{
    public class StreamToken : IDeepCloneable<StreamToken>
    {
        public long Length { get; set; }

        public Dictionary<string, string> Metadata { get; set; } = new Dictionary<string, string>();
        public Guid StreamId { get; set; }
        public StreamInformation StreamInformation { get; set; }
        public string MimeType { get; set; }

        public StreamToken Clone()
        {
            return new StreamToken
            {
                Length = Length,
                StreamId = StreamId,
                Metadata = new Dictionary<string, string>(Metadata),
                MimeType = MimeType,
                StreamInformation = new StreamInformation
                {
                    Hash = StreamInformation.Hash,
                    HashMethod = StreamInformation.HashMethod,
                    Length = StreamInformation.Length
                }
            };
        }
    }

}
