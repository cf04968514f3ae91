using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RenneVo.AssetProviderBasic;
using RenneVo.AssetProviderBasic.ProtocolProvider;
using RenneVo.Core;
using RenneVo.Extensibility;
using Xunit;

namespace AssetProviderBasic.Tests
{
    /// <summary>
    /// Lays the plug-in out as AssetManager finds it (StartupPath\OEM) with the install data beside
    /// the program, and starts AssetManager once. No licence file is present, so the start stops at
    /// the provider's licence check; the later tests use the provider behind that check.
    /// </summary>
    public class ProviderFixture : IDisposable
    {
        public Exception InitError;
        private readonly string _installData = Application.StartupPath + @"\RenneVo.InstallData.xml";
        private readonly string _oem = Path.Combine(Application.StartupPath, "OEM");

        public ProviderFixture()
        {
            // The code's own path string (a backslash path; with MONO_IOMAP it names the same file).
            File.WriteAllText(_installData,
                "<?xml version=\"1.0\"?><InstallData><Configuration>Private:UseIfFound</Configuration></InstallData>");
            Directory.CreateDirectory(_oem);
            File.Copy(typeof(RenneVo.AssetProviderBasic.AssetProviderBasic).Assembly.Location, Path.Combine(_oem, "RenneVo.AssetProviderBasic.dll"), true);
            File.Delete(Path.Combine(Application.UserAppDataPath, "RenneVo.License.rxlic"));
            try { AssetManager.Init(false); } catch (Exception e) { InitError = e; }
            CommanderOptions.Init();
        }

        /// <summary>The program folder here is the test host's, so the layout is taken away again.</summary>
        public void Dispose()
        {
            File.Delete(_installData);
            File.Delete(Path.Combine(Application.StartupPath, "apb-installed.appspace"));
            Directory.Delete(_oem, true);
        }
    }

    public class AssetProviderBasicTests : IClassFixture<ProviderFixture>, IDisposable
    {
        private readonly ProviderFixture _fixture;
        private readonly RenneVo.AssetProviderBasic.AssetProviderBasic _provider = new RenneVo.AssetProviderBasic.AssetProviderBasic();
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "apb-" + Guid.NewGuid().ToString("N"));

        public AssetProviderBasicTests(ProviderFixture fixture)
        {
            _fixture = fixture;
            Directory.CreateDirectory(_dir);
            // The protocols the probe would keep for a licence without exclusions, in probe order.
            IProtocol[] protocols = { new InstallFolderProtocol(), new FileProtocol(), new AFProtocol() };
            Array.Sort(protocols, new ProtocolSorter());
            RenneVo.AssetProviderBasic.AssetProviderBasic.Protocols = protocols;
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        [Fact]
        public void AssetManagerLoadsTheProviderAndStopsAtTheLicenceCheck()
        {
            Assert.Equal("AssetProviderBasic", AssetManager.Current.Provider.GetType().Name);
            Assert.Equal("License Error 383834", _fixture.InitError.Message);
            Assert.True(File.Exists(CommanderOptions.DefaultConfigPath));
            Assert.Null(RxLicenseProber.ProbeForLicense());
        }

        [Fact]
        public void NewSaveOpenOfAppspaceActionAndXModelOnLocalFiles()
        {
            var providers = new IFileProvider[] { _provider.AppspaceProvider, _provider.ActionProvider, _provider.XModelProvider };
            var names = new[] { "A.appspace", "A.action", "A.xmodel" };
            for (int i = 0; i < providers.Length; i++)
            {
                IAsset asset = providers[i].New();
                Assert.Null(asset.XML);
                asset.XML = "<x>" + i + "</x>";
                asset.URL = "file://" + Path.Combine(_dir, names[i]);
                Assert.Equal(names[i], asset.Name);
                Assert.True(providers[i].Save(asset, "A"));
                IAsset opened = providers[i].Open(asset.URL);
                Assert.Equal("<x>" + i + "</x>", opened.XML);
                Assert.False(opened.ReadOnly);
            }
            Assert.Throws<Exception>(() => _provider.ActionProvider.Open("file://" + Path.Combine(_dir, "missing.action")));
            Assert.Throws<Exception>(() => _provider.ActionProvider.Open("ftp://x/missing.action"));
        }

        [Fact]
        public void OpenPromptIsOwnedByTheTopmostProgramForm()
        {
            // Two windows of the programs; the one shown last lies on top.
            using (Form below = new ScriptParameterEditorForm())
            using (Form top = new ScriptParameterEditorForm())
            using (Timer timer = new Timer { Interval = 50 })
            {
                below.Show();
                top.Show();
                Application.DoEvents();
                Form owner = null;
                timer.Tick += (s, e) =>
                {
                    Form prompt = Application.OpenForms.OfType<AssetPrompterForm>().FirstOrDefault();
                    if (prompt == null || !prompt.Visible) return;
                    owner = prompt.Owner;
                    prompt.DialogResult = DialogResult.Cancel;
                };
                timer.Start();

                Assert.Null(_provider.XModelProvider.Select("Open"));
                Assert.Same(top, owner);
            }
        }

        [Fact]
        public void AssetFolderSavesToTheDevelopmentFolder()
        {
            string name = "apb-test-" + Guid.NewGuid().ToString("N") + ".action";
            AFProtocol.CreateDevAssetFolder();
            IAsset asset = new RenneVo.AssetProviderBasic.Asset { URL = "assetfolder://" + name, XML = "<Action/>" };
            try
            {
                Assert.True(_provider.ActionProvider.Save(asset, "ignored"));
                Assert.Equal("<Action/>", File.ReadAllText(Path.Combine(AFProtocol.GetDevAssetFolderPath(), name)));
                Assert.Equal("Dev", _provider.GetAdditionalInfo(asset.URL));
                Assert.True(_provider.IsDevOnly(asset.URL));
            }
            finally
            {
                File.Delete(Path.Combine(AFProtocol.GetDevAssetFolderPath(), name));
            }
        }

        [Fact]
        public void RegisterUnregisterGetRegistered()
        {
            string url = "file://" + Path.Combine(_dir, "R.appspace");
            _provider.AppspaceProvider.Register(url);
            Assert.Contains(url, _provider.AppspaceProvider.GetRegistered());
            Assert.DoesNotContain(url, _provider.ActionProvider.GetRegistered());
            _provider.AppspaceProvider.Unregister(url);
            Assert.DoesNotContain(url, _provider.AppspaceProvider.GetRegistered());
        }

        [Fact]
        public void InstallFolderIsReadOnlyAndStaysInsideTheProgramFolder()
        {
            IProtocol p = new InstallFolderProtocol();
            Assert.Equal("Invalid Asset path - installfolder://../outside.xml", Assert.Throws<Exception>(() => p.GetFile("installfolder://../outside.xml")).Message);
            Assert.Throws<Exception>(() => p.CreateFile(new RenneVo.AssetProviderBasic.Asset { URL = "installfolder://x.action" }));
            // The protocol lower-cases the URL, so the file is named in lower case.
            File.WriteAllText(Path.Combine(Application.StartupPath, "apb-installed.appspace"), "<Appspace/>");
            IAsset installed = _provider.AppspaceProvider.Open("installfolder://apb-installed.appspace");
            Assert.Equal("<Appspace/>", installed.XML);
            Assert.True(installed.ReadOnly);
        }

        [Fact]
        public void SkinStringsImagesAndButtonStates()
        {
            Assert.Equal("AlvaDor Commander", _provider.GetSkinningText("CommanderFullName"));
            Assert.Throws<Exception>(() => _provider.GetSkinningText("NoSuchKey"));
            Assert.True(File.Exists(_provider.GetSkinningText("CompactModeURL")));
            Assert.NotNull(_provider.GetSkinningIcon("CommanderIcon"));
            foreach (string key in new[] { "CommanderHelpAbout", "MagicButtonBanner", "MagicButtonBannerSpacer", "MagicButtonRight", "MagicButtonRightBlank", "MagicButtonTitlebar", "MagicButtonTitlebarBlank", "MagicButtonTop", "MagicButtonTopBlank", "OnlineBanner", "OnlineBannerSpacer", "AppspaceBanner", "AppspaceBannerSpacer", "ActionBanner", "ActionBannerSpacer" })
            {
                Assert.NotNull(_provider.GetSkinningBitmap(key));
            }
            Bitmap top = _provider.GetSkinningBitmap("MagicButtonTop");
            _provider.RenderButtonStates(top, out Bitmap normal, out Bitmap pressed, out Bitmap hovered, out Bitmap excited);
            Assert.Equal(top.Size, normal.Size);
            Assert.NotNull(pressed);
            Assert.NotNull(hovered);
            Assert.NotNull(excited);
        }
    }
}
