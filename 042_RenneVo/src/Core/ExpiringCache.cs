/*
 * Keeps key/value pairs in a Hashtable, each with its own lifetime counted from when it was added.
 * Expired entries are not removed by a timer but lazily: lookups, adds, removes and key listing
 * first call CheckForExpiry, which drops every entry whose age has reached its expiration. A zero
 * expiration keeps an entry until it is removed or the cache is cleared.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace RenneVo.Core
{
    public class ExpiringCache : ICloneable
    {
        #region Members

        private readonly Hashtable _cache = new Hashtable();

        #endregion
        #region Public methods

        public void Clear()
        {
            _cache.Clear();
        }
        
        public bool ContainsKey(object o)
        {
            CheckForExpiry();
            return _cache.ContainsKey(o);
        }

        public ICollection Keys
        {
            get
            {
                CheckForExpiry();
                return _cache.Keys;
            }
        }

        #endregion
        #region CacheItem Definition

        /// <summary>
        /// Wraps a stored value with its key, so CheckForExpiry can remove it by key, and with the
        /// local time it was added, from which its age is computed.
        /// </summary>
        private class CacheItem
        {
            public TimeSpan Expiration;
            public Object Value;
            public Object Key;
            public DateTime Added;

            public CacheItem(Object key, Object value, TimeSpan expiration)
            {
                Key = key;
                Value = value;
                Expiration = expiration;
                Added = DateTime.Now;
            }

        }
        #endregion

        public void AddItem(Object key, Object item, TimeSpan expiration)
        {
            CheckForExpiry();
            // Duplicate keys raise rather than overwrite. An expired entry under the same key has
            // already been purged by the call above, so its key can be reused.
            if(_cache.ContainsKey(key)) throw new Exception("Key already contained in cache: " + key);
            _cache.Add(key, new CacheItem(key, item, expiration));
        }
        public void RemoveItem(Object key)
        {
            CheckForExpiry();
            if (_cache.ContainsKey(key))
                _cache.Remove(key);
        }

        public Object GetItem(Object key)
        {
            CheckForExpiry();
            if(!_cache.ContainsKey(key)) return null;
            return ( (CacheItem) _cache[key]  ).Value;

        }
        /// <summary>
        /// Expired items are collected first and removed afterwards, because removing from the
        /// Hashtable while enumerating its Values would invalidate the enumerator. Example: an item
        /// added with a 5-second expiration is purged by the first call made 5 or more seconds
        /// later.
        /// </summary>
        private void CheckForExpiry()
        {
            List<CacheItem> itemsToRemove = new List<CacheItem>();
            foreach (CacheItem ci in _cache.Values)        
                if( ci.Expiration != TimeSpan.Zero && DateTime.Now - ci.Added >= ci.Expiration)
                        itemsToRemove.Add(ci);

            foreach(CacheItem ci in itemsToRemove)
                _cache.Remove(ci.Key);

        }

        #region ICloneable Members

        /// <summary>
        /// Entries are re-added through AddItem, so each copy gets a new Added time and starts its
        /// full expiration again. The value objects are shared between both caches, not copied.
        /// </summary>
        public object Clone()
        {
            ExpiringCache newExpiringCache = new ExpiringCache();
            foreach (CacheItem ci in _cache.Values)
                newExpiringCache.AddItem(ci.Key, ci.Value, ci.Expiration);
            return newExpiringCache;
        }

        #endregion
    }
}
