/*
 * Declares a generic key-value store split into named collections: upsert an entry, fetch one by
 * key, fetch those whose key starts with a prefix, or delete one.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BotService.Contracts
{
    public interface IConfigurationPersistence
    {
        Task UpsertEntry<T>(string collectionName, string key, T value);
        Task<IEnumerable<T>> GetEntryStartsWithKey<T>(string collectionName, string key = "");
        Task<T> GetEntry<T>(string collectionName, string key);

        Task DeleteEntry(string collectionName, string key);

    }
}
