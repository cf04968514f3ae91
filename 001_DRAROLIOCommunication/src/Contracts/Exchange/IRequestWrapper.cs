namespace DRAROLIO.Communication.Contracts.Exchange
{
    /// <summary>
    /// A received request that is decoded only when a reader asks for it as a given type.
    /// </summary>
    public interface IRequestWrapper
    {
        T UnwrapRequest<T>();
    }
}
