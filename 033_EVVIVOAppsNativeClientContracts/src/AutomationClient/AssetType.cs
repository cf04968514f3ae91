namespace EVVIVO.Apps.NativeClient.Contracts.AutomationClient
{
    /// <summary>
    /// Defines the AssetType
    /// </summary>
    public enum AssetType
    {
        /// <summary>
        /// Member order fixes the numeric values, so Attended is zero and is the default.
        /// </summary>
        Attended,
        Unattended
    }

}
