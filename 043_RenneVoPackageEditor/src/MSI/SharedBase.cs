/*
 * Serves as the base for the package editing helpers: it holds the shared Database and ILogger
 * fields and routes every log call to the logger's LogStatusMessage with a MessageType. The
 * overloads with arguments run String.Format before passing the text on. Subclasses must assign
 * both fields in their own constructors and must override Dispose, because the base version
 * throws.
 */
using Microsoft.Deployment.WindowsInstaller;
using System;

namespace RenneVo.PackageEditor.MSI
{
    public class SharedBase : IDisposable
    {
        #region " Constructor "
        /// <summary>
        /// No base constructor sets these fields, so a subclass that logs before assigning _logger
        /// fails with a null reference.
        /// </summary>
        protected Database _database;
        protected ILogger _logger;
        #endregion

        #region " Logging Methods "
        protected void LogInfo(string Message)
        {
            this.Log(MessageType.Information, Message);
        }

        protected void LogInfo(string Message, params object[] arg)
        {
            this.Log(MessageType.Information, Message, arg);
        }

        protected void LogWarn(string Message)
        {
            this.Log(MessageType.Warning, Message);
        }

        protected void LogWarn(string Message, params object[] arg)
        {
            this.Log(MessageType.Warning, Message, arg);
        }

        protected void LogError(string Message)
        {
            this.Log(MessageType.Error, Message);
        }

        protected void LogError(string Message, params object[] arg)
        {
            this.Log(MessageType.Error, Message, arg);
        }

        protected void Log(MessageType MessageType, string Message)
        {
            this._logger.LogStatusMessage(MessageType, Message);
        }

        protected void Log(MessageType MessageType, string Message, params object[] arg)
        {
            this._logger.LogStatusMessage(MessageType, String.Format(Message, arg));
        }
        #endregion

        #region " Cleanup "
        /// <summary>
        /// Throws for any subclass that does not override it. Properties, Shortcut and Transformer
        /// each override it with their own cleanup.
        /// </summary>
        public virtual void Dispose()
        {
            throw new TransformationException("Dispose method not implemented.");
        }
        #endregion
    }
}
