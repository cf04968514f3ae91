using System;
using System.Collections.Generic;

namespace EVVIVO.Apps.NativeClient.Contracts.Host
{
    /// <summary>
    /// Defines the <see cref="RunAutomationRequest" />
    /// </summary>
    public class RunAutomationRequest
    {
        /// <summary>
        /// Gets or sets the ContentTypeId
        /// </summary>
        public Guid ContentTypeId { get; set; }

        /// <summary>
        /// Gets or sets the AutomationKey
        /// </summary>
        public string AutomationKey { get; set; }

        /// <summary>
        /// Gets or sets the NameValuePairs
        /// </summary>
        public List<NameValuePair> NameValuePairs { get; set; }
    }
}
