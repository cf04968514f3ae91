/*
 * Declares paged reads of stored entries in a scope, matched by key pattern, with optional sorting
 * and field filtering, plus a single-field update of one entry.
 */
using System.Collections.Generic;

namespace EVVIVO.Persistence.Contracts
{
    public interface IQueryableObjectStore
    {
        IEnumerable<TObj> GetQueryableConfigurationEntries<TObj>(string scopeKey, string keySearchPattern, int skip, int take,
            string orderBy = null, bool ascending = true, string filterField = null, string filterQuery = null);

        bool UpdateNativeConfigurationEntry<T>(string scopeKey, string entryKey,
            string updateField, T updateValue);
    }
    
}
