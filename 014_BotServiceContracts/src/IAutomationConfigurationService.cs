/*
 * Declares the contract for listing, adding, updating and removing unattended and attended
 * automation definitions, and for uploading, downloading and removing their spec documents and
 * uploading and downloading assets. Every asynchronous member reports its outcome through
 * OperationResult, and the generic form also carries a DTO or list. Removal needs only the
 * automation's Guid, while updates take a whole request DTO.
 */
using BotService.Client.Contracts;
using BotService.Client.Contracts.AttendedAutomation;
using BotService.Client.Contracts.Automation;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BotService.Contracts
{
    public interface IAutomationConfigurationService
    {
        /// <summary>
        /// The only synchronous member; it returns a plain int with no OperationResult wrapper.
        /// </summary>
        int AddTwoNums(int a, int b);
        Task<OperationResult<List<AutomationDTO>>> GetAutomations();
        Task<OperationResult<List<AttendedAutomationDTO>>> GetAttendedAutomations();
        Task<OperationResult<List<AutomationDTO>>> GetCachedAutomations();
        Task<OperationResult<AutomationDTO>> AddAutomation(AddAutomationRequestDTO data);
        Task<OperationResult<AttendedAutomationDTO>> AddAttendedAutomation(AddAttendedAutomationRequestDTO data);
        Task<OperationResult> RemoveAutomation(Guid automationId);
        Task<OperationResult> RemoveAttendedAutomation(Guid automationId);

        Task<OperationResult> UpdateAutomation(UpdateAutomationRequestDTO data);
        Task<OperationResult> UpdateAttendedAutomation(UpdateAttendedAutomationRequestDTO data);

        Task<OperationResult> UploadSpecDocument(UploadSpecStreamRequestDTO request);

        Task<OperationResult<DownloadSpecStreamDTO>> DownloadSpecDocument(DownloadSpecDocumentRequestDTO request);

        Task<OperationResult> RemoveSpecDocument(RemoveSpecDocumentRequestDTO request);
        Task<OperationResult<UploadAssetResponseDTO>> UploadAsset(UploadAssetStreamRequestDTO request);

        Task<OperationResult<DownloadAssetStreamResponseDTO>> DownloadAsset(DownloadAssetRequestDTO request);
    }
}
