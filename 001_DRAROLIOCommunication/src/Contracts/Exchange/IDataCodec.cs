namespace DRAROLIO.Communication.Contracts.Exchange
{
    /// <summary>
    /// Turns objects into the pipeline's data type and back. Received data goes through Deflate
    /// before Decode.
    /// </summary>
    public interface IDataCodec<TData>
    {
        TObj Decode<TObj>(TData serializedData);
        TData Encode<TObj>(TObj objectToSerialize);
        TData Deflate(TData compressedData);
    }
}
