/*
 * Keeps configuration entries in a process-local concurrent dictionary, each under a composite key
 * of the scope, a dot and the entry key, so the entries last only as long as this instance. Save
 * methods store the given object itself and overwrite any earlier value under the same key. Read
 * methods find a scope's entries by the "scope." prefix, and the search variants also match the
 * rest of the key against a wildcard pattern. Typed reads cast stored objects back, while
 * PersistedValue reads pass strings through and turn other objects into JSON. The update methods
 * read matching entries as JSON text, change one property and save the result back as a string.
 */
using EVVIVO.Persistence.Contracts;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace EVVIVO.Persistence.Memory
{
    public class MemoryObjectStore: ISerializedObjectStore, IQueryableObjectStore
    {
        /// <summary>
        /// Auto writes type names only where a runtime type differs from the declared one, and
        /// Simple leaves assembly versions out of those names. The same settings are used for both
        /// serializing and deserializing.
        /// </summary>
        private readonly JsonSerializerSettings _serializerSettings = new JsonSerializerSettings()
        {
            TypeNameHandling = TypeNameHandling.Auto,
            TypeNameAssemblyFormatHandling = TypeNameAssemblyFormatHandling.Simple
        };

        /// <summary>
        /// A key "app.db.host" is found under scope "app" with short key "db.host", and also under
        /// scope "app.db" with short key "host".
        /// </summary>
        private readonly ConcurrentDictionary<string, object> _cache = new ConcurrentDictionary<string, object>();

        /// <summary>
        /// Turns the value into JSON with the shared settings, then passes the text to the string
        /// overload, which compresses it with SerializationUtils.Zip and Base64-encodes the bytes.
        /// </summary>
        private string serializeToGzippedBase64<T>(T input)
        {
            var temp = JsonConvert.SerializeObject(input, _serializerSettings);
            return serializeToGzippedBase64(temp);
        }

        private string serializeToGzippedBase64(string input)
        {
            return Convert.ToBase64String(SerializationUtils.Zip(input));
        }

        private string deserializeFromGzippedBase64(string input)
        {
            return SerializationUtils.Unzip(Convert.FromBase64String(input));
        }

        /// <summary>
        /// Reverses the generic serializer: Base64 decode, then SerializationUtils.Unzip, then JSON
        /// deserialization with the same type-name settings.
        /// </summary>
        private T deserializeFromGzippedBase64<T>(string input)
        {
            return JsonConvert.DeserializeObject<T>(SerializationUtils.Unzip(Convert.FromBase64String(input)), _serializerSettings);
        }
        
        public bool TryDeleteConfigurationEntry(string scopeKey, string entryKey)
        {
            var key = scopeKey + "." + entryKey;
            // Returns false when the composite key is absent; no other entries in the scope are
            // touched.
            return _cache.TryRemove(key, out _);
        }

        public bool TryGetConfigurationEntries(string scopeKey, string searchPattern, out IEnumerable<PersistedValue> entries)
        {
            var e = new List<PersistedValue>();     
            // Keys returns a snapshot, so entries added or removed while the loop runs don't
            // disturb the enumeration.
            foreach (var k in _cache.Keys)
            {
                if (k.StartsWith(scopeKey + "."))
                {
                    var shortKey = k.Replace(scopeKey + ".", "");
                    // Only "*" is translated, to ".*", so other regex characters keep their regex
                    // meaning. The match isn't anchored: pattern "user*" matches both "user1" and
                    // "olduser2".
                    var nameMatch = new Regex(searchPattern.Replace("*", ".*")).IsMatch(shortKey);
                    if (nameMatch)
                    {
                        _cache.TryGetValue(k, out var v);
                        if (v is string)
                        {
                            e.Add(new PersistedValue
                            {
                                Key = shortKey,
                                Scope = scopeKey,
                                Value = (string) v
                            });
                        }
                        else
                        {
                            // Non-string values are serialized to JSON here, so this overload
                            // hands back text for every matched entry, however it was saved.
                            e.Add(new PersistedValue
                            {
                                Key = shortKey,
                                Scope = scopeKey,
                                Value = JsonConvert.SerializeObject(v, _serializerSettings)
                            });
                        }
                    }
                }
            }
            entries = e;
            return true;
        }
        public bool TryGetConfigurationEntry<T>(string scopeKey, string entryKey, out T entry)
        {
            var key = scopeKey + "." + entryKey;
            var r = _cache.TryGetValue(key, out var temp);
            // A missing key gives default(T). A stored value of another type throws.
            entry = r ? (T)temp : default;
            return r;
        }
        public bool TryGetConfigurationEntry(string scopeKey, string entryKey, out string entry)
        {
            var key = scopeKey + "." + entryKey;
            var r = _cache.TryGetValue(key, out var temp);
            // A missing key leaves entry null; a stored non-string value makes this cast throw
            // InvalidCastException.
            entry = (string)temp;
            return r;
        }
        public bool TryGetConfigurationScopeEntries<T>(string scopeKey, out IEnumerable<T> entry)
        {
            var e = new List<T>();
            // Returns true with an empty list when the scope has no keys. Each value is cast to T,
            // so a single entry of another type makes the whole call throw.
            foreach (var key in _cache.Keys.Where(k => k.StartsWith(scopeKey + ".")))
            {
                _cache.TryGetValue(key, out var val);
                e.Add((T)val);
            }
            entry = e;
            return true;
        }

        public bool TryGetConfigurationScopeEntries(string scopeKey, out IEnumerable<PersistedValue> entries)
        {
            var e = new List<PersistedValue>();
            foreach (var key in _cache.Keys.Where(k => k.StartsWith(scopeKey + ".")))
            {
                _cache.TryGetValue(key, out var val);
                if (val is string)
                {
                    e.Add(new PersistedValue
                    {
                        Key = key.Replace(scopeKey + ".", ""),
                        Scope = scopeKey,
                        Value = (string)val
                    });
                }
                else
                {
                    e.Add(new PersistedValue
                    {
                        Key = key.Replace(scopeKey + ".", ""),
                        Scope = scopeKey,
                        Value = JsonConvert.SerializeObject(val, _serializerSettings)
                    });
                }

            }
            entries = e;
            return true;
        }

        public bool TrySaveConfigurationEntries(string scopeKey, Dictionary<string, string> entries, StorageMethod storageMethod = StorageMethod.json, int? ttlSeconds = null)
        {
            foreach (var kvp in entries)
            {
                string val = (string)kvp.Value;
                // Saving stops at the first failure and returns false, but entries already saved
                // earlier in the loop stay in the store. storageMethod and ttlSeconds are not
                // passed on.
                if (!TrySaveConfigurationEntry(scopeKey, kvp.Key, val))
                {
                    return false;
                }
            }
            return true;
        }
        public bool TrySaveConfigurationEntry<T>(string scopeKey, string entryKey, T entry, StorageMethod storageMethod = StorageMethod.json, int? ttlSeconds = null)
        {
            try
            {
                var key = scopeKey + "." + entryKey;
                // AddOrUpdate inserts the object or replaces the old value with it. storageMethod
                // and ttlSeconds have no effect in this store, and any exception thrown during the
                // call becomes a false result.
                _cache.AddOrUpdate(key, entry, (s, o) =>
                {
                    return entry;
                });
                return true;
            }
            catch
            {
                return false;
            }
        }
        public bool TrySaveConfigurationEntry(string scopeKey, string entryKey, string entry, StorageMethod storageMethod = StorageMethod.json, int? ttlSeconds = null)
        {
            try
            {
                var key = scopeKey + "." + entryKey;
                var entryToUse = entry;
                // A string argument binds to this overload rather than the generic one, because C#
                // prefers the non-generic candidate; it stores the string the same way.
                _cache.AddOrUpdate(key, entryToUse, (s, o) =>
                {
                    return entryToUse;
                });
                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool TryGetConfigurationEntries<TObj>(string scopeKey, string searchPattern, out IEnumerable<TObj> entries)
        {
            var e = new List<TObj>();
            foreach (var k in _cache.Keys)
            {
                if (k.StartsWith(scopeKey + "."))
                {
                    var shortKey = k.Replace(scopeKey + ".", "");
                    var nameMatch = new Regex(searchPattern.Replace("*", ".*")).IsMatch(shortKey);
                    // Stored strings aren't parsed here; the value is cast straight to TObj, so an
                    // entry saved as JSON text but read as an object type throws
                    // InvalidCastException.
                    if(nameMatch && _cache.TryGetValue(k, out var v))
                        e.Add((TObj)v);
                }
            }
            entries = e;
            return true;
        }

        public bool TryGetValuelessScopeKeyEntries(string scope, out IEnumerable<PersistedScopeAndKey> entries)
        {
            var e = new List<PersistedScopeAndKey>();
            foreach (var key in _cache.Keys.Where(k => k.StartsWith(scope + ".")))
            {
                _cache.TryGetValue(key, out var val);
                // Both branches yield a PersistedValue with only Key and Scope set, so values are
                // never exposed through these results.
                if (val is string)
                {
                    e.Add(new PersistedValue
                    {
                        Key = key.Replace(scope + ".", ""),
                        Scope = scope
                    });
                }
                else
                {
                    e.Add(new PersistedValue
                    {
                        Key = key.Replace(scope + ".", ""),
                        Scope = scope
                    });
                }

            }
            entries = e;
            return true;
        }
        public bool TryGetValuelessScopeKeyEntries(string scope, string searchPattern, out IEnumerable<PersistedScopeAndKey> entries)
        {
            var e = new List<PersistedScopeAndKey>();
            foreach (var k in _cache.Keys)
            {
                if (k.StartsWith(scope + "."))
                {
                    var shortKey = k.Replace(scope + ".", "");
                    // Matching follows the same unanchored rule as the other search methods, with
                    // "*" turned into ".*".
                    var nameMatch = new Regex(searchPattern.Replace("*", ".*")).IsMatch(shortKey);
                    if (nameMatch)
                    {
                        _cache.TryGetValue(k, out var v);
                        if (v is string)
                        {
                            e.Add(new PersistedValue
                            {
                                Key = shortKey,
                                Scope = scope
                            });
                        }
                        else
                        {
                            e.Add(new PersistedValue
                            {
                                Key = shortKey,
                                Scope = scope
                            });
                        }
                    }
                }
            }
            entries = e;
            return true;
        }

        public IEnumerable<TObj> GetQueryableConfigurationEntries<TObj>(string scopeKey, string keySearchPattern, int skip, int take, string orderBy = null, bool ascending = true, string filterField = null, string filterQuery = null)
        {
            // The Boolean result is ignored because that method returns true in every case.
            TryGetConfigurationEntries(scopeKey, keySearchPattern, out IEnumerable<TObj> entries);
            // Paging runs over the key snapshot's enumeration order, which the dictionary doesn't
            // sort. orderBy, ascending, filterField and filterQuery don't change the result. With
            // skip 10 and take 5, the 11th to 15th matches in that order come back.
            return entries.Skip(skip).Take(take);
        }

        public bool UpdateQueryableConfigurationEntries<TObj>(string scopeKey, string keySearchPattern, string updateField, TObj updateValue)
        {
            TryGetConfigurationEntries(scopeKey, keySearchPattern, out IEnumerable<PersistedValue> entries );
            foreach (var v in entries)
            {
                // Each value must be the text of a JSON object: strings are parsed as stored, and
                // other objects arrive as their JSON form. Text that isn't an object makes Parse
                // throw, and a missing updateField makes Property return null, so the assignment
                // throws.
                var jo = JObject.Parse(v.Value);
                jo.Property(updateField).Value = new JValue(updateValue);
                // The entry is rewritten as a compact JSON string, so an entry first saved as an
                // object is afterwards stored as text, and typed reads of it get a string.
                var updateRes = TrySaveConfigurationEntry(v.Scope, v.Key, jo.ToString(Formatting.None));
                if (!updateRes)
                {
                    // Entries handled earlier in the loop already hold their new values when this
                    // returns false.
                    return false;
                }
            }
            return true;
        }

        public bool UpdateNativeConfigurationEntry<T>(string scopeKey, string entryKey, string updateField, T updateValue)
        {
            // entryKey goes through the pattern search, so a "*" in it, or a key that merely
            // contains it ("cfg" matching "cfg2"), can update more than one entry.
            TryGetConfigurationEntries(scopeKey, entryKey, out IEnumerable<PersistedValue> entries);
            foreach (var v in entries)
            {
                var jo = JObject.Parse(v.Value);
                jo.Property(updateField).Value = new JValue(updateValue);
                var updateRes = TrySaveConfigurationEntry(v.Scope, v.Key, jo.ToString(Formatting.None));
                if (!updateRes)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
