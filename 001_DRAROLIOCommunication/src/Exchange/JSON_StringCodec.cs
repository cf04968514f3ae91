/*
 * Serializes to and from JSON text with default Newtonsoft settings; Deflate returns its input
 * unchanged, so a Deflate-then-Decode sequence works the same here as with the byte-array codec.
 */
using DRAROLIO.Communication.Contracts.Exchange;
using Newtonsoft.Json;
using System;

namespace DRAROLIO.Communication.Exchange
{
    public class JSON_StringCodec : IDataCodec<String>
    {
        public TObj Decode<TObj>(String serializedData)
        {
           var returned= JsonConvert.DeserializeObject<TObj>(serializedData);
            return returned;
        }

        public String Encode<TObj>(TObj objectToSerialize)
        {
            var final = JsonConvert.SerializeObject(objectToSerialize);
            return final;
        }

        public string Deflate(String compressedData)
        {
            return compressedData;
        }
    }
}
