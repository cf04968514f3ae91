using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Web.Services.Protocols;
using RenneVo.Salesforce;
using SalesforceServer;
using Xunit;

namespace Salesforce.Tests
{
    public class SalesforceIntegratorTests : IDisposable
    {
        private readonly SforceServer _server;
        private readonly FixedPortLock _portLock;

        /// <summary>
        /// The service URL setting shipped in RenneVo.Salesforce.config, through the programs' section in this assembly's
        /// .config. Mono's settings read the .config of the entry assembly, which a test host lacks, so the tests hand it on.
        /// </summary>
        private static readonly string ShippedUrl = ((ClientSettingsSection)ConfigurationManager.GetSection("applicationSettings/RenneVo.Salesforce.Properties.Settings"))
            .Settings.Get("RenneVo_Salesforce_SFDC_SforceService").Value.ValueXml.InnerText;

        public SalesforceIntegratorTests()
        {
            var store = new Dictionary<string, List<Dictionary<string, string>>>
            {
                ["User"] = new List<Dictionary<string, string>>
                {
                    Row("Id=005A", "Username=admin@example.test", "Password=secret", "SecurityToken=TOK", "Name=Ada Admin", "ProfileId=00eA"),
                    Row("Id=005B", "Username=user@example.test", "Password=pw", "SecurityToken=T2", "Name=Bob User", "ProfileId=00eB"),
                },
                ["Profile"] = new List<Dictionary<string, string>> { Row("Id=00eA", "Name=System Administrator"), Row("Id=00eB", "Name=Standard User") },
                ["RenneVo__Asset__c"] = new List<Dictionary<string, string>>
                {
                    Row("Id=a01", "Name=Invoice", "RenneVo__RX_Key__c=sf://Invoice.action", "RenneVo__Type__c=Action", "RenneVo__XML__c=<Action/>",
                        "RenneVo__isCopy__c=true", "LastModifiedById=005A", "LastModifiedDate=2026-12-01T10:00:00.000Z"),
                    Row("Id=a02", "Name=Crm", "RenneVo__RX_Key__c=sf://Crm.appspace", "RenneVo__Type__c=Appspace", "RenneVo__XML__c=<Appspace/>",
                        "RenneVo__isCopy__c=false", "LastModifiedById=005B", "LastModifiedDate=2026-12-02T10:00:00.000Z"),
                },
                ["RenneVo__Package__c"] = new List<Dictionary<string, string>> { Row("Id=p01", "Name=Pack", "RenneVo__Type__c=Embedded") },
                ["RenneVo__PackageAsset__c"] = new List<Dictionary<string, string>>
                {
                    Row("Id=pa1", "RenneVo__Package__c=p01", "RenneVo__RenneVo_Assets__c=a01"),
                    Row("Id=pa2", "RenneVo__Package__c=p01", "RenneVo__RenneVo_Assets__c=a02"),
                },
            };
            // The stand-in listens where the shipped setting points; test assemblies take turns on that fixed port.
            RenneVo.Salesforce.Properties.Settings.Default["RenneVo_Salesforce_SFDC_SforceService"] = ShippedUrl;
            _portLock = new FixedPortLock();
            _server = new SforceServer(new Uri(ShippedUrl).GetLeftPart(UriPartial.Authority) + "/", store);
            _server.Start();
        }

        public void Dispose()
        {
            _server.Dispose();
            _portLock.Dispose();
        }

        private static Dictionary<string, string> Row(params string[] fields) =>
            fields.Select(f => f.Split(new[] { '=' }, 2)).ToDictionary(f => f[0], f => f[1]);

        private static SalesforceIntegrator Admin()
        {
            var integrator = new SalesforceIntegrator();
            integrator.Init("admin@example.test", "secret", "TOK");
            return integrator;
        }

        [Fact]
        public void Login_KeepsTheSessionForLaterCalls()
        {
            var integrator = Admin();

            Assert.True(integrator.IsInitialized);
            Assert.Equal("005A", integrator.UserId);
            Assert.Equal("Ada Admin", integrator.CurrentUserName);
            // Read by a query that only the login's server URL and session id are let through to.
            Assert.True(integrator.IsAdministrator);
        }

        [Fact]
        public void FailedLogin_ComesBackAsTheServersFaultAndLeavesTheIntegratorUnset()
        {
            var integrator = new SalesforceIntegrator();

            var e = Assert.Throws<SoapException>(() => integrator.Init("admin@example.test", "secret", "WRONG"));
            Assert.Contains("INVALID_LOGIN", e.Message);
            Assert.False(integrator.IsInitialized);
        }

        [Fact]
        public void InitAssets_ListsAssetsOfATypeWithTheirEditor()
        {
            var integrator = Admin();
            integrator.InitAssets();

            var action = Assert.Single(integrator.GetGlobalAssets(AssetTypes.Action));
            Assert.Equal("Invoice", action.ID);
            Assert.Equal("a01", action.SfKey);
            Assert.Equal("<Action/>", action.XML);
            Assert.Equal("Ada Admin", action.ModifiedBy);
            Assert.Equal("Crm", integrator.GetAssetByRxKey("sf://Crm.appspace").ID);
            Assert.False(integrator.IsExistingAsset("sf://Missing.action"));
        }

        [Fact]
        public void LargeResults_AreReadFromEveryBatch()
        {
            for (int i = 0; i < 600; i++)
            {
                _server.Store["RenneVo__Asset__c"].Add(Row("Id=b" + i, "Name=Flow" + i, "RenneVo__RX_Key__c=sf://Flow" + i + ".xmodel",
                    "RenneVo__Type__c=XModel", "RenneVo__isCopy__c=true", "LastModifiedById=005A"));
                _server.Store["RenneVo__PackageAsset__c"].Add(Row("Id=pb" + i, "RenneVo__Package__c=p01", "RenneVo__RenneVo_Assets__c=b" + i));
            }
            var integrator = Admin();
            integrator.InitAssets();

            Assert.Equal(600, integrator.GetGlobalAssets(AssetTypes.XModel).Length);
            Assert.Equal(601, integrator.GetPackageAssets("p01").Count);
        }

        [Fact]
        public void GlobalAssets_AreRefusedToNonAdministrators()
        {
            var integrator = new SalesforceIntegrator();
            integrator.Init("user@example.test", "pw", "T2");
            integrator.InitAssets();

            Assert.False(integrator.IsAdministrator);
            Assert.Throws<SalesforceIntegratorException>(() => integrator.GetGlobalAssets(AssetTypes.Action));
        }

        [Fact]
        public void PackageAssets_OfAnEmbeddedPackageAreOnlyTheCopies()
        {
            var integrator = Admin();

            var packageId = integrator.GetMyPackageID();
            var assets = integrator.GetPackageAssets(packageId);

            Assert.Equal("p01", packageId);
            Assert.Equal("sf://Invoice.action", Assert.Single(assets).RxKey);
        }

        [Fact]
        public void MyPackageID_WithoutAPackageIsReported()
        {
            _server.Store["RenneVo__Package__c"].Clear();
            var integrator = Admin();

            Assert.Throws<SalesforceIntegratorException>(() => integrator.GetMyPackageID());
        }

        [Fact]
        public void AddUpdateDelete_WriteTheRecordAndRefreshTheCache()
        {
            var integrator = Admin();
            integrator.InitAssets();

            integrator.AddAsset(new Asset { ID = "Flow", RxKey = "sf://Flow.xmodel", Type = AssetTypes.XModel, XML = "<XModel/>" });
            var added = integrator.GetAssetByRxKey("sf://Flow.xmodel");
            Assert.Equal("XModel", _server.Store["RenneVo__Asset__c"].Single(r => r["Id"] == added.SfKey)["RenneVo__Type__c"]);
            Assert.Equal("Ada Admin", added.ModifiedBy);

            added.XML = "<XModel v='2'/>";
            integrator.UpdateAsset(added);
            Assert.Equal("<XModel v='2'/>", integrator.GetAssetBySfKey(added.SfKey).XML);

            integrator.DeleteAsset(added);
            Assert.False(integrator.IsExistingAsset("sf://Flow.xmodel"));
            Assert.DoesNotContain(_server.Store["RenneVo__Asset__c"], r => r["Id"] == added.SfKey);
        }

        [Fact]
        public void UpdateAndDelete_OfARecordGoneFromTheServerAreReported()
        {
            var integrator = Admin();
            integrator.InitAssets();
            var asset = integrator.GetAssetByRxKey("sf://Invoice.action");
            _server.Store["RenneVo__Asset__c"].RemoveAll(r => r["Id"] == "a01");

            var e = Assert.Throws<SalesforceIntegratorException>(() => integrator.UpdateAsset(asset));
            Assert.Equal("entity is deleted", e.Message);
            e = Assert.Throws<SalesforceIntegratorException>(() => integrator.DeleteAsset(asset));
            Assert.Equal("entity is deleted", e.Message);
        }
    }
}
