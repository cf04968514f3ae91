using EVVIVO.Apps.NativeClient.Contracts.BaseClient;

namespace EVVIVO.Apps.NativeClient.Contracts.Host
{
    /// <summary>
    /// Defines the <see cref="IHostCommunication" />
    /// </summary>
    public interface IHostCommunication
    {
        /// <summary>
        /// Gets or sets the AliasTokenResponse
        /// </summary>
        AppsAliasToken AliasTokenResponse { get; set; }

        /// <summary>
        /// The Start
        /// </summary>
        void Start();
    }
}
