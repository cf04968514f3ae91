/*
 * Stores objects by string key for a fixed time after they were added. Expired entries are purged
 * lazily whenever AddItem or GetItem runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace RenneVo.Core.Scripting.Utilities
{
    public class ExpiringCache
    {
        readonly TimeSpan _expirationDuration;
        readonly Hashtable _cache = new Hashtable();

        public ExpiringCache(TimeSpan expirationDuration)
        {
            _expirationDuration = expirationDuration;
        }

        public void AddItem(string key, object item)
        {
            // Purging first lets a key whose entry has expired be added again instead of throwing.
            CheckForExpiry();

            if (_cache.ContainsKey(key))
                throw new Exception("Key already contained in cache: " + key);

            _cache.Add(key, new CacheItem(key, item));
        }

        public bool Contains(string key)
        {
	        return _cache.ContainsKey(key);
        }

        public object GetItem(string key)
        {
            CheckForExpiry();

            // Null is returned for absent or expired keys, and also for an item stored as null.
            if (!_cache.ContainsKey(key))
                return null;

            return ((CacheItem)_cache[key]).Value;
        }

        void CheckForExpiry()
        {
            // Expired items are collected first because the Hashtable cannot be changed while its
            // values are enumerated. For example, with a 5-minute duration, an item added at 10:00
            // is removed by any sweep from 10:05 on.
            var removeList = new List<CacheItem>();

            foreach (CacheItem item in _cache.Values)
                if (DateTime.Now - item.Added >= _expirationDuration)
                    removeList.Add(item);

            foreach (CacheItem item in removeList)
                _cache.Remove(item.Key);
        }

        class CacheItem
        {
            public object Value;
            public string Key;
            public DateTime Added;

            public CacheItem(string key, object value)
            {
                Key = key;
                Value = value;
                Added = DateTime.Now;
            }
        }
    }
}
