using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RenneVo.Core;
using RenneVo.Extensibility;
using Xunit;

namespace AssetProviderBasic.Tests
{
    /// <summary>
    /// sf:// through the service URL setting that the programs' .config takes from 056's shipped RenneVo.Salesforce.config.
    /// Mono reads a program's settings from the .config of its entry assembly, which a test host lacks, so the program
    /// side runs in a child process of this assembly (Main), whose .config holds the programs' section.
    /// </summary>
    public class SalesforceProtocolTests
    {
        /// <summary>
        /// The child: an unattended legacy installation in this assembly's folder (the provider's probe then keeps every
        /// protocol without a licence), started as the editors start, then the job through the provider.
        /// </summary>
        public static int Main(string[] args)
        {
            string installData = Path.Combine(Application.StartupPath, "RenneVo.InstallData.xml");
            string oem = Path.Combine(Application.StartupPath, "OEM");
            string samples = Path.Combine(Application.StartupPath, "samples");
            try
            {
                File.WriteAllText(installData, "<InstallData><Configuration>Private:CreateNew</Configuration><InstallType>UnattendedBot</InstallType>" +
                    "<LegacyPackageMode>true</LegacyPackageMode></InstallData>");
                Directory.CreateDirectory(oem);
                Directory.CreateDirectory(samples);
                File.Copy(typeof(RenneVo.AssetProviderBasic.AssetProviderBasic).Assembly.Location, Path.Combine(oem, "RenneVo.AssetProviderBasic.dll"), true);
                AssetManager.Init();
                RxLicense.Init();
                CommanderOptions.Init();

                IAssetProvider provider = AssetManager.Current.Provider;
                Assert.Contains("sf://Invoice.action", ((IRegisterProvider)provider.ActionProvider).GetRegistered());
                Assert.Equal("<Action/>", provider.ActionProvider.Open("sf://Invoice.action").XML);
                IAsset asset = provider.AppspaceProvider.New();
                asset.URL = "sf://New.appspace";
                asset.XML = "<Appspace/>";
                Assert.True(provider.AppspaceProvider.Save(asset, "New"));
                IAsset block = provider.BlockProvider.New();
                block.URL = "sf://Flow.block";
                Assert.True(provider.BlockProvider.Save(block, "Flow"));
                // The provider runs from its copy in OEM; this assembly's copy of the protocol logs in by itself.
                new RenneVo.AssetProviderBasic.ProtocolProvider.SFProtocol().Init(null, null);
                Assert.Equal("sf://Flow.block", Assert.Single(RenneVo.AssetProviderBasic.ProtocolProvider.SFProtocol.GetAssets(RenneVo.AssetProviderBasic.AssetType.Block)).RxKey);
                Console.WriteLine("JOB DONE");
                return 0;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                return 1;
            }
            finally
            {
                File.Delete(installData);
                Directory.Delete(oem, true);
                Directory.Delete(samples, true);
            }
        }

        [Fact]
        public void SfListsDownloadsAndUploadsAtTheShippedServiceUrl()
        {
            Func<string[], Dictionary<string, string>> row = f => f.Select(x => x.Split(new[] { '=' }, 2)).ToDictionary(x => x[0], x => x[1]);
            var store = new Dictionary<string, List<Dictionary<string, string>>>
            {
                // The protocol logs in with the account written in SFProtocol.Init.
                ["User"] = new List<Dictionary<string, string>> { row(new[] { "Id=005A", "Username=developer@vendor.example", "Password=PASSWORD_PLACEHOLDER", "SecurityToken=SECURITY_TOKEN_PLACEHOLDER", "Name=Dev", "ProfileId=00eA" }) },
                ["Profile"] = new List<Dictionary<string, string>> { row(new[] { "Id=00eA", "Name=System Administrator" }) },
                ["RenneVo__Asset__c"] = new List<Dictionary<string, string>> { row(new[] { "Id=a01", "Name=Invoice", "RenneVo__RX_Key__c=sf://Invoice.action", "RenneVo__Type__c=Action", "RenneVo__XML__c=<Action/>", "RenneVo__isCopy__c=true", "LastModifiedById=005A" }) },
                ["RenneVo__Package__c"] = new List<Dictionary<string, string>> { row(new[] { "Id=p01", "Name=Pack", "RenneVo__Type__c=Embedded" }) },
                ["RenneVo__PackageAsset__c"] = new List<Dictionary<string, string>> { row(new[] { "Id=pa1", "RenneVo__Package__c=p01", "RenneVo__RenneVo_Assets__c=a01" }) },
            };
            // The stand-in listens where the shipped setting points; test assemblies take turns on that fixed port.
            var section = (ClientSettingsSection)ConfigurationManager.GetSection("applicationSettings/RenneVo.Salesforce.Properties.Settings");
            var url = new Uri(section.Settings.Get("RenneVo_Salesforce_SFDC_SforceService").Value.ValueXml.InnerText);
            using (new FixedPortLock())
            using (var server = new SalesforceServer.SforceServer(url.GetLeftPart(UriPartial.Authority) + "/", store))
            {
                server.Start();
                var start = new ProcessStartInfo("mono", "\"" + new Uri(typeof(SalesforceProtocolTests).Assembly.CodeBase).LocalPath + "\"")
                {
                    UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true
                };
                string home = Path.Combine(Path.GetTempPath(), "apb-sf-" + Guid.NewGuid().ToString("N"));
                start.EnvironmentVariables["HOME"] = home;
                start.EnvironmentVariables["MONO_IOMAP"] = "all";
                start.EnvironmentVariables.Remove("XDG_CONFIG_HOME");
                start.EnvironmentVariables.Remove("XDG_DATA_HOME");
                using (var child = Process.Start(start))
                {
                    string output = child.StandardOutput.ReadToEnd() + child.StandardError.ReadToEnd();
                    child.WaitForExit();
                    if (Directory.Exists(home)) Directory.Delete(home, true);
                    Assert.True(child.ExitCode == 0 && output.Contains("JOB DONE"), output);
                }
                Assert.Contains(store["RenneVo__Asset__c"], r => r["RenneVo__RX_Key__c"] == "sf://New.appspace" && r["RenneVo__Type__c"] == "Appspace" && r["RenneVo__XML__c"] == "<Appspace/>");
                Assert.Contains(store["RenneVo__Asset__c"], r => r["RenneVo__RX_Key__c"] == "sf://Flow.block" && r["RenneVo__Type__c"] == "Block");
            }
        }
    }
}
