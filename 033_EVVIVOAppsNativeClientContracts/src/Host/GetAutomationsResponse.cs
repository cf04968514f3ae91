using System.Collections.Generic;

namespace EVVIVO.Apps.NativeClient.Contracts.Host
{
    /// <summary>
    /// Defines the <see cref="GetAutomationsResponse" />
    /// </summary>
    public class GetAutomationsResponse
    {
        /// <summary>
        /// Gets or sets the RegisteredAttendedAutomations
        /// </summary>
        public List<RegisteredAttendedAutomation> RegisteredAttendedAutomations { get; set; }
    }

    /// <summary>
    /// Defines the <see cref="RegisteredAttendedAutomation" />
    /// </summary>
    public class RegisteredAttendedAutomation
    {
        /// <summary>
        /// Gets or sets the Caption
        /// </summary>
        public string Caption { get; set; }

        /// <summary>
        /// Gets or sets the AutomationKey
        /// </summary>
        public string AutomationKey { get; set; }
    }
}
