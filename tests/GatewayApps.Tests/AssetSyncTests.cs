using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using BotGateway.Services;
using BotGateway.Services.Logger;
using BotGateway.WPF;
using BotService.Client.Contracts.AttendedAutomation;
using Xunit;

namespace GatewayApps.Tests
{
    [Collection("gateway")]
    public class AssetSyncTests
    {
        private readonly GatewayFixture _f;

        public AssetSyncTests(GatewayFixture f)
        {
            _f = f;
        }

        /// <summary>
        /// Configures one asset of the automation on the host; the hash is the one the host
        /// announces, the bytes the ones it serves.
        /// </summary>
        private void SetAsset(Guid assetId, string fileName, string announced, string served)
        {
            lock (_f.Host.BotService)
            {
                _f.Automation.ConfiguredAssets.RemoveAll(a => a.AssetId == assetId);
                using (var md5 = MD5.Create())
                {
                    _f.Automation.ConfiguredAssets.Add(new AssetMetadataDTO { AssetId = assetId, FileName = fileName, AssetHash = Convert.ToBase64String(md5.ComputeHash(Encoding.UTF8.GetBytes(announced))) });
                }
                _f.Host.BotService.Assets[assetId] = Encoding.UTF8.GetBytes(served);
            }
        }

        [Fact]
        public async Task ChangedAssetsAreFoundByHashAndDownloaded()
        {
            // The asset folder is under LocalApplicationData; point it at a fresh folder first.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), "assets-" + Guid.NewGuid().ToString("N")));
            var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"AlvaDor\Commander\Assets");
            AssetManager.Init(ConnectionService.BotGatewayHostClientServices, ConnectionService.BotId, LogFactory.Current);
            AssetManager.ResetLocalCache();
            var assetId = Guid.NewGuid();

            SetAsset(assetId, "Main.Action", "v1", "v1");
            var changed = await AssetManager.IsAssetsChanged();
            Assert.True(changed.Success && changed.IsAssetsChanged);
            Assert.True((await AssetManager.UpdateAssets(changed)).Success);
            Assert.Equal("v1", File.ReadAllText(Path.Combine(folder, "main.action")));
            Assert.False((await AssetManager.IsAssetsChanged()).IsAssetsChanged);

            SetAsset(assetId, "main.action", "v2", "v2");
            changed = await AssetManager.IsAssetsChanged();
            Assert.Equal(assetId, Assert.Single(changed.AssetsToUpdate).AssetId);
            Assert.True((await AssetManager.UpdateAssets(changed)).Success);
            Assert.Equal("v2", File.ReadAllText(Path.Combine(folder, "main.action")));

            // A download that does not match the announced hash leaves the file as it was.
            SetAsset(assetId, "main.action", "v3", "corrupt");
            var update = await AssetManager.UpdateAssets(await AssetManager.IsAssetsChanged());
            Assert.False(update.Success);
            Assert.Equal("Downloaded file hash did not match configured file from server", update.ResponseMessage);
            Assert.Equal("v2", File.ReadAllText(Path.Combine(folder, "main.action")));

            // Only Commander asset types are taken.
            SetAsset(Guid.NewGuid(), "setup.exe", "x", "x");
            var refused = await AssetManager.IsAssetsChanged();
            Assert.False(refused.Success);
            Assert.StartsWith("Failed: Assets must be", refused.ResponseMessage);
            lock (_f.Host.BotService) _f.Automation.ConfiguredAssets.Clear();
        }
    }
}
