/*
 * Opens an installer database file in direct mode and hands that one Database and the caller's
 * logger to three helpers, which are exposed as read-only properties. MessageType and ILogger
 * define how helpers report status. Dispose cleans up the helpers, commits and closes the
 * database, so edits are saved only when Dispose runs. GenerateGuid supplies the braced,
 * upper-case GUIDs used for product and component codes.
 */
using Microsoft.Deployment.WindowsInstaller;
using System;

namespace RenneVo.PackageEditor.MSI
{
    public enum MessageType
    {
        Information,
        Warning,
        Error
    }

    public interface ILogger
    {
        // Allows a consumer to setup whatever logging mechanism they want
        void LogStatusMessage(MessageType MessageType, string Message);
    }

    public class Transformer : SharedBase
    {
        private TransformAction _actions;
        private Properties _properties;
        private Shortcut _shortcut;

        #region " Constructor "
        /// <summary>
        /// Opens the package in Direct mode; changes are committed to the file when the
        /// transformer is disposed.
        /// </summary>
        public Transformer(string DatabaseFilePath, ILogger Logger)
        {
            this._logger = Logger;
            // _logger is set before the database is opened, because the LogInfo call right after
            // it needs the logger.
            this._database = new Database(DatabaseFilePath, DatabaseOpenMode.Direct);
            this.LogInfo("Database Opened");

            // Constructing TransformAction deletes and recreates its temp folder.
            this._actions = new TransformAction(this._database, this._logger);
            this._properties = new Properties(this._database, this._logger);
            this._shortcut = new Shortcut(this._database, this._logger);
        }
        #endregion

        public static string GenerateGuid()
        {
            // Produces a 38-character string of the form {XXXXXXXX-XXXX-XXXX-XXXX-XXXXXXXXXXXX} in
            // upper case.
            return string.Format("{{{0}}}", Guid.NewGuid().ToString().ToUpper());
        }

        #region " Cleanup "
        public override void Dispose()
        {
            // Helpers are cleaned up first, which removes the temp folder. Commit must precede
            // Close to save the edits.
            this._actions.Dispose();
            this._properties.Dispose();

            this._database.Commit();
            this._database.Close();
            this._database.Dispose();

            this.LogInfo("Database Closed");
        }
        #endregion

        #region " Public Properties "
        public TransformAction Actions
        {
            get { return this._actions; }
        }

        public Properties Properties
        {
            get { return this._properties; }
        }

        public Shortcut Shortcut
        {
            get { return this._shortcut; }
        }
        #endregion
    }
}
