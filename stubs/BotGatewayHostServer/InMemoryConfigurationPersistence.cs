// Stand-in for the cloud's configuration store: entries kept in memory as JSON per collection and key.
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BotService.Contracts;
using Newtonsoft.Json;

namespace BotGatewayHostServer
{
    public class InMemoryConfigurationPersistence : IConfigurationPersistence
    {
        private readonly ConcurrentDictionary<string, string> _entries = new ConcurrentDictionary<string, string>();

        public Task UpsertEntry<T>(string collectionName, string key, T value)
        {
            _entries[collectionName + "/" + key] = JsonConvert.SerializeObject(value);
            return Task.CompletedTask;
        }

        public Task<IEnumerable<T>> GetEntryStartsWithKey<T>(string collectionName, string key = "")
        {
            var prefix = collectionName + "/" + key;
            return Task.FromResult(_entries.Where(e => e.Key.StartsWith(prefix)).Select(e => JsonConvert.DeserializeObject<T>(e.Value)).ToList().AsEnumerable());
        }

        public Task<T> GetEntry<T>(string collectionName, string key)
        {
            return Task.FromResult(_entries.TryGetValue(collectionName + "/" + key, out var json) ? JsonConvert.DeserializeObject<T>(json) : default(T));
        }

        public Task DeleteEntry(string collectionName, string key)
        {
            _entries.TryRemove(collectionName + "/" + key, out _);
            return Task.CompletedTask;
        }
    }
}
