using System;

namespace EVVIVO.Apps.NativeClient.Contracts.BaseClient
{
    /// <summary>
    /// Defines the <see cref="AppsAliasToken" />
    /// </summary>
    public class AppsAliasToken
    {
        /// <summary>
        /// Gets or sets the AbsoluteUri
        /// </summary>
        public string AbsoluteUri { get; set; }

        /// <summary>
        /// Gets or sets the AliasToken
        /// </summary>
        public string AliasToken { get; set; }

        /// <summary>
        /// Gets or sets the AliasExpiration
        /// </summary>
        public DateTime AliasExpiration { get; set; }
    }
}
