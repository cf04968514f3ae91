/*
 * A stored entry's identity: its scope plus its key, without value.
 */
namespace EVVIVO.Persistence.Contracts
{
    public class PersistedScopeAndKey
    {
        public string Scope { get; set; }
        public string Key { get; set; }
    }
}
