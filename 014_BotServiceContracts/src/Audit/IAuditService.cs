using System.Collections.Generic;
using System.Threading.Tasks;

namespace BotService.Contracts.Audit
{
    /// <summary>
    /// Writes audit records as string key/value pairs.
    /// </summary>
    public interface IAuditService
    {
        /// <summary>
        /// Add an audit entry
        /// </summary>
        Task<OperationResult> AddAuditEntry(Dictionary<string, string> values, params string[] scopes);
    }
}
