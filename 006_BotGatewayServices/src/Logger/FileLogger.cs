/*
 * Appends each subscribed log message as a line of a text file. Init calls CreateLogFile, which
 * takes the folder and base name from the static properties or their fallbacks and opens a file
 * stamped with the current time. CreateNewLogFile closes that writer and opens another; the
 * Logger's publish thread uses it to start a new file each day. All four handlers write the
 * message unchanged regardless of its type. Close detaches them, then flushes and releases the
 * writer. The handlers write through _streamWriter directly, so Init must succeed before a
 * subscribed type is published.
 */
using System.Windows.Forms;
using System;
using System.Diagnostics;
using System.IO;

namespace BotGateway.Services.Logger
{
    public class FileLogger : ISubcribeLogger
    {
        /// <summary>
        /// Owned by this instance; null before a successful CreateLogFile, after a failed Init and
        /// after Close.
        /// </summary>
        private StreamWriter _streamWriter = null;

        /// <summary>
        /// Null or whitespace makes CreateLogFile use a logs folder under the application's user
        /// data path.
        /// </summary>
        public static String LogFolder { get; set; }
        
        /// <summary>
        /// Null or whitespace makes CreateLogFile use the current process name.
        /// </summary>
        public static String LogFileName { get; set; }

        public void Subcribe(MessageType types)
        {
            Logger logger = LogFactory.Current;

            if (logger != null)
            {
                if ((types & MessageType.Debug) == MessageType.Debug)
                {
                    logger.SubcribeEvent(MessageType.Debug, OnDebugLogReceive);
                }

                if ((types & MessageType.Error) == MessageType.Error)
                {
                    logger.SubcribeEvent(MessageType.Error, OnErrorLogReceive);
                }

                if ((types & MessageType.Verbose) == MessageType.Verbose)
                {
                    logger.SubcribeEvent(MessageType.Verbose, OnVerboseLogReceive);
                }

                if ((types & MessageType.Info) == MessageType.Info)
                {
                    logger.SubcribeEvent(MessageType.Info, OnInfoLogReceive);
                }
            }
        }

        public void UnSubcribe(MessageType types)
        {
            Logger logger = LogFactory.Current;

            if (logger != null)
            {
                if ((types & MessageType.Debug) == MessageType.Debug)
                {
                    logger.UnSubcribeEvent(MessageType.Debug, OnDebugLogReceive);
                }

                if ((types & MessageType.Error) == MessageType.Error)
                {
                    logger.UnSubcribeEvent(MessageType.Error, OnErrorLogReceive);
                }

                if ((types & MessageType.Verbose) == MessageType.Verbose)
                {
                    logger.UnSubcribeEvent(MessageType.Verbose, OnVerboseLogReceive);
                }

                if ((types & MessageType.Info) == MessageType.Info)
                {
                    logger.UnSubcribeEvent(MessageType.Info, OnInfoLogReceive);
                }
            }
        }

        /// <summary>
        /// A failure creating the folder or file gives false and leaves no writer.
        /// </summary>
        public bool Init()
        {
            try
            {
                this.CreateLogFile();

                return true;
            }
            catch (Exception)
            {
                this._streamWriter = null;
                return false;
            }
        }

        public void Close()
        {
            Logger logger = LogFactory.Current;

            if (logger != null)
            {
                logger.UnSubcribeEvent(MessageType.Debug, OnDebugLogReceive);
                logger.UnSubcribeEvent(MessageType.Error, OnErrorLogReceive);
                logger.UnSubcribeEvent(MessageType.Verbose, OnVerboseLogReceive);
                logger.UnSubcribeEvent(MessageType.Info, OnInfoLogReceive);
            }

            // Flushed before closing so buffered lines reach the file.
            if (this._streamWriter != null)
            {
                this._streamWriter.Flush();
                this._streamWriter.Close();
                this._streamWriter.Dispose();
                this._streamWriter = null;
            }
        }

        /// <summary>
        /// Errors from closing the old writer and from opening the new file are both swallowed. The
        /// finally block nulls the field even when closing fails, so the old writer is never used
        /// again; if the new file cannot be opened the field stays null.
        /// </summary>
        public void CreateNewLogFile()
        {
            try
            {
                if (this._streamWriter != null)
                {
                    this._streamWriter.Flush();
                    this._streamWriter.Close();
                    this._streamWriter.Dispose();
                }
            }
            catch
            {
            }
            finally
            {
                this._streamWriter = null;
            }

            try
            {
                this.CreateLogFile();
            }
            catch
            {
            }
        }

        private void OnDebugLogReceive(object sender, LogEventArgs arg)
        {
            if (arg != null)
            {
                this.WriteToFile(arg.Message);
            }
        }

        private void OnErrorLogReceive(object sender, LogEventArgs arg)
        {
            if (arg != null)
            {
                this.WriteToFile(arg.Message);
            }
        }

        private void OnVerboseLogReceive(object sender, LogEventArgs arg)
        {
            if (arg != null)
            {
                this.WriteToFile(arg.Message);
            }
        }

        private void OnInfoLogReceive(object sender, LogEventArgs arg)
        {
            if (arg != null)
            {
                this.WriteToFile(arg.Message);
            }
        }

        /// <summary>
        /// Null or empty messages are skipped. Flushing after every line puts each message on disk
        /// as soon as it is written rather than when the buffer fills.
        /// </summary>
        private void WriteToFile(string message)
        {
            if (!string.IsNullOrEmpty(message))
            {
                this._streamWriter.WriteLine(message);
                this._streamWriter.Flush();            
            }
        }

        /// <summary>
        /// Builds the name as base name, an underscore, then year, month, day, hour, minute and
        /// second, then .log. The parts are not zero padded, so hour 1 minute 15 and hour 11 minute
        /// 5 both contribute 115.
        /// </summary>
        private void CreateLogFile()
        {
            string folder = FileLogger.LogFolder;
            if (string.IsNullOrWhiteSpace(folder))
            {
                folder = Path.Combine(Application.UserAppDataPath, "logs");
            }

            if (!Directory.Exists(folder))
            {
                // Creates every missing folder on the path.
                Directory.CreateDirectory(folder);
            }
            
            string fileName = FileLogger.LogFileName;
            if (string.IsNullOrWhiteSpace(fileName))
            {
                fileName = Process.GetCurrentProcess().ProcessName;
            }

            // OpenOrCreate opens an existing file of the same name, which happens when two files
            // are created within the same second. ReadWrite sharing lets other processes open the
            // log while this one holds it.
            FileStream fileStream
                = new FileStream(
                        Path.Combine(
                                    folder, 
                                    string.Format(
                                                "{6}_{0}{1}{2}{3}{4}{5}.log"
                                               , DateTime.Now.Year.ToString()
                                               , DateTime.Now.Month.ToString()
                                               , DateTime.Now.Day.ToString()
                                               , DateTime.Now.Hour.ToString()
                                               , DateTime.Now.Minute.ToString()
                                               , DateTime.Now.Second.ToString()
                                               , fileName
                                                )), 
                                    FileMode.OpenOrCreate, 
                                    FileAccess.ReadWrite, 
                                    FileShare.ReadWrite);

            // Closing or disposing the writer also closes fileStream.
            this._streamWriter = new StreamWriter(fileStream);
        }
    }
}
