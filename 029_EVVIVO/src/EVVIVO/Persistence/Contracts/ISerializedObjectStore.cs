/*
 * Declares the scope-and-key store contract that PersistenceSession exposes. Each read or write
 * returns success as a bool, with any result passed through an out parameter. Typed and string
 * overloads sit side by side. Saves can choose a StorageMethod and an optional time-to-live in
 * seconds.
 */
using System.Collections.Generic;
// ReSharper disable TooManyArguments

namespace EVVIVO.Persistence.Contracts
{
    /// <summary>
    /// Encodings a save can request; json is the default for every save overload.
    /// </summary>
    public enum StorageMethod
    {
        json,
        gzipBase64,
        nativeJson
    }

    public interface ISerializedObjectStore
    {
        bool TryGetConfigurationEntry<T>(string scopeKey, string entryKey, out T entry);
        bool TryGetConfigurationEntry(string scopeKey, string entryKey, out string entry);
        bool TryGetConfigurationScopeEntries<T>(string scopeKey, out IEnumerable<T> entry);
        bool TryGetConfigurationScopeEntries(string scopeKey, out IEnumerable<PersistedValue> entries);
        bool TryGetConfigurationEntries(string scopeKey, string searchPattern, out IEnumerable<PersistedValue> entries);
        bool TryGetConfigurationEntries<TObj>(string scopeKey, string searchPattern, out IEnumerable<TObj> entries);
        /// <summary>
        /// Lists only scope and key pairs, with no value, unlike the PersistedValue reads above.
        /// </summary>
        bool TryGetValuelessScopeKeyEntries(string scope, out IEnumerable<PersistedScopeAndKey> entries);
        bool TryGetValuelessScopeKeyEntries(string scope, string searchPattern, out IEnumerable<PersistedScopeAndKey> entries);

        /// <summary>
        /// A null ttlSeconds, the default, passes no expiry.
        /// </summary>
        bool TrySaveConfigurationEntry<T>(string scopeKey, string entryKey, T entry,
            StorageMethod storageMethod = StorageMethod.json, int? ttlSeconds = null);
        
        bool TrySaveConfigurationEntry(string scopeKey,
            string entryKey,
            string entry,
            StorageMethod storageMethod = StorageMethod.json, int? ttlSeconds = null);
        
        /// <summary>
        /// Saves several key-to-string pairs under one scope, sharing one storage method and
        /// time-to-live.
        /// </summary>
        bool TrySaveConfigurationEntries(string scopeKey, Dictionary<string,string> entries,
            StorageMethod storageMethod = StorageMethod.json, int? ttlSeconds = null);


        bool TryDeleteConfigurationEntry(string scopeKey, string entryKey);
    }
}
