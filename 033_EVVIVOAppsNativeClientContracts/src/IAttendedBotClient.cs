using System;
using System.Collections.Generic;
using System.Security.Authentication.ExtendedProtection;
using EVVIVO.Apps.NativeClient.Contracts.AutomationClient;
using EVVIVO.Apps.NativeClient.Contracts.BaseClient;
using EVVIVO.Apps.NativeClient.Contracts.Host;

namespace EVVIVO.Apps.NativeClient.Contracts
{
    /// <summary>
    /// Defines the <see cref="IAttendedBotClient" />
    /// </summary>
    public interface IAttendedBotClient
    {
        /// <summary>
        /// The Initialize
        /// </summary>
        /// <param name="domain">The domain<see cref="string"/></param>
        /// <param name="handleCommanderRequest">The handleCommanderRequest<see cref="IHandleCommanderRequest"/></param>
        /// <param name="logger">The logger<see cref="ILogger"/></param>
        /// <returns>The <see cref="bool"/></returns>
        bool Initialize(string domain, IHandleCommanderRequest handleCommanderRequest, ILogger logger);

        /// <summary>
        /// The GetAssignedAutomationsForUser
        /// </summary>
        /// <returns>The <see cref="ApiResponse{List{AttendedAutomationInfo}}"/></returns>
        ApiResponse<List<AttendedAutomationInfo>> GetAssignedAutomationsForUser();

        /// <summary>
        /// The DownloadAttendedAutomationAsset
        /// </summary>
        /// <param name="automationId">The automationId<see cref="Guid"/></param>
        /// <param name="assetId">The assetId<see cref="Guid"/></param>
        /// <returns>The <see cref="ApiResponse{byte[]}"/></returns>
        ApiResponse<byte[]> DownloadAttendedAutomationAsset(Guid automationId, Guid assetId);

        /// <summary>
        /// The GetCurrentBotClientVersion
        /// </summary>
        /// <returns>The <see cref="ApiResponse{string}"/></returns>
        ApiResponse<string> GetCurrentBotClientVersion();

        /// <summary>
        /// The DownloadCurrentBotClientInstaller
        /// </summary>
        /// <returns>The <see cref="ApiResponse{CommanderInstaller}"/></returns>
        ApiResponse<CommanderInstaller> DownloadCurrentBotClientInstaller();

        /// <summary>
        /// The UpdateUserAutomationConsumption
        /// </summary>
        /// <returns>The <see cref="ApiResponse{bool}"/></returns>
        ApiResponse<bool> UpdateUserAutomationConsumption(string commanderVersion, string userFingerprint, string actionRunCount);

        /// <summary>
        /// The GetApiKey
        /// </summary>
        /// <returns>The <see cref="string"/></returns>
        string GetApiKey();

        /// <summary>
        /// The Close
        /// </summary>
        void Close();

        /// <summary>
        /// The Logout
        /// </summary>
        void Logout();
    }

}
