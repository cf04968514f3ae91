using System;
using System.IO;
using System.Windows.Forms;
using RenneVo.PackageEditor;
using Xunit;

public class PackageEditorTests
{
    private static string TempDir()
    {
        return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "petest-" + Guid.NewGuid().ToString("N"))).FullName;
    }

    private static string NewFile(string dir, string name)
    {
        string path = Path.Combine(dir, name);
        File.WriteAllText(path, name);
        return path;
    }

    private static T Find<T>(Form form, string name) where T : Control
    {
        return (T)form.Controls.Find(name, true)[0];
    }

    [Fact]
    public void StartsAsPackageOnlyOnThePackagePage()
    {
        string config = NewFile(TempDir(), "config.xml");
        Program.ParseArguments(new[] { "PACKAGEONLY", config });

        Assert.False(Package.IsLicensedSeedCreator);
        Assert.Equal(config, Package.CurrentConfigLocation);
        using (var form = new WizardForm())
        {
            form.Show();
            Assert.IsType<WizardPageControlPackage>(form.CurrentPage);
            Assert.False(Find<CheckBox>(form, "chkSeedMode").Visible);
            Assert.False(Find<Button>(form, "btnNext").Enabled);
        }
    }

    [Fact]
    public void PagingThroughTheWizardFillsThePackageAndSkipsSplPagesOutsideSeedMode()
    {
        string dir = TempDir();
        Program.ParseArguments(new[] { "PACKAGEONLY", NewFile(dir, "config.xml") });
        using (var form = new WizardForm())
        {
            form.Show();
            Find<ComboBox>(form, "cboPackageName").Text = "Orders";
            Find<TextBox>(form, "txtSeedFile").Text = NewFile(dir, "seed.msi");
            Assert.True(Find<Button>(form, "btnNext").Enabled);
            form.Next();

            Find<RadioButton>(form, "radioCurrent").Checked = true;
            form.Next();
            Assert.IsType<WizardPageControlLicense>(form.CurrentPage);
            form.Next();
            ((WizardPageControlFiles)form.CurrentPage).AddFiles(new[] { NewFile(dir, "Orders.appspace") });
            form.Next();
            ((WizardPageControlFiles)form.CurrentPage).AddFiles(new[] { NewFile(dir, "helper.dll"), NewFile(dir, "helper.dll") });
            form.Next();
            Assert.IsType<WizardPageControlFileEULA>(form.CurrentPage);
            Find<TextBox>(form, "txtFile").Text = NewFile(dir, "eula.rtf");
            form.Next();

            Assert.IsType<WizardPageControlBuild>(form.CurrentPage);
            Assert.Equal("Finish", Find<Button>(form, "btnNext").Text);
            Package package = form.CurrentPage.CurrentPackage;
            Assert.Equal("Orders", package.PackageName);
            Assert.Equal(Path.Combine(dir, "seed.msi"), package.SeedTempFileName);
            Assert.Equal(Package.ConfigTypes.Current, package.ConfigType);
            Assert.Equal(new[] { Path.Combine(dir, "Orders.appspace") }, package.AssetFiles);
            Assert.Equal(new[] { Path.Combine(dir, "helper.dll") }, package.OEMFiles);
            Assert.Equal(Path.Combine(dir, "eula.rtf"), package.EULAFileName);
            Assert.False(string.IsNullOrEmpty(package.UpgradeCode));

            form.Back();
            form.Back();
            Assert.IsType<WizardPageControlFilesOEM>(form.CurrentPage);
        }
    }

    [Fact]
    public void BuildCopiesTheSeedAndReportsWhenTheInstallerDatabaseCannotBeOpened()
    {
        string dir = TempDir();
        string name = "petest-" + Guid.NewGuid().ToString("N");
        var package = new Package { PackageName = name, SeedTempFileName = NewFile(dir, "seed.msi"), UpgradeCode = "{0}" };
        using (var page = new WizardPageControlBuild())
        {
            page.Init(package);
            Assert.False(page.Build());

            Assert.Equal(1, package.PackageBuildCounter);
            Assert.Equal("Build Started...", page.Log[0]);
            // Here Mono has no msi.dll: the first DTF call (opening the database) is where the build stops.
            if (Type.GetType("Mono.Runtime") != null) Assert.Contains("msi.dll", page.Log[1]);
            Assert.Equal("Error: FAILED", page.Log[page.Log.Length - 1]);
        }
        Assert.False(File.Exists(Path.Combine(Package.PackagesFolder, name + ".rxpackage")));
    }

    [Fact]
    public void SaveStoresFolderPathsAsTokensAndOpenRestoresThem()
    {
        string name = "petest-" + Guid.NewGuid().ToString("N");
        string file = Path.Combine(Package.PackagesFolder, name + ".rxpackage");
        string eula = Path.Combine(Package.PackagesFolder, "eula.rtf");
        string asset = Path.Combine(Package.DevAssetsFolder, "Orders.appspace");
        var package = new Package { EULAFileName = eula, AssetFiles = new[] { asset, "/elsewhere/x.dll" }, IsAddMode = true };
        try
        {
            package.Save(file);

            string xml = File.ReadAllText(file);
            Assert.Contains("packagefolder://eula.rtf", xml);
            Assert.Contains("assetfolder://Orders.appspace", xml);
            Assert.Equal(eula, package.EULAFileName);
            Assert.False(package.IsAddMode);
            Package opened = Package.Open(file);
            Assert.Equal(eula, opened.EULAFileName);
            Assert.Equal(new[] { asset, "/elsewhere/x.dll" }, opened.AssetFiles);
        }
        finally
        {
            File.Delete(file);
        }
    }

    [Fact]
    public void OpeningASeedModePackageWithoutTheSeedCreatorModeTurnsSeedModeOff()
    {
        string name = "petest-" + Guid.NewGuid().ToString("N");
        string file = Path.Combine(Package.PackagesFolder, name + ".rxpackage");
        string seed = NewFile(TempDir(), "seed.msi");
        new Package { IsSeedMode = true, SeedType = Package.SeedTypes.Local, SeedValue = seed, ProductName = "P" }.Save(file);
        try
        {
            Program.ParseArguments(new[] { "PACKAGEONLY" });
            using (var page = new WizardPageControlPackage())
            {
                page.Init(new Package());
                page.OpenPackage(name);

                Assert.Equal(name, page.CurrentPackage.PackageName);
                Assert.Equal(seed, page.CurrentPackage.SeedTempFileName);
                Assert.False(page.CurrentPackage.IsSeedMode);
                Assert.True(page.NextButtonEnabled);
            }
        }
        finally
        {
            File.Delete(file);
        }
    }
}
