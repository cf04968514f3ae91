/*
 * Reads and writes the Name column of Shortcut table rows, which are keyed by shortcut identifier,
 * using the database and logger handed to the constructor. ShortcutCaption targets the
 * CommanderShortcut row and stores the caption as the fixed short name RXSHOR~1, a bar, and the
 * given long name. For example, setting "Tools" stores "RXSHOR~1|Tools", and reading returns that
 * whole string.
 */
using Microsoft.Deployment.WindowsInstaller;
using System;

namespace RenneVo.PackageEditor.MSI
{
    public class Shortcut : SharedBase
    {
        public Shortcut(Database database, ILogger logger)
        {
            this._database = database;
            this._logger = logger;
        }
        public string ShortcutCaption
        {
            get { return this["CommanderShortcut"]; }
            set
            {
                string newPropertyValue = String.Format("RXSHOR~1|{0}", value);
                this["CommanderShortcut"] = newPropertyValue;
            }
        }

        #region " Indexers "
        public string this[string PropertyName]
        {
            get { return this.GetStringValue(PropertyName); }
            set { this.UpdateStringValue(PropertyName, value); }
        }

        private string GetStringValue(string stringName)
        {
            // When no row has this key, ExecuteScalar returns null and ToString throws. Nothing
            // catches that exception here.
            string value = this._database.ExecuteScalar("SELECT `Name` FROM `Shortcut` WHERE `Shortcut`.`Shortcut` = ?", new Record(stringName)).ToString();
            this.LogInfo("Shortcut {0} = {1}", stringName, value);
            return value;
        }

        private void UpdateStringValue(string stringName, string stringValue)
        {
            this.LogInfo("Updating Shortcut {0} To {1}", stringName, stringValue);
            // An UPDATE that matches no row changes nothing. Unlike the Property indexer, this
            // method never inserts a row.
            this._database.Execute("UPDATE `Shortcut` SET `Name`=? WHERE `Shortcut`=?", new Record(stringValue, stringName));
        }
        #endregion
        #region " Cleanup "
        public override void Dispose()
        {
        }
        #endregion
    }
}
