using System.Collections.Generic;

namespace RenneVo.Salesforce
{
    /// <summary>
    /// What SalesforceIntegrator offers: sign-in, the package and asset listings, and asset writes.
    /// </summary>
    public interface ISalesforceIntegrator
    {
        void Init(string userID, string password, string secToken);
        void AssertUserValid(string userName, string password, string secToken);
        string GetMyPackageID();
        List<Asset> GetPackageAssets(string packageID);
        void InitAssets();
        void AddAsset(Asset _asset);
        void UpdateAsset(Asset _asset);
        void DeleteAsset(Asset _asset);
        bool IsAdministrator { get; }
        bool IsExistingAsset(string rxKey);
        bool IsInitialized { get; }
        Asset[] GetGlobalAssets(AssetTypes typeFilter);
        Asset[] GetMyUserAssets(AssetTypes typeFilter);
        Asset GetAssetByRxKey(string rxKey);
        Asset GetAssetBySfKey(string sfKey);
    }
}
