/*
 * Turns objects into LZ4-compressed MessagePack bytes and back, while Deflate hands its input back
 * unchanged.
 */
using DRAROLIO.Communication.Contracts.Exchange;
using MessagePack;

namespace DRAROLIO.Communication.Exchange.MessagePack
{
    public class LZ4MessagePackDataCodec : IDataCodec<byte[]>
    {
        public TObj Decode<TObj>(byte[] serializedData)
        {
            // Must use the same resolver as Encode. The contractless resolver keys members by
            // name, so types need no MessagePack attributes.
            return LZ4MessagePackSerializer.Deserialize<TObj>(serializedData, global::MessagePack.Resolvers.ContractlessStandardResolver.Instance);
        }

        public byte[] Deflate(byte[] compressedData)
        {
            return compressedData;
        }

        public byte[] Encode<TObj>(TObj objectToSerialize)
        {
            return LZ4MessagePackSerializer.Serialize(objectToSerialize, global::MessagePack.Resolvers.ContractlessStandardResolver.Instance);
        }

    }
}
