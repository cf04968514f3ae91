/*
 * Answers gateway management requests by passing each one to the VNC manager, the screen recording
 * client or the file transfer manager. The viewer and video-upload calls turn any exception into a
 * negative result, and the percentage call replaces it with a generic exception. The file-transfer
 * calls pass through unchanged. The recording client is built only on the first video call.
 */
using System;
using BotGateway.Services.ScreenRecorderService;
using BotGateway.Services.BotViewer;
using BotGateway.Contracts;
using BotService.Client.Contracts.Bot;
using BotService.Client.Contracts.Dispatch;
using BotService.Contracts;

namespace BotGateway.Services.Handlers
{
    public class HandleGatewayManagementRequest : IHandleGatewayManagementRequest
    {
        public HandleGatewayManagementRequest(VncManager vncManager, Lazy<ScreenRecordingServiceClient> screenRecordingServiceClient, FileTransferManager fileTransferManager)
        {
            _vncManager = vncManager;
            _screenRecordingServiceClient = screenRecordingServiceClient;
            _fileTransferManager = fileTransferManager;
        }
        /// <summary>
        /// True only means that Start returned without throwing. Start catches its own send errors
        /// and does not report a timeout, so true does not show that the listener connected.
        /// </summary>
        public bool HandleBotViewerConnectingRequest()
        {
            try { 
                _vncManager.Start(); 
                return true;
            } catch (Exception) { 
                return false;
            }
        }
        /// <summary>
        /// The run id, as a string, is the name the recorder is asked about. IsVideoOnBot simply
        /// copies IsUploading, so a false from the recorder, or any exception (including one thrown
        /// while the lazy client is built), reports both as false.
        /// </summary>
        public RequestVideoUploadFromBotResultDTO HandleRequestVideoUpload(Guid runId)
        {
            try{
                bool isUploading = _screenRecordingServiceClient.Value.UploadToPriorityQueue(runId.ToString());
                return new RequestVideoUploadFromBotResultDTO() { IsUploading = isUploading, IsVideoOnBot = isUploading };
            } catch (Exception) {
                return new RequestVideoUploadFromBotResultDTO() { IsUploading = false, IsVideoOnBot = false };
            }
        }
	    /// <summary>
	    /// The recorder's number is returned as is. Any failure, including one while building the
	    /// client, surfaces as an Exception with a fixed message instead of the original.
	    /// </summary>
	    public VideoUploadPercentageDTO HandleVideoUploadPercentageRequest(Guid runId)
        {
            try{
                int uploadStatus = _screenRecordingServiceClient.Value.GetUploadInfo(runId.ToString());
                return new VideoUploadPercentageDTO(){ UploadPercentage = uploadStatus };
            } catch (Exception) {
                throw new Exception("Could not get Upload Percentage");
            }
        }
        public bool HandleSendFileToBot(FileTransferDTO fileDTO)
        {
            return _fileTransferManager.HandleSendFileToBot(fileDTO);
        }

        /// <summary>
        /// This method and the two below forward the get-file steps to the file transfer manager
        /// with nothing added, so their results and errors are the manager's own.
        /// </summary>
        public OperationResult<GetFileFromBotInitialResponse> InitiateGetFileFromBot()
        {
            return _fileTransferManager.InitiateGetFileFromBot();
        }

        public OperationResult<GetFileFromBotReadyResponse> IsGetFileFromBotReady(Guid transferId)
        {
            return _fileTransferManager.IsGetFileFromBotReady(transferId);
        }

        public OperationResult<GetFileFromBotResponse> GetFileFromBot(Guid transferId)
        {
            return _fileTransferManager.GetFileFromBot(transferId);
        }

        private VncManager _vncManager;
        // Taken on first use: creating the client starts the recorder and waits for it, which must not hold
        // up the building of the dispatch layer.
        private Lazy<ScreenRecordingServiceClient> _screenRecordingServiceClient;
        private FileTransferManager _fileTransferManager;
    }
}
