/*
 * Uploads recorded .mp4 files from a local folder to blob storage as block blobs. Files enter a
 * single-worker queue, either through UploadFile or by requeuing names held in the
 * RecordingFileManager cache. SendBlocks splits each file into 256 KB blocks and skips block IDs
 * already on the blob. It uploads the remaining blocks in parallel, or one at a time when
 * throttled, then commits the block list and drops the name from the cache. Because the queue
 * handles one file at a time, the progress fields and the per-file cancellation source belong to
 * whichever file is current.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks.Dataflow;
using Microsoft.WindowsAzure.Storage.Blob;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using Microsoft.WindowsAzure.Storage.RetryPolicies;
using BotGateway.Services.Logger;

namespace BotGateway.ScreenRecorder
{
    class JobUploader
    {
        public ActionBlock<UploadInfo> FileList;
        private int _numThreads;
        private int _msDelay;
        private BlobRequestOptions _bro;
        private CancellationTokenSource _cancellationSourceSingle;
        private CancellationTokenSource _cancellationSourceList;
        private string _filePath;
        /// <summary>
        /// _blockCount and _blocksComplete drive PercentComplete for the current file and are
        /// overwritten for each new file.
        /// </summary>
        private int _blockCount;
        private int _blocksComplete;
        private string _cacheVideoFileName;

        public string CurrentUploadingFileName = "";
        public double PercentComplete;

        public JobUploader(int numThreads, ThrottleOptions throttle, string filePath, string cacheVideoFileName)
        {
            _numThreads = numThreads;
            _msDelay = GetMsDelay(throttle);
            _cancellationSourceList = new CancellationTokenSource();
            _filePath = filePath;
            _cacheVideoFileName = cacheVideoFileName;

            // The handler runs for one item at a time and uploads synchronously, so the next file
            // starts only after SendBlocks returns.
            FileList = new ActionBlock<UploadInfo>((s) =>
            {
                CurrentUploadingFileName = s.FileName;
                _blocksComplete = 0;
                SendBlocks(s);
            }, new ExecutionDataflowBlockOptions() { CancellationToken = _cancellationSourceList.Token, MaxDegreeOfParallelism = 1 });

            // Each block request retries with exponential backoff from a two-second base, up to
            // four attempts, before PutBlock throws.
            var delta = TimeSpan.FromSeconds(2.0);
            var attempts = 4;
            _bro = new BlobRequestOptions()
            {
                RetryPolicy = new ExponentialRetry(delta, attempts)
            };

        }

        public void StartUploadCacheVideo(string connectionstring)
        {
            // Every name the cache holds under _cacheVideoFileName is queued again, with no check
            // here that its .mp4 still exists, unlike UploadFile.
            var filenames = RecordingFileManager.Instance.GetCacheFiles(_cacheVideoFileName);
            if (filenames != null)
            {
                foreach (var fn in filenames)
                {
                    LogFactory.Current.TraceInfo($"Add video {fn} to uploading queue from file {_cacheVideoFileName}.");
                    var upload = new UploadInfo
                    {
                        ConnectionString = connectionstring,
                        FileName = fn
                    };
                    FileList.Post(upload);
                }
            }
        }

        public bool UploadFile(string connectionstring, string fileName)
        {
            var upload = new UploadInfo
            {
                ConnectionString = connectionstring,
                FileName = fileName
            };
            var filePath = Path.Combine(_filePath, upload.FileName + ".mp4");
            LogFactory.Current.TraceDebug($"UploadFile video file {filePath}...");
            // Returns false only when the .mp4 is missing. A name already in the cache returns
            // true without being queued again, so a pending file is not sent twice.
            if (!File.Exists(filePath))
            {
                return false;
            }
            
            if (!RecordingFileManager.Instance.ContainsFile(_cacheVideoFileName, fileName))
            {
                LogFactory.Current.TraceDebug($"Upload video file {fileName}, add to cache.");
                RecordingFileManager.Instance.AddFileToCache(_cacheVideoFileName, fileName);
                FileList.Post(upload);
            }

            return true;
        }

        public void AddFileToCache(string fileName)
        {
            RecordingFileManager.Instance.AddFileToCache(_cacheVideoFileName, fileName);
        }

        public void Cancel()
        {
            // The file queue is cancelled first so no further file starts, then the current file's
            // block uploads are cancelled; each WaitOne waits on its token's handle, which is
            // signaled once that token is cancelled.
            if (_cancellationSourceList != null)
            {
                _cancellationSourceList.Cancel();
                _cancellationSourceList.Token.WaitHandle.WaitOne();
            }
            if (_cancellationSourceSingle != null)
            {
                _cancellationSourceSingle.Cancel();
                _cancellationSourceSingle.Token.WaitHandle.WaitOne();
            }
        }

        public void SendBlocks(UploadInfo upload)
        {            
            // A fresh source per file replaces the previous one, so Cancel reaches only the file
            // being sent now.
            _cancellationSourceSingle = new CancellationTokenSource();

            var sendBlock = new ActionBlock<BlobBlock>((b) =>
            {
                UploadSingleBlock(b);           
            }, new ExecutionDataflowBlockOptions() { CancellationToken = _cancellationSourceSingle.Token, MaxDegreeOfParallelism = _numThreads });


            var fileBlobName = string.Format("{0}.mp4", upload.FileName);
            var blockBlobReference =
                new CloudBlobContainer(new Uri(upload.ConnectionString))
                .GetBlockBlobReference(fileBlobName);

            // Block IDs already on the blob, committed or not, let a file that is sent again skip
            // blocks stored by an earlier attempt.
            IEnumerable<ListBlockItem> uncommittedBlocks = GetUncommittedBlocks(blockBlobReference);
            var blockSize = 256 * 1024;

            using (FileStream fs = new FileStream(Path.Combine(_filePath, upload.FileName + ".mp4"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                var remainingBytes = fs.Length;
                // For a 614,400-byte file, 614400 / 262144 is about 2.34, which truncates to 2,
                // plus 1 gives 3 blocks of 262,144, 262,144 and 90,112 bytes; this count only
                // feeds the progress percentage, while the loop decides the real blocks.
                _blockCount = (int)((float)remainingBytes / (float)blockSize) + 1;
                var blockList = new List<string>();
                int count = 0;

                try
                {
                    int bytesRead = 0;
                    while (remainingBytes > 0)
                    {
                        count++;
                        int bytesToRead = 0;

                        if (remainingBytes >= blockSize)
                        {
                            bytesToRead = blockSize;
                        }
                        else
                        {
                            bytesToRead = (int)remainingBytes;
                        }

                        // The counter is padded to seven digits so every ID in the blob has the
                        // same length, as block blobs require. Each ID joins blockList even when
                        // its block is skipped, because PutBlockList must name every block of the
                        // final blob in order.
                        var blockId = Convert.ToBase64String(Encoding.ASCII.GetBytes(string.Format("BlockId{0}", count.ToString("0000000"))));
                        blockList.Add(blockId);

                        //skip already uploaded blocks
                        if (!uncommittedBlocks.Any(b => b.Name == blockId))
                        {
                            var newBlock = new BlobBlock();
                            newBlock.blockId = blockId;
                            // bytesRead holds the file offset where this block starts.
                            newBlock.bytesRead = bytesRead;
                            newBlock.bytesToRead = bytesToRead;
                            newBlock.fileStream = fs;
                            newBlock.blob = blockBlobReference;

                            //if user has set throttle
                            if (_msDelay > 0)
                            {
                                System.Threading.Thread.Sleep(_msDelay);
                                UploadSingleBlock(newBlock);
                            }
                            else
                            {
                                sendBlock.Post(newBlock);
                            }
                        }

                        bytesRead = bytesRead + bytesToRead;
                        remainingBytes = remainingBytes - bytesToRead;
                    }

                    // Waiting for the block queue to finish makes sure every posted block is
                    // stored before PutBlockList turns the listed blocks into the blob's content.
                    sendBlock.Complete();
                    sendBlock.Completion.Wait();
                    blockBlobReference.PutBlockList(blockList);
                    blockBlobReference.Properties.ContentType = "video/mp4";
                    blockBlobReference.SetProperties();
                    LogFactory.Current.TraceInfo($"Video {upload.FileName} uploaded. Removing from cache.");
                    // The name leaves the cache only after a successful commit; if anything above
                    // throws, it stays cached and StartUploadCacheVideo can queue it again.
                    RecordingFileManager.Instance.RemoveFileFromCache(_cacheVideoFileName, upload.FileName);
                    CurrentUploadingFileName = "";
                    PercentComplete = 0;
                }
                catch (Exception e)
                {
                    // Errors are logged and not rethrown, so the queue moves on to the next file.
                    LogFactory.Current.TraceError("Error uploading video: " + e.ToString());
                }
            }
        }

        public string GetMD5HashFromStream(byte[] data)
        {
            using (var md5 = MD5.Create())
            {
                // The base64 MD5 of the block goes with PutBlock so the service can check that the
                // bytes arrived intact.
                return Convert.ToBase64String(md5.ComputeHash(data));
            }
        }

        public int GetMsDelay(ThrottleOptions throttle)
        {
            // None and any unlisted value mean no delay, Low waits 200 ms and High waits 800 ms
            // before each block.
            switch (throttle) { case ThrottleOptions.None: return 0;
                case ThrottleOptions.Low: return 200;
                case ThrottleOptions.High: return 800;
                default: return 0;
            }
        }

        public void UploadSingleBlock(BlobBlock b)
        {
            byte[] data = new byte[b.bytesToRead];
            // Parallel workers share one FileStream, so the seek and the read must happen together
            // under the lock, or one worker could read from another's position.
            lock (b.fileStream)
            {
                b.fileStream.Seek(b.bytesRead, SeekOrigin.Begin);
                b.fileStream.Read(data, 0, b.bytesToRead);
            }
            var md5Content = GetMD5HashFromStream(data);

            b.blob.PutBlock(
                b.blockId,
                new MemoryStream(data, true),
                md5Content,
                null,
                _bro,
                null);

            //progress
            _blocksComplete++;
            // With 3 blocks, the first finished block gives 33.3, reported as 32.3, and the last
            // gives 100, reported as 99; after the commit the value resets to 0.
            double percent = ((double)_blocksComplete / (double)_blockCount) * 100.0;
            PercentComplete = percent > 0 ? percent-1 : percent;
        }

        public IEnumerable<ListBlockItem> GetUncommittedBlocks(CloudBlockBlob blob)
        {
            try
            {
                // BlockListingFilter.All returns committed and uncommitted blocks. On any failure,
                // such as a blob that does not exist yet, an empty list comes back and every block
                // is uploaded.
                return blob.DownloadBlockList(BlockListingFilter.All);
            }
            catch
            {
                return Enumerable.Empty<ListBlockItem>();
            }          
        }
    }

    /// <summary>
    /// Describes one block to upload: its ID, its byte offset and length in the shared file stream,
    /// and the target blob.
    /// </summary>
    public class BlobBlock
    {
        public string  blockId;
        public int  bytesRead;
        public int bytesToRead;
        public Stream fileStream;
        public CloudBlockBlob blob;
    }

    /// <summary>
    /// SendBlocks parses ConnectionString as a container URI when it builds the CloudBlobContainer.
    /// </summary>
    public class UploadInfo
    {
        public string ConnectionString;
        public string FileName;
    }
}
