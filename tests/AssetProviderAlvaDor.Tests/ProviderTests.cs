using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using RenneVo.AssetProviderAlvaDor;
using RenneVo.AssetProviderAlvaDor.ProtocolProvider;
using RenneVo.Core;
using RenneVo.Extensibility;
using Xunit;

namespace AssetProviderAlvaDor.Tests
{
    public class ProviderTests
    {
        static IAssetProvider Provider => AssetManager.Current.Provider;

        static string NewName(string extension) => "t" + Guid.NewGuid().ToString("N").Substring(0, 8) + extension;

        /// <summary>
        /// Answers the asset prompter the next time it shows: the handler fills the active protocol control, then OK
        /// is clicked.
        /// </summary>
        static void OnPrompter(Action<Control> fill)
        {
            EventHandler idle = null;
            idle = (s, e) =>
            {
                var form = Application.OpenForms.OfType<AssetPrompterForm>().FirstOrDefault();
                if (form == null) return;
                Application.Idle -= idle;
                fill(form.Controls.OfType<TabControl>().Single().SelectedTab.Controls[0]);
                FindButton(form, "OK").PerformClick();
            };
            Application.Idle += idle;
        }

        static Button FindButton(Control parent, string text) =>
            parent.Controls.OfType<Button>().FirstOrDefault(b => b.Text == text)
            ?? parent.Controls.Cast<Control>().Select(c => FindButton(c, text)).FirstOrDefault(b => b != null);

        [Fact] public void Load() => Installation.Run(typeof(ProviderTests), nameof(Load_AssetManagerTakesTheAlvaDorProviderFromTheInstallFolder));
        [Fact] public void Files() => Installation.Run(typeof(ProviderTests), nameof(Files_NewSaveOpenAndSelectGoThroughTheDevAndRuntimeFolders));
        [Fact] public void Register() => Installation.Run(typeof(ProviderTests), nameof(Register_KeepsUrlsPerAssetTypeInTheUserConfig));
        [Fact] public void XModelElements() => Installation.Run(typeof(ProviderTests), nameof(XModelElements_ANewModelStartsWithOneElementAndAddOffersTheNextFreeId));
        [Fact] public void Settings() => Installation.Run(typeof(ProviderTests), nameof(Settings_AttendedInstallWithItsDomain), "http://127.0.0.1:5565");

        internal static void Load_AssetManagerTakesTheAlvaDorProviderFromTheInstallFolder()
        {
            Assert.IsType<RenneVo.AssetProviderAlvaDor.AssetProviderAlvaDor>(Provider);
            Assert.True(AssetManager.Current.IsDefault);
            Assert.Equal("klassetfolder", Provider.GetDefaultProtocolString());
            Assert.Equal("installfolder://Samples/Sample.action", Assert.Single(AssetManager.Current.SampleActions).URL);
            Assert.True(Directory.Exists(Installation.RuntimeFolder));
            // The skinning the manager builds its magic buttons from comes from the provider's resources.
            Assert.Equal(20, AssetManager.Current.MagicButtonTopSet.Normal.Width);
            Assert.Equal("AlvaDor Commander", Provider.GetSkinningText("CommanderFullName"));
        }

        internal static void Files_NewSaveOpenAndSelectGoThroughTheDevAndRuntimeFolders()
        {
            Provider.Ready(null);   // an editor's start: the dev folder is made
            var name = NewName(".action");
            var url = "klassetfolder://" + name;
            var installed = NewName(".action");
            File.WriteAllText(Path.Combine(Installation.RuntimeFolder, installed), "<Action>installed</Action>");
            try
            {
                var asset = Provider.ActionProvider.New();
                asset.XML = "<Action>v1</Action>";
                asset.URL = url;
                Assert.True(Provider.ActionProvider.Save(asset, "A1"));
                Assert.Equal("<Action>v1</Action>", File.ReadAllText(Path.Combine(Installation.DevFolder, name)));
                Assert.Equal("<Action>v1</Action>", Provider.ActionProvider.Open(url).XML);
                Assert.Equal("Dev", Provider.GetAdditionalInfo(url));
                Assert.True(Provider.IsDevOnly(url));

                // An installed asset opens read-only; saving it makes a dev copy that shadows it.
                var runtime = Provider.ActionProvider.Open("klassetfolder://" + installed);
                Assert.Equal("<Action>installed</Action>", runtime.XML);
                Assert.True(runtime.ReadOnly);
                Assert.Equal("Installed", Provider.GetAdditionalInfo(runtime.URL));

                // Save without a URL asks for a name: it is typed without extension.
                var savedName = NewName("");
                var unsaved = Provider.ActionProvider.New();
                unsaved.XML = "<Action>v2</Action>";
                OnPrompter(c => c.Controls.Find("editBoxName", true)[0].Text = savedName);
                Assert.True(Provider.ActionProvider.Save(unsaved, "A2"));
                Assert.Equal("klassetfolder://" + savedName + ".action", unsaved.URL);
                Assert.Equal("<Action>v2</Action>", File.ReadAllText(Path.Combine(Installation.DevFolder, savedName + ".action")));
                File.Delete(Path.Combine(Installation.DevFolder, savedName + ".action"));

                // Select lists dev and installed assets; the picked row gives its URL.
                OnPrompter(c =>
                {
                    var grid = (GridEX)c.Controls.Find("gridAssetFiles", true)[0];
                    grid.Row = grid.GetRows().Single(r => ((AssetRef)r.DataRow).Caption == installed).RowIndex;
                });
                Assert.Equal("klassetfolder://" + installed, Provider.ActionProvider.Select("Open"));

                Assert.Contains("Appspace1", Provider.BlockProvider.New().XML);
            }
            finally
            {
                File.Delete(Path.Combine(Installation.DevFolder, name));
                File.Delete(Path.Combine(Installation.RuntimeFolder, installed));
            }
        }

        internal static void Register_KeepsUrlsPerAssetTypeInTheUserConfig()
        {
            var url = "klassetfolder://" + NewName(".appspace");
            Provider.AppspaceProvider.Register(url);
            Provider.AppspaceProvider.Register("installfolder://Samples/S.appspace");
            try
            {
                Assert.Contains(url, Provider.AppspaceProvider.GetRegistered());
                Assert.Contains("installfolder://Samples/S.appspace", Provider.AppspaceProvider.GetRegistered());
                Assert.DoesNotContain(url, Provider.ActionProvider.GetRegistered());
                Assert.Contains(url, File.ReadAllText(CommanderOptions.DefaultConfigPath));
            }
            finally
            {
                Provider.AppspaceProvider.Unregister(url);
                Provider.AppspaceProvider.Unregister("installfolder://Samples/S.appspace");
            }
            Assert.DoesNotContain(url, Provider.AppspaceProvider.GetRegistered());
        }

        internal static void XModelElements_ANewModelStartsWithOneElementAndAddOffersTheNextFreeId()
        {
            XModelElement first = Assert.Single(AssetManager.Current.GetXModelDefaultElements());
            Assert.Equal("Element1", first.ID);
            Assert.Equal(AccessPrivilege.ExtractPaste, first.Capability);

            XModelElement added = Assert.Single(AssetManager.Current.GetXModelAddElements(new[] { "Element1", "Name" }));
            Assert.Equal("Element2", added.ID);
            Assert.False(added.HasInitialConstant);
        }

        internal static void Settings_AttendedInstallWithItsDomain()
        {
            Assert.True(Provider.IsAlvaDorAttended());
            Assert.False(Provider.IsAlvaDorUnattended());
            Assert.False(Provider.IsLegacy());
            Assert.Equal("http://127.0.0.1:5565", Provider.AlvaDorDomain());
            Assert.Equal("Logout", Provider.GetToolsMenuExtensionCaption());
        }
    }
}
