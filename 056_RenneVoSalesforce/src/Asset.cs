/*
 * Holds one asset record in memory, with its Salesforce record key, its RX key, name, description,
 * type, modification details, XML body and the group names that may see it. Each value is a plain
 * get/set property over a private field. SfKey is the only one that outside assemblies cannot set.
 * Clone returns a shallow copy.
 */
using System;

namespace RenneVo.Salesforce
{
    public class Asset : ICloneable
    {
        /// <summary>
        /// Starting with an empty array rather than null lets group checks loop over
        /// GroupsWithAccess at once; a new asset grants access to no group.
        /// </summary>
        public Asset()
        {
            this.GroupsWithAccess = new string[0];
        }
       
        string recordID;
        public string recordId
        {
            get { return recordID; }
            set { recordID = value; }
        }

        string sfKey;
        /// <summary>
        /// Only code in this assembly can assign the key, as the integrator does when it loads
        /// records.
        /// </summary>
        public string SfKey
        {
            get { return sfKey; }
            internal set { sfKey = value; }
        }

        string rxKey;
        public string RxKey
        {
            get { return rxKey; }
            set { rxKey = value; }
        }

        string assetID;
        public string ID
        {
            get { return assetID; }
            set { assetID = value; }
        }

        string desc;
        public string Description
        {
            get { return desc; }
            set { desc = value; }
        }

        AssetTypes assetType;
        public AssetTypes Type
        {
            get { return assetType; }
            set { assetType = value; }
        }


        string modifiedDate;
        public string ModifiedDate
        {
            get { return modifiedDate; }
            set { modifiedDate = value; }
        }

        string modifiedBy;
        public string ModifiedBy
        {
            get { return modifiedBy; }
            set { modifiedBy = value; }
        }

        string xml;
        public string XML
        {
            get { return xml; }
            set { xml = value; }
        }
        
        string[] groupsWithAccess;
        public string[] GroupsWithAccess
        {
            get { return groupsWithAccess; }
            set { groupsWithAccess = value; }
        }

        /// <summary>
        /// Fields appear as ID (Type), SfKey, RxKey, ModifiedDate, ModifiedBy, Description, e.g.
        /// "A1 (Block), a0X, rx1, d, Ann, text".
        /// </summary>
        public override string ToString()
        {
            return String.Format("{0} ({1}), {2}, {3}, {4}, {5}, {6}",
                assetID, assetType.ToString(),
                sfKey, rxKey,
                modifiedDate, modifiedBy, desc
                );
        }

        #region ICloneable Members

        /// <summary>
        /// MemberwiseClone copies references, so the clone and the original share one
        /// GroupsWithAccess array.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion
    }
}
