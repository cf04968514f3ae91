/*
 * Records gateway control requests in instance properties and forwards bot-side work (viewer
 * connection, video upload, file transfer) to the injected IHandleGatewayManagementRequest
 * handler. Every method puts its work in a try/catch and returns an OperationResult, so handler
 * exceptions reach the caller as failed results rather than thrown exceptions. On failure each
 * method builds a MessageList with a summary entry and the full exception text, and tags the
 * result with its own method name. The maintenance, reboot and cancel methods only set properties;
 * acting on those values is left to whatever code reads them. GetGatewayStatus reports
 * ProcessingStatus and CurrentRunId, which no method here assigns.
 */
using System;
using System.Threading.Tasks;
using BotGateway.Client.Dispatch.Contracts;
using BotGateway.Contracts;
using BotService.Client.Contracts;
using BotService.Client.Contracts.Bot;
using BotService.Contracts;
using Autofac;
using DRAROLIO;

namespace BotGateway.Client.Dispatch.Server
{
    public class BotManagementService : IBotManagementService
    {
        //the next two are host application level state indicating if the machine is undergoing maintenance or is about to reboot
        public bool IsMaintenanceModeOn { get; set; }
        public bool IsRebootRequested { get; set; }
        /// <summary>
        /// No method in this class assigns this flag; it is public for other code to set or read.
        /// </summary>
        public bool IsCancelRequested { get; set; }
        /// <summary>
        /// Stays null until a cancel is requested; each TryCancelRunningJob call replaces the
        /// previous value, so requests for run A and then run B leave only B stored.
        /// </summary>
        public Guid? RequestedRunToCancel { get; set; }
        /// <summary>
        /// Set by outside code only; GetGatewayStatus reads this together with CurrentRunId.
        /// </summary>
        public BotProcessingStatus ProcessingStatus { get; set; }
        public Guid? CurrentRunId { get; set; }

        /// <summary>
        /// Every bot-side request (viewer connection, video upload, file transfer) goes through
        /// this handler.
        /// </summary>
        private IHandleGatewayManagementRequest _handleGatewayManagementRequest;

        /// <summary>
        /// There is no null check, so a null handler only shows up at the first forwarding call,
        /// where the NullReferenceException is caught and returned as a failed result.
        /// </summary>
        public BotManagementService(IHandleGatewayManagementRequest handleGatewayManagementRequest)
        {
            _handleGatewayManagementRequest = handleGatewayManagementRequest;
        }

        /// <summary>
        /// Builds the status DTO from the property values at the moment of the call; nothing is
        /// awaited, so the method completes synchronously.
        /// </summary>
        public async Task<OperationResult<BotStatusDTO>> GetGatewayStatus()
        {
            OperationResult<BotStatusDTO> operationResult;
            try
            {
                // The last argument names the operation and matches the method name, in both the
                // success and the failure result.
                operationResult = OperationResult.SucceededWithValue<BotStatusDTO>(
                    new BotStatusDTO { ProcessingStatus = this.ProcessingStatus, CurrentRunId = this.CurrentRunId },
                    null, null, "GetGatewayStatus");
            }
            catch (Exception ex)
            {
                // The first entry is a readable summary; the second holds ex.ToString(), which
                // includes the exception type, message and stack trace.
                var messages = new MessageList();
                messages.Add("Error getting Gateway Status", "An error occurred when trying to get Gateway Status");
                messages.Add("Exception", ex.ToString());
                operationResult = OperationResult.Failed<BotStatusDTO>(messages, null, "GetGatewayStatus");
            }
            return operationResult;
        }

        public async Task<OperationResult> SetMaintenanceMode(bool isMaintenanceMode)
        {
            OperationResult operationResult;
            try
            {
                // Only records the requested state, and passing false turns it off again; the
                // change takes effect when other code reads IsMaintenanceModeOn.
                this.IsMaintenanceModeOn = isMaintenanceMode;
                operationResult = OperationResult.Succeeded(null, null, "SetMaintenanceMode");
            }
            catch (Exception ex)
            {
                var messages = new MessageList();
                messages.Add("Error Setting Maintenance Mode", "An error occurred when trying to set Maintenance Mode");
                messages.Add("Exception", ex.ToString());
                operationResult = OperationResult.Failed(messages, null, "SetMaintenanceMode");
            }
            return operationResult;
        }

        public async Task<OperationResult> RebootGatewayMachine()
        {
            OperationResult operationResult;
            try
            {
                // This method only ever sets the flag to true; clearing it after a reboot is left
                // to other code.
                this.IsRebootRequested = true;
                operationResult = OperationResult.Succeeded(null, null, "RebootGatewayMachine");
            }
            catch (Exception ex)
            {
                var messages = new MessageList();
                messages.Add("Error requesting reboot", "An error occurred when trying to request reboot");
                messages.Add("Exception", ex.ToString());
                operationResult = OperationResult.Failed(messages, null, "RebootGatewayMachine");
            }
            return operationResult;
        }

        public async Task<OperationResult> TryCancelRunningJob(Guid runId)
        {
            OperationResult operationResult;
            try
            {
                // Success here means the run id was stored, not that the run has stopped;
                // IsCancelRequested is left unchanged.
                this.RequestedRunToCancel = runId;
                operationResult = OperationResult.Succeeded(null, null, "TryCancelRunningJob");
            }
            catch (Exception ex)
            {
                var messages = new MessageList();
                messages.Add("Error requesting cancel", "An error occurred when trying to request cancel");
                messages.Add("Exception", ex.ToString());
                operationResult = OperationResult.Failed(messages, null, "TryCancelRunningJob");
            }
            return operationResult;
        }

        public async Task<OperationResult> BotViewerUserConnecting()
        {
            OperationResult operationResult;
            try
            {
                // The handler reports failure as false, so the code throws here to send that case
                // through the same catch block, and the result is marked failed like any other
                // error.
                if (!_handleGatewayManagementRequest.HandleBotViewerConnectingRequest())
                    throw new Exception("Could not initalize BotViewer Listener");
                operationResult = OperationResult.Succeeded(null, null, "BotViewerUserConnecting");
            }
            catch (Exception ex)
            {
                var messages = new MessageList();
                messages.Add("Error handling BotViewerUserConnecting request", "An error occurred when handling BotViewerUserConnecting request");
                messages.Add("Exception", ex.ToString());
                operationResult = OperationResult.Failed(messages, null, "BotViewerUserConnecting");
            }
            return operationResult;
        }

        public async Task<OperationResult<RequestVideoUploadFromBotResultDTO>> RequestVideoUploadFromBot(Guid runId)
        {
            OperationResult<RequestVideoUploadFromBotResultDTO> operationResult;
            try
            {
                // The handler's DTO becomes the success value; if the handler throws, the catch
                // below returns a failed result with no value instead.
                operationResult = OperationResult.SucceededWithValue<RequestVideoUploadFromBotResultDTO>(
                    _handleGatewayManagementRequest.HandleRequestVideoUpload(runId), null, null, "RequestVideoUploadFromBot");
            }
            catch (Exception ex)
            {
                var messages = new MessageList();
                messages.Add("Error handling Video Upload from bot request", "An error occurred when handling Video Upload from bot request");
                messages.Add("Exception", ex.ToString());
                operationResult = OperationResult.Failed<RequestVideoUploadFromBotResultDTO>(messages, null, "RequestVideoUploadFromBot");
            }
            return operationResult;
        }

        public async Task<OperationResult<VideoUploadPercentageDTO>> GetVideoUploadPercentage(Guid runId)
        {
            OperationResult<VideoUploadPercentageDTO> operationResult;
            try
            {
                // Same pattern as the video upload request: the progress DTO comes from the
                // handler for the given run id, and any exception becomes a failed result.
                operationResult = OperationResult.SucceededWithValue<VideoUploadPercentageDTO>(
                    _handleGatewayManagementRequest.HandleVideoUploadPercentageRequest(runId), null, null, "GetVideoUploadPercentage");
            }
            catch (Exception ex)
            {
                var messages = new MessageList();
                messages.Add("Error handling Video Upload Percentage request", "An error occurred when handling Video Upload Percentage request");
                messages.Add("Exception", ex.ToString());
                operationResult = OperationResult.Failed<VideoUploadPercentageDTO>(messages, null, "GetVideoUploadPercentage");
            }
            return operationResult;
        }

        public async Task<OperationResult> SendFileToBot(FileTransferDTO fileDTO)
        {
            OperationResult operationResult;
            try
            {
                // A false return is turned into an exception so that it yields the same failed
                // result and messages as a thrown error.
                if (!_handleGatewayManagementRequest.HandleSendFileToBot(fileDTO))
                    throw new Exception("Could not send file to bot");
                operationResult = OperationResult.Succeeded(null, null, "SendFileToBot");
            }
            catch (Exception ex)
            {
                var messages = new MessageList();
                messages.Add("Could not send file to bot", "An error occurred when sending file to bot");
                messages.Add("Exception", ex.ToString());
                operationResult = OperationResult.Failed(messages, null, "SendFileToBot");
            }
            return operationResult;
        }

        public async Task<OperationResult<GetFileFromBotInitialResponse>> InitiateGetFileFromBot()
        {
            OperationResult<GetFileFromBotInitialResponse> operationResult;
            try
            {
                // The handler already returns an OperationResult, so it is passed through
                // unchanged, and a failure it reports itself keeps its own messages; the catch
                // covers only exceptions thrown by the handler.
                operationResult = _handleGatewayManagementRequest.InitiateGetFileFromBot();
            }
            catch (Exception ex)
            {
                var messages = new MessageList();
                messages.Add("Could not initiate file transfer", "An error occurred when initiating file transfer");
                messages.Add("Exception", ex.ToString());
                operationResult = OperationResult.Failed<GetFileFromBotInitialResponse>(messages, null, "InitiateGetFileFromBot");
            }
            return operationResult;
        }

        public async Task<OperationResult<GetFileFromBotReadyResponse>> IsGetFileFromBotReady(Guid transferId)
        {
            OperationResult<GetFileFromBotReadyResponse> operationResult;
            try
            {
                // Passes the handler's readiness result for this transfer id through unchanged;
                // only exceptions are converted here.
                operationResult = _handleGatewayManagementRequest.IsGetFileFromBotReady(transferId);
            }
            catch (Exception ex)
            {
                var messages = new MessageList();
                messages.Add("Could not get transfer status", "An error occurred when trying to get transfer status");
                messages.Add("Exception", ex.ToString());
                operationResult = OperationResult.Failed<GetFileFromBotReadyResponse>(messages, null, "IsGetFileFromBotReady");
            }
            return operationResult;
        }

        public async Task<OperationResult<GetFileFromBotResponse>> GetFileFromBot(Guid transferId)
        {
            OperationResult<GetFileFromBotResponse> operationResult;
            try
            {
                // Returns the handler's result for the transfer id as is, so any failure reported
                // by the handler keeps its own messages.
                operationResult = _handleGatewayManagementRequest.GetFileFromBot(transferId);
            }
            catch (Exception ex)
            {
                var messages = new MessageList();
                messages.Add("Could not get file from bot", "An error occurred when getting file from bot");
                messages.Add("Exception", ex.ToString());
                operationResult = OperationResult.Failed<GetFileFromBotResponse>(messages, null, "GetFileFromBot");
            }
            return operationResult;
        }

    }
}
