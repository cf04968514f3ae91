using BotService.Contracts;
using BotService.Client.Contracts.Bot;
using System;

namespace BotGateway.Contracts
{
    /// <summary>
    /// This class is used to manage the serialization and encryption of sent/received DTO Objects
    /// between CaptureStack and CaptureStack Clients (bots).
    /// </summary>
    public interface IHandleGatewayManagementRequest
    {
        /// <summary>
        /// A publisher notifies CaptureStack (through the Gateway) that a user is connecting to a BotViewer.
        /// </summary>
        bool HandleBotViewerConnectingRequest();

        /// <summary>
        /// Requests a bot's video upload to start, when a user does a test-run.
        /// </summary>
        RequestVideoUploadFromBotResultDTO HandleRequestVideoUpload(Guid runId);

        /// <summary>
        /// Requests upload/download update percentage.
        /// </summary>
        VideoUploadPercentageDTO HandleVideoUploadPercentageRequest(Guid runId);

        /// <summary>
        /// Sends a file from CaptureStack to a Client.
        /// Primarily used to send scripts to a client, so they can
        /// be executed by the bot.
        ///
        /// An inheriter can choose a different method to do this transfer
        /// if they choose to: splitting files into chunks being one, but
        /// the recommended method, using ws (websockets), is not
        /// supported at this point.
        /// </summary>
        bool HandleSendFileToBot(FileTransferDTO fileDTO);

        /// <summary>
        /// Sent when the initial request is made to see if the appropriate method of
        /// transferring data, is working. If it is working, it will return an id that
        /// is then used by following requests.
        /// </summary>
        OperationResult<GetFileFromBotInitialResponse> InitiateGetFileFromBot();
        
        /// <summary>
        /// Check if a file requested from a bot is ready to be retrieved.
        /// </summary>
        OperationResult<GetFileFromBotReadyResponse> IsGetFileFromBotReady(Guid transferId);
        
        /// <summary>
        /// Return the details of the file.
        /// </summary>
        OperationResult<GetFileFromBotResponse> GetFileFromBot(Guid transferId);
    }
}
