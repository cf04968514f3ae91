using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RenneVo.DMS.ServiceClient.Forms;
using RenneVo.DMS.ServiceClient.OCRClient;
using RenneVo.SCARCommon;
using Xunit;

namespace DMS.Tests
{
    [Collection("Host programs")]
    public class EditorFormTests
    {
        private class PositionHandler : ISCARPositionHandler
        {
            public Rectangle GetCurrentLocation()
            {
                return new Rectangle(0, 0, 120, 40);
            }
        }

        private static T Field<T>(Form form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }

        [Fact]
        public void EditorOpensWithTheSettingsAndReturnsTheEdits()
        {
            var info = new OCRInfo { Confidencelevel = 40, Verify = "0" };
            var timer = new Timer { Interval = 200 };
            string shownLevel = null;
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.OfType<SCAREditorForm>().FirstOrDefault();
                if (form == null)
                    return;
                timer.Stop();
                var level = Field<NumericUpDown>(form, "numericConfidenceLevel");
                shownLevel = level.Value.ToString();
                level.Value = 75;
                Field<TextBox>(form, "txtRecheckCharacters").Text = "O0";
                Field<Button>(form, "btnOK").PerformClick();
            };
            timer.Start();
            try
            {
                OCRInfo edited = SCAREditorForm.PromptForEdit(info, new PositionHandler());

                Assert.Equal("40", shownLevel);
                Assert.NotNull(edited);
                Assert.Equal(75f, edited.Confidencelevel);
                Assert.Equal("O0", edited.Verify);
                Assert.Equal(40f, info.Confidencelevel);
            }
            finally
            {
                timer.Dispose();
                OCRClient.UnInit();
                ServiceHostTests.KillHostsStartedFromTests();
            }
        }
    }
}
