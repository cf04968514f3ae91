namespace EVVIVO.Apps.NativeClient.Contracts.AutomationClient
{
    /// <summary>
    /// Defines the <see cref="CommanderInstaller" />
    /// </summary>
    public class CommanderInstaller
    {
        /// <summary>
        /// Gets or sets the FileName
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Gets or sets the FileBytes
        /// </summary>
        public byte[] FileBytes { get; set; }
    }
}
