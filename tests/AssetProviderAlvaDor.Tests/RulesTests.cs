using System;
using System.IO;
using RenneVo.AssetProviderAlvaDor;
using RenneVo.AssetProviderAlvaDor.ProtocolProvider;
using InstallData = RenneVo.AssetProviderBasic.InstallData;
using Xunit;

namespace AssetProviderAlvaDor.Tests
{
    public class RulesTests
    {
        [Fact]
        public void InstallData_TypeAndPackageModeGiveTheModes()
        {
            var file = Path.GetTempFileName();
            try
            {
                File.WriteAllText(file, "<InstallData><InstallType>UnattendedBot</InstallType><LegacyPackageMode>True</LegacyPackageMode></InstallData>");
                var data = InstallData.LoadFromFile(file);
                Assert.True(data.IsUnattendedBot && data.IsLegacy && data.IsAlvaDorUnattendedAndLegacy);
                Assert.False(data.IsAttendedBot);
                Assert.Equal("", data.AlvaDorDomain);

                File.WriteAllText(file, "<InstallData><Configuration>Somewhere</Configuration></InstallData>");
                Assert.Contains("Invalid CONFIGURATION", Assert.Throws<Exception>(() => InstallData.LoadFromFile(file)).Message);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void SaveAsName_TakesTheTypesExtensionAndRefusesOthers()
        {
            using (var control = new KLSaveAsControl())
            {
                control.Init(new KLProtocol(), AssetType.Action, null);
                var name = control.Controls.Find("editBoxName", true)[0];

                name.Text = "Flow";
                Assert.Equal("klassetfolder://Flow.action", control.GetURL());
                name.Text = "Flow.ACTION";
                Assert.Equal("klassetfolder://Flow.ACTION", control.GetURL());
                foreach (var refused in new[] { "", "v1.2", "Flow.appspace", "a/b" })
                {
                    name.Text = refused;
                    Assert.False(control.IsOKEnabled, refused);
                }
            }
        }
    }
}
