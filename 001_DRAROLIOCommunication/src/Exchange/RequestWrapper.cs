using DRAROLIO.Communication.Contracts.Exchange;

namespace DRAROLIO.Communication.Exchange
{
    /// <summary>
    /// Holds received data, already deflated, and decodes it as whatever type a reader asks for.
    /// </summary>
    public class RequestWrapper<TData> : IRequestWrapper
    {
        private readonly IDataCodec<TData> _codec;
        private readonly TData _data;

        public RequestWrapper(IDataCodec<TData> codec, TData data)
        {
            _codec = codec;
            _data = data;
        }

        public T UnwrapRequest<T>()
        {
            return _codec.Decode<T>(_data);
        }
    }
}
