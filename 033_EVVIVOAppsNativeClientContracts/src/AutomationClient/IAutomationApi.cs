using System.Collections.Generic;
using EVVIVO.Apps.NativeClient.Contracts.BaseClient;
using System;

namespace EVVIVO.Apps.NativeClient.Contracts.AutomationClient
{
    /// <summary>
    /// Defines the <see cref="IAutomationApi" />
    /// </summary>
    public interface IAutomationApi
    {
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
    }

}
