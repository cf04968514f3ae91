using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using BotGateway.Services.Logger;
using BotService.Client.Contracts;
using BotService.Client.Contracts.Bot;
using BotService.Contracts;

namespace BotGateway.Services
{
    /// <summary>
    /// Bot side of the file transfers with the cloud. A file sent to the bot arrives as a stream
    /// already written into the bot's stream service and is saved under ReceiveFolder. A file taken
    /// from the bot is picked by the user in a file dialog, then registered with the stream service
    /// for the cloud to pull.
    /// </summary>
    public class FileTransferManager
    {
        public static string ReceiveFolder { get; set; } = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "AlvaDor", "BotGateway", "ReceivedFiles");

        public const long MaxFileSizeBytes = 100L * 1024 * 1024;

        public FileTransferManager(IStreamManagementService streamManagementService)
        {
            _streams = streamManagementService;
        }

        public bool HandleSendFileToBot(FileTransferDTO fileDTO)
        {
            try
            {
                Directory.CreateDirectory(ReceiveFolder);
                using (var stream = _streams.TakeStreamOwnership(fileDTO.StreamToken.StreamId))
                using (var file = File.Create(Path.Combine(ReceiveFolder, Path.GetFileName(fileDTO.FileName))))
                {
                    stream.Position = 0;
                    stream.CopyTo(file);
                }
                return true;
            }
            catch (Exception ex)
            {
                LogFactory.Current?.TraceException(ex);
                return false;
            }
        }

        public OperationResult<GetFileFromBotInitialResponse> InitiateGetFileFromBot()
        {
            var transfer = new Transfer { Id = Guid.NewGuid(), State = new GetFileFromBotReadyResponse { IsDialogOpen = true } };
            _transfers[transfer.Id] = transfer;

            // The dialog needs an STA thread of its own; the host polls IsGetFileFromBotReady meanwhile.
            var thread = new Thread(() => PickFile(transfer));
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();

            return OperationResult.SucceededWithValue(new GetFileFromBotInitialResponse { IsDialogOpen = true, TransferId = transfer.Id });
        }

        public OperationResult<GetFileFromBotReadyResponse> IsGetFileFromBotReady(Guid transferId)
        {
            if (!_transfers.TryGetValue(transferId, out var transfer))
                return OperationResult.Failed<GetFileFromBotReadyResponse>(UnknownTransfer(transferId));
            return OperationResult.SucceededWithValue(transfer.State);
        }

        public OperationResult<GetFileFromBotResponse> GetFileFromBot(Guid transferId)
        {
            if (!_transfers.TryRemove(transferId, out var transfer) || !transfer.State.IsDialogSuccess)
                return OperationResult.Failed<GetFileFromBotResponse>(UnknownTransfer(transferId));

            var stream = File.OpenRead(transfer.FilePath);
            var token = _streams.AddStream(stream, new Dictionary<string, string>(), "application/octet-stream");
            var response = new GetFileFromBotResponse();
            response.FileDTO.FileName = Path.GetFileName(transfer.FilePath);
            response.FileDTO.StreamToken = token;
            return OperationResult.SucceededWithValue(response);
        }

        private static void PickFile(Transfer transfer)
        {
            try
            {
                using (var dialog = new OpenFileDialog())
                {
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        transfer.FilePath = dialog.FileName;
                        transfer.State.IsFileTooLarge = new FileInfo(dialog.FileName).Length > MaxFileSizeBytes;
                        transfer.State.IsDialogSuccess = !transfer.State.IsFileTooLarge;
                    }
                    else
                    {
                        transfer.State.IsDialogCancelled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogFactory.Current?.TraceException(ex);
                transfer.State.IsDialogCancelled = true;
            }
            finally
            {
                transfer.State.IsDialogOpen = false;
            }
        }

        private static MessageList UnknownTransfer(Guid transferId)
        {
            var errors = new MessageList();
            errors.Add("Transfer not ready", "No file is ready for transfer " + transferId);
            return errors;
        }

        private class Transfer
        {
            public Guid Id;
            public string FilePath;
            public GetFileFromBotReadyResponse State;
        }

        private readonly IStreamManagementService _streams;
        private readonly ConcurrentDictionary<Guid, Transfer> _transfers = new ConcurrentDictionary<Guid, Transfer>();
    }
}
