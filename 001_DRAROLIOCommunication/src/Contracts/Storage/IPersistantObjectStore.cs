namespace DRAROLIO.Communication.Contracts.Storage
{
    /// <summary>
    /// An abstract interface to a persistant key value store.
    /// </summary>
    public interface IPersistantObjectStore
    {
        /// <summary>
        /// Attempts to get the object at the given key.
        /// </summary>
        /// <param name="key">The key to the object to get.</param>
        /// <param name="o">The returned object.</param>
        /// <returns>A bool indicated success of the operation.</returns>
        bool TryGetObject<TObject>(string key, out TObject o);

        /// <summary>
        /// Attempts to set the object at the given key.
        /// </summary>
        /// <param name="key">The key to the object to set.</param>
        /// <param name="o">The object.</param>
        /// <returns>A bool indicated success of the operation.</returns>
        bool TrySetObject<TObject>(string key, TObject o);
    }
}
