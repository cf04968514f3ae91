/*
 * Connects to Salesforce through the SOAP service proxy and keeps the assets it reads in a local
 * list. Init (through AssertUserValid) must run first: it logs in, points the proxy at the
 * session's server URL, attaches the session header and reads the user's profile name. InitAssets
 * then loads every asset record into _assetDB. The lookups and type filters read only that cached
 * list, while AddAsset, UpdateAsset and DeleteAsset write to the server and reload the whole list.
 * GetPackageAssets reads from the server directly and keeps only the assets whose copy flag fits
 * the package's type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RenneVo.Salesforce.SFDC;

namespace RenneVo.Salesforce
{
    public class SalesforceIntegrator : ISalesforceIntegrator
    {

        #region Init

        /// <summary>
        /// SOQLQuery and queryResult are shared scratch state: every query method overwrites them,
        /// so they hold only the last query run.
        /// </summary>
        string SOQLQuery;
        private SFDC.SforceService SFDCServices = null;
        private LoginResult SFDCloginResult = null;
        private QueryResult queryResult = null;

        /// <sumamry>
        /// Constructor to default Integrator
        /// </sumamry>
        public SalesforceIntegrator()
        {
            queryResult = new QueryResult();
            SFDCServices = new SFDC.SforceService();
        }
        /// <sumamry>
        /// Initializes the integrator with the given account
        /// </sumamry>
        public void Init(string userID, string password, string secToken)
        {
            // Login runs before anything is stored, so if it throws, the credentials are not kept
            // and IsInitialized stays as it was.
            AssertUserValid(userID, password, secToken);
            this.UserName = userID;
            this.Password = password;
            this.SecToken = secToken;
        }
        /// <summary>
        /// Check for the existence of the given User ID to Salesforce 
        /// </summary> 
        public void AssertUserValid(string userName, string password, string secToken)
        {
            // The security token is appended to the password, and the pair is sent as the single
            // login password.
            SFDCloginResult = SFDCServices.login(userName, password + secToken);
            // Later calls must go to the server URL returned by login and carry its session id, or
            // they would not reach the logged-in session.
            SFDCServices.Url = SFDCloginResult.serverUrl;
            SFDCServices.SessionHeaderValue = new SFDC.SessionHeader();
            SFDCServices.SessionHeaderValue.sessionId = SFDCloginResult.sessionId;
            UserId = SFDCloginResult.userId;
            CurrentUserName = SFDCloginResult.userInfo.userFullName;
            // The profile is looked up by the Id from the login's user info; its Name later
            // decides IsAdministrator.
            SOQLQuery = "Select Name from Profile where Id = '" + SFDCloginResult.userInfo.profileId + "' ";
            queryResult = SFDCServices.query(SOQLQuery);
            Profile = ((SFDC.Profile)(queryResult.records[0])).Name;
        }

        /// <summary>
        /// To Get the Logged user Package ID
        /// </summary> 
        public string GetMyPackageID()
        {

            string strPackid = "";
            // LIMIT 1 means only the first package record the query returns is used, whichever the
            // server lists first.
            SOQLQuery = "SELECT Id,name,RenneVo__RecentPackage__c FROM RenneVo__Package__c LIMIT 1";
            queryResult = SFDCServices.query(SOQLQuery);
            if (queryResult.records != null && queryResult.records[0] != null)
            {
                strPackid = ((SFDC.RenneVo__Package__c)(queryResult.records[0])).Id.ToString();
            }
            else
            {
                throw new SalesforceIntegratorException("Current user Doen't have the Package");
            }

            return strPackid;
        }
        /// <summary>
        /// To Get the Package Asset Details of the Logged user
        /// </summary> 
        public List<Asset> GetPackageAssets(string packageID)
        {
            // The work is done in three queries: the package-asset links, the package itself, then
            // the linked asset records.
            List<Asset> allAssetArr = new List<Asset>();
            string strAssetID = string.Empty;
            SOQLQuery = "SELECT Id,name,RenneVo__Package__c,RenneVo__Package__r.name,RenneVo__RenneVo_Assets__c from RenneVo__PackageAsset__c where RenneVo__Package__c='" + EscapeSoql(packageID) + "' ";

            queryResult = QueryAll(SOQLQuery);

            if (queryResult.records != null)
            {
                for (int j = 0; j < queryResult.records.Length; j++)
                {
                    // Each linked asset Id is quoted and followed by a comma; for links to a1 and
                    // a2 this builds "'a1','a2',", and the trailing comma is then removed to give
                    // "'a1','a2'".
                    strAssetID = strAssetID + "'" + ((SFDC.RenneVo__PackageAsset__c)queryResult.records[j]).RenneVo__RenneVo_Assets__c.ToString().Trim() + "',";

                }
                if (strAssetID.EndsWith(",") == true)
                    strAssetID = strAssetID.Remove(strAssetID.Length - 1, 1);
            }
            string packagequery = "SELECT Id,name,RenneVo__Type__c ,RenneVo__RecentPackage__c FROM RenneVo__Package__c where id='" + EscapeSoql(packageID) + "' ";
            QueryResult packageResult = new QueryResult();
            // The package's Type field decides below which assets are kept: "Embedded" keeps only
            // assets with isCopy true, "Linked" keeps only assets with isCopy false, and any other
            // type yields an empty list.
            packageResult = SFDCServices.query(packagequery);

            // With no linked assets the IN list would be empty, so the method throws instead of
            // querying.
            if (strAssetID != "")
            {

                SOQLQuery = "Select id,RenneVo__RX_Key__c,Name,LastModifiedBy.Name,RenneVo__isCopy__c , RenneVo__Description__c,RenneVo__Type__c,LastModifiedDate,LastModifiedById,RenneVo__XML__c from RenneVo__Asset__c where id IN (" + strAssetID + " )";

            }
            else
            {
                throw new SalesforceIntegratorException("The Given Pageage Id Doesnt Have The Asset");
            }
            queryResult = QueryAll(SOQLQuery);
            if (queryResult.records != null)
            {
                for (int i = 0; i < queryResult.records.Length; i++)
                {
                    Asset _asset = new Asset();
                    _asset.RxKey = ((SFDC.RenneVo__Asset__c)queryResult.records[i]).RenneVo__RX_Key__c;
                    _asset.SfKey = ((SFDC.RenneVo__Asset__c)queryResult.records[i]).Id;
                    _asset.ID = ((SFDC.RenneVo__Asset__c)queryResult.records[i]).Name;
                    _asset.Description = ((SFDC.RenneVo__Asset__c)queryResult.records[i]).RenneVo__Description__c;
                    _asset.recordId = ((SFDC.RenneVo__Asset__c)queryResult.records[i]).Id;
                    _asset.XML = ((SFDC.RenneVo__Asset__c)queryResult.records[i]).RenneVo__XML__c;


                    // The match is exact and case-sensitive. If the stored text matches none of
                    // the four names, Type keeps its default value.
                    if (AssetTypes.Action.ToString() == ((SFDC.RenneVo__Asset__c)queryResult.records[i]).RenneVo__Type__c)
                        _asset.Type = AssetTypes.Action;
                    if (AssetTypes.Appspace.ToString() == ((SFDC.RenneVo__Asset__c)queryResult.records[i]).RenneVo__Type__c)
                        _asset.Type = AssetTypes.Appspace;
                    if (AssetTypes.XModel.ToString() == ((SFDC.RenneVo__Asset__c)queryResult.records[i]).RenneVo__Type__c)
                        _asset.Type = AssetTypes.XModel;
                    if (AssetTypes.Block.ToString() == ((SFDC.RenneVo__Asset__c)queryResult.records[i]).RenneVo__Type__c)
                        _asset.Type = AssetTypes.Block;

                    _asset.ModifiedDate = ((SFDC.RenneVo__Asset__c)queryResult.records[i]).LastModifiedDate.ToString();
                    // ModifiedDate is stored as text from the date's ToString, so its format
                    // follows the current culture.
                    _asset.ModifiedBy = ((SFDC.RenneVo__Asset__c)queryResult.records[i]).LastModifiedBy.Name;

                    // check the asset's packaging flag and add to if dependingly

                    if (((SFDC.RenneVo__Package__c)packageResult.records[0]).RenneVo__Type__c.ToString() == "Embedded" && ((SFDC.RenneVo__Asset__c)queryResult.records[i]).RenneVo__isCopy__c == true)
                    {
                        allAssetArr.Add(_asset);
                    }
                    else if (((SFDC.RenneVo__Package__c)packageResult.records[0]).RenneVo__Type__c.ToString() == "Linked" && ((SFDC.RenneVo__Asset__c)queryResult.records[i]).RenneVo__isCopy__c == false)//For Checking the Asset if it is a Copy                    
                    {
                        allAssetArr.Add(_asset);
                    }
                }
            }
            return allAssetArr;
        }

        /// <summary>
        /// Backslashes are doubled before quotes are escaped, so the backslash added for a quote is
        /// not doubled again: O'Brien becomes O\'Brien. Null is returned unchanged and then adds
        /// nothing to the concatenated query.
        /// </summary>
        private static string EscapeSoql(string value)
        {
            if (value == null)
                return null;
            return value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>
        /// Runs the query and fetches its further batches with queryMore, so the result holds every
        /// record and not only the server's first batch.
        /// </summary>
        private QueryResult QueryAll(string soql)
        {
            // The first query may return only part of the records, with done false and a locator
            // for the rest.
            QueryResult result = SFDCServices.query(soql);
            for (QueryResult batch = result; !batch.done; )
            {
                batch = SFDCServices.queryMore(batch.queryLocator);
                // Each further batch is appended to the first result; if the first call returns
                // 2000 records and queryMore returns 500 with done true, records ends with 2500.
                result.records = result.records.Concat(batch.records).ToArray();
            }
            return result;
        }


        #endregion

        #region Asset Interactions

        /// <summary>
        /// In-memory cache of every asset record, rebuilt by InitAssets; it is null until
        /// InitAssets has run.
        /// </summary>
        private List<Asset> _assetDB;

        public void InitAssets()
        {
            // This query does not ask for isCopy, so cached assets do not depend on any package
            // type.
            SOQLQuery = "Select id,RenneVo__RX_Key__c,Name,LastModifiedBy.Name, RenneVo__Description__c,RenneVo__Type__c,LastModifiedDate,LastModifiedById,RenneVo__XML__c from RenneVo__Asset__c";
            queryResult = QueryAll(SOQLQuery);
            if (queryResult != null)
            {
                //Load all assets
                SFDC.sObject[] records = queryResult.records;
                // A new list replaces the old one on each call, so assets deleted on the server
                // drop out of the cache.
                _assetDB = new List<Asset>();
                if (records != null)
                {
                    for (int i = 0; i < queryResult.records.Length; ++i)
                    {
                        Asset _asset = new Asset();
                        _asset.RxKey = ((SFDC.RenneVo__Asset__c)queryResult.records[i]).RenneVo__RX_Key__c;
                        _asset.SfKey = ((SFDC.RenneVo__Asset__c)queryResult.records[i]).Id;
                        _asset.ID = ((SFDC.RenneVo__Asset__c)queryResult.records[i]).Name;
                        _asset.Description = ((SFDC.RenneVo__Asset__c)queryResult.records[i]).RenneVo__Description__c;
                        _asset.recordId = ((SFDC.RenneVo__Asset__c)queryResult.records[i]).Id;
                        _asset.XML = ((SFDC.RenneVo__Asset__c)queryResult.records[i]).RenneVo__XML__c;

                        // The type text maps to the enum in the same exact, case-sensitive way as
                        // in GetPackageAssets.
                        if (AssetTypes.Action.ToString() == ((SFDC.RenneVo__Asset__c)queryResult.records[i]).RenneVo__Type__c)
                            _asset.Type = AssetTypes.Action;
                        if (AssetTypes.Appspace.ToString() == ((SFDC.RenneVo__Asset__c)queryResult.records[i]).RenneVo__Type__c)
                            _asset.Type = AssetTypes.Appspace;
                        if (AssetTypes.XModel.ToString() == ((SFDC.RenneVo__Asset__c)queryResult.records[i]).RenneVo__Type__c)
                            _asset.Type = AssetTypes.XModel;
                        if (AssetTypes.Block.ToString() == ((SFDC.RenneVo__Asset__c)queryResult.records[i]).RenneVo__Type__c)
                            _asset.Type = AssetTypes.Block;

                        _asset.ModifiedDate = ((SFDC.RenneVo__Asset__c)queryResult.records[i]).LastModifiedDate.ToString();
                        _asset.ModifiedBy = ((SFDC.RenneVo__Asset__c)queryResult.records[i]).LastModifiedBy.Name;

                        _assetDB.Add(_asset);
                    }
                }
            }
        }

        //Saves the asset to Server
        public void AddAsset(Asset _asset)
        {

            // No Id is set, so the server assigns one; the Asset passed in keeps its old SfKey and
            // recordId, and the new record reaches the cache only through the reload at the end.
            SFDC.RenneVo__Asset__c newAsset = new SFDC.RenneVo__Asset__c();
            newAsset.RenneVo__RX_Key__c = _asset.RxKey;
            newAsset.Name = _asset.ID;
            newAsset.RenneVo__Description__c = _asset.Description;
            // The enum name is written as the type text, which is the same text the loaders map
            // back to the enum.
            newAsset.RenneVo__Type__c = _asset.Type.ToString();
            newAsset.RenneVo__XML__c = _asset.XML;

            // create returns one result per object sent; only one is sent, so element 0 is its
            // result, and on failure its first error message becomes the exception text.
            SaveResult Createresult = SFDCServices.create(new SFDC.sObject[] { newAsset })[0];
            if (!Createresult.success)
            {
                //set the error msg
                throw new SalesforceIntegratorException(Createresult.errors[0].message.ToString());
            }

            //refresh the results
            InitAssets();
        }
        ///Updates the asset to Server
        public void UpdateAsset(Asset _asset)
        {

            SFDC.RenneVo__Asset__c newAsset = new SFDC.RenneVo__Asset__c();
            newAsset.RenneVo__RX_Key__c = _asset.RxKey;
            newAsset.Name = _asset.ID;
            newAsset.RenneVo__Description__c = _asset.Description;
            newAsset.RenneVo__Type__c = _asset.Type.ToString();
            // The record to overwrite is chosen by recordId; the name, description, type, RX key
            // and XML all replace the server's values.
            newAsset.Id = _asset.recordId;
            newAsset.RenneVo__XML__c = _asset.XML;

            SaveResult Updateresult;
            if (newAsset != null)
            {
                Updateresult = SFDCServices.update(new SFDC.sObject[] { newAsset })[0];
                if (!Updateresult.success)
                {
                    //set the error msg
                    throw new SalesforceIntegratorException(Updateresult.errors[0].message.ToString());
                }
            }

            //refresh the results
            InitAssets();
        }
        //Deletes the asset from Server
        public void DeleteAsset(Asset _asset)
        {

            // Assets without a recordId are not sent to delete, but the cache is reloaded either
            // way. A refused delete throws its first error message and the cache is not reloaded.
            if (_asset.recordId != null)
            {
                SFDC.DeleteResult result = SFDCServices.delete(new string[] { _asset.recordId })[0];
                if (!result.success)
                {
                    //set the error msg
                    throw new SalesforceIntegratorException(result.errors[0].message.ToString());
                }
            }
            //refresh the results
            InitAssets();
        }

        ///Returns true if user is an administrator (has Admin profile) 
        public bool IsAdministrator
        {
            // The comparison is exact against the profile name read at login; before login Profile
            // is null and this is false.
            get { return Profile == "System Administrator"; }
        }

        //Returns true if an asset with the given RX key exists
        public bool IsExistingAsset(string rxKey)
        {
            // Any exception from the lookup, not only the unknown-key one, gives false.
            try
            {
                GetAssetByRxKey(rxKey);
                return true;
            }
            catch (Exception)
            {
                //asset not found
                return false;
            }
        }
        //Returns true if Salesforce integrator has already been initialized
        public bool IsInitialized
        {
            // True once Init has stored a non-empty user name.
            get { return !string.IsNullOrEmpty(UserName); }
        }
        //Returns array of global assets for administrator roles
        public Asset[] GetGlobalAssets(AssetTypes typeFilter)
        {
            // The admin check runs before the cache is read, so non-admins get an exception and
            // never a partial list.
            if (!IsAdministrator)
                throw new SalesforceIntegratorException("Invalid Operation - You are not Admin");

            List<Asset> assets = new List<Asset>();
            // The returned array is new, but it holds the same Asset objects as the cache, so
            // changes to them show in later lookups until the next reload.
            foreach (Asset a in _assetDB)
                if (a.Type == typeFilter)
                    assets.Add(a);
            return assets.ToArray();
        }
        //Returns array of assets for given user
        public Asset[] GetMyUserAssets(AssetTypes typeFilter)
        {
            // An asset is returned only if it has the requested type and at least one of its
            // groups matches a group in GRP_List.
            List<Asset> assets = new List<Asset>();
            foreach (Asset a in _assetDB)
                if (a.Type == typeFilter && IsUserPermitted(a))
                    assets.Add(a);
            return assets.ToArray();
        }
        //Returns whether the current user has access to this asset
        private bool IsUserPermitted(Asset a)
        {
            // look through groups until you find one that matches
            foreach (string group in a.GroupsWithAccess)
            {
                // The first matching group name returns true; an asset with no groups never enters
                // this loop and gives false.
                for (int i = 0; i < GRP_List.Count(); i++)
                {
                    if (group == GRP_List[i])
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        //Returns the asset with the given RX key
        public Asset GetAssetByRxKey(string rxKey)
        {
            // The search is linear and case-sensitive; with duplicate RX keys the first asset in
            // cache order wins, and with no match it throws.
            foreach (Asset _a in _assetDB)
            {
                if (_a.RxKey == rxKey)
                    return _a;
            }
            throw new SalesforceIntegratorException("Unknown asset key: " + rxKey);
        }

        //Returns the asset with the given Salesforce key
        public Asset GetAssetBySfKey(string sfKey)
        {
            // Matches on the Salesforce record Id that InitAssets copied into SfKey, returning the
            // first match or throwing.
            foreach (Asset _a in _assetDB)
            {
                if (_a.SfKey == sfKey)
                    return _a;
            }
            throw new SalesforceIntegratorException("Unknown asset key: " + sfKey);
        }
        #endregion

        #region Assets Accessors

        private Dictionary<string, string> UserList;
        private Dictionary<string, List<string>> UsergroupIds;

        private Dictionary<string, string> UserGroupLists;
        private Dictionary<string, List<string>> UserGroupNames;

        private string[] GRP_List;

        /// <summary>
        /// These are set only inside this class: the first three by Init, and Profile, UserId and
        /// CurrentUserName by AssertUserValid.
        /// </summary>
        public string UserName { get; private set; }
        public string Password { get; private set; }
        public string SecToken { get; private set; }
        public string Profile { get; private set; }
        public string UserId { get; private set; }

        public string CurrentUserName { get; private set; }

        #endregion
    }
}
