/*
 * Reads and writes rows of the package's Property table, plus a few fields of its summary
 * information stream, through the Database and logger handed to the constructor. Each named
 * property maps a fixed property key onto the string indexer. The indexer looks the key up with a
 * parameterized Record and, on write, inserts a row when the current value reads as empty and
 * updates the row otherwise. Summary-stream properties log the old and new values before writing.
 * Dispose is a no-op because no state is held beyond the two shared references.
 */
using Microsoft.Deployment.WindowsInstaller;
using System;

namespace RenneVo.PackageEditor.MSI
{
    public class Properties : SharedBase
    {
        public Properties(Database database, ILogger logger)
        {
            this._database = database;
            this._logger = logger;
        }

        /// <summary>
        /// Inserts straight away, without the existence check that the indexer setter performs.
        /// </summary>
        public void Add(string propertyName, string propertyValue)
        {
            this._database.Execute("INSERT INTO Property (Property, Value) VALUES (?, ?)", new Record(propertyName, propertyValue));
        }

        public string ProductName
        {
            get { return this["ProductName"]; }
            set { this["ProductName"] = value; }
        }

        public string ProductCode
        {
            get { return this["ProductCode"]; }
            set { this["ProductCode"] = value; }
        }

        public string UpgradeCode
        {
            get { return this["UpgradeCode"]; }
            set { this["UpgradeCode"] = value; }
        }

        public string ProductVersion
        {
            get { return this["ProductVersion"]; }
            set { this["ProductVersion"] = value; }
        }

        public string InstallDir
        {
            get { return this["INSTALLDIR"]; }
            set { this["INSTALLDIR"] = value; }
        }

        public string PublisherURL
        {
            get { return this["ARPURLINFOABOUT"]; }
            set { this["ARPURLINFOABOUT"] = value; }
        }

        public string SupportContact
        {
            get { return this["ARPCONTACT"]; }
            set { this["ARPCONTACT"] = value; }
        }

        public string SupportURL
        {
            get { return this["ARPHELPLINK"]; }
            set { this["ARPHELPLINK"] = value; }
        }

        #region " Indexers "
        /// <summary>
        /// Reading a key with no row returns an empty string, so callers cannot tell a missing
        /// property from an empty one.
        /// </summary>
        public string this[string PropertyName]
        {
            get { return this.GetPropertyValue(PropertyName); }
            set { this.UpdatePropertyValue(PropertyName, value); }
        }

        private string GetPropertyValue(string PropertyName)
        {
            // A missing property makes ExecuteScalar return null, which reads as an empty value.
            string value = Convert.ToString(this._database.ExecuteScalar("SELECT `Value` FROM `Property` WHERE `Property`.`Property` = ?", new Record(PropertyName)));
            // The log line is written on every read, including reads made only to build another
            // log message.
            this.LogInfo("Property {0} = {1}", PropertyName, value);
            return value;
        }

        /// <summary>
        /// Chooses between INSERT and UPDATE by reading the current value first. For example,
        /// setting ProductName when the row holds "App" takes the UPDATE branch, while a key with
        /// no row takes the INSERT branch.
        /// </summary>
        private void UpdatePropertyValue(string PropertyName, string PropertyValue)
        {
            string currentValue = String.Empty;
            this.LogInfo("Updating PropertyName {0} To {1}", PropertyName, PropertyValue);
            try
            {
                // For a missing row ExecuteScalar returns null, so ToString throws. The empty
                // catch then leaves currentValue empty, which routes the call to INSERT.
                currentValue = this._database.ExecuteScalar("SELECT `Property`.`Value` FROM `Property` WHERE `Property`.`Property` = ?", new Record(PropertyName)).ToString();
            }
            catch (Exception) { } // May Not Exist

            if (String.IsNullOrEmpty(currentValue))
            {
                this._database.Execute("INSERT INTO `Property` (`Property`, `Value`) VALUES (?, ?)", new Record(PropertyName, PropertyValue));
            }
            else
            {
                // The Record lists the value before the key to match the order of the two ?
                // markers in the statement.
                this._database.Execute("UPDATE `Property` SET `Value`=? WHERE `Property`=?", new Record(PropertyValue, PropertyName));
            }
        }

        /// <summary>
        /// Writes a new braced, upper-case GUID through the indexer, so ProductCode is inserted or
        /// updated like any other key.
        /// </summary>
        private void GenerateNewProductCode()
        {
            this["ProductCode"] = Transformer.GenerateGuid();
        }
        #endregion
        /// <summary>
        /// The package code lives in the summary stream's RevisionNumber field, not in the Property
        /// table.
        /// </summary>
        public string PackageCode
        {
            get { return this._database.SummaryInfo.RevisionNumber; }
            set
            {
                string newValue = value;
                // Reading this.PackageCode before the assignment puts the old value into the log
                // message.
                this.LogInfo("Updating PackageCode from {0} to {1}", this.PackageCode, newValue);
                this._database.SummaryInfo.RevisionNumber = value;
            }
        }

        public string Subject
        {
            get { return this._database.SummaryInfo.Subject; }
            set
            {
                string newValue = value;
                this.LogInfo("Updating Subject from {0} to {1}", this.Subject, newValue);
                this._database.SummaryInfo.Subject = value;
            }
        }

        /// <summary>
        /// The getter reads only the summary Author field, while the setter writes the same value
        /// to both the Manufacturer property and Author.
        /// </summary>
        public string Publisher
        {
            get { return this._database.SummaryInfo.Author; }
            set
            {
                string newValue = value;
                this.LogInfo("Updating Publisher from {0} to {1}", this.Publisher, newValue);
                this["Manufacturer"] = newValue;
                this._database.SummaryInfo.Author = newValue;
            }
        }

        #region " Cleanup "
        /// <summary>
        /// Overrides the base Dispose, which would otherwise throw.
        /// </summary>
        public override void Dispose()
        {
        }
        #endregion
    }
}
