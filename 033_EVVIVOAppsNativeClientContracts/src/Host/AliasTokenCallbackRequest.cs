using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security;

namespace EVVIVO.Apps.NativeClient.Contracts.Host
{
    /// <summary>
    /// Defines the <see cref="AliasTokenCallbackRequest" />
    /// </summary>
    public class AliasTokenCallbackRequest
    {
        /// <summary>
        /// Gets or sets the AliasToken
        /// </summary>
        public string AliasToken { get; set; }

        /// <summary>
        /// Gets or sets the Expiration
        /// </summary>
        public DateTime Expiration { get; set; }
    }
}
