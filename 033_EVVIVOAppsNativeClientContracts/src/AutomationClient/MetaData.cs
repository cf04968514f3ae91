using System;

namespace EVVIVO.Apps.NativeClient.Contracts.AutomationClient
{
    /// <summary>
    /// Defines the <see cref="MetaData" />
    /// </summary>
    public class MetaData
    {
        /// <summary>
        /// Gets or sets the Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the Value
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Gets or sets the Type
        /// </summary>
        public string Type { get; set; }
    }
}
