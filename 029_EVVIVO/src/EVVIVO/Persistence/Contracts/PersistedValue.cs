/*
 * Adds the entry's stored string value to its scope and key.
 */
namespace EVVIVO.Persistence.Contracts
{
    public class PersistedValue:PersistedScopeAndKey
    {
        public string Value { get; set; }
    }
}
