using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RenneVo.Commander;
using Xunit;

namespace AssetProviderAlvaDor.Tests
{
    /// <summary>
    /// The Commander started as its program starts, in the attended installation, with the user's appspace, whose RegWin
    /// matches a window this test shows, and an action that alerts on that RegWin: its magic button sits beside the
    /// window, where the RegWin's button location puts it.
    /// </summary>
    public class MagicButtonPlacementTests
    {
        static readonly Rectangle Target = new Rectangle(300, 200, 400, 300);

        [Fact]
        public void ButtonBesideItsWindow()
        {
            var data = Path.Combine(Path.GetTempPath(), "alvador-api-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(data, "assets"));
            File.WriteAllText(Path.Combine(data, "assets", "crm.appspace"), "<Appspace><ID>Crm</ID><Namespace>http://example.test/appspaces</Namespace>" +
                "<RegWins><RegWin><ID>Main</ID><TitleBarText>Magic button target</TitleBarText><ShowButton>true</ShowButton><MagicButtonConfig><Locations>" +
                "<MagicButtonLocation><Anchor>RightTop</Anchor><OffsetX>0</OffsetX><OffsetY>5</OffsetY></MagicButtonLocation></Locations></MagicButtonConfig>" +
                "</RegWin></RegWins></Appspace>");
            File.WriteAllText(Path.Combine(data, "assets", "greet.action"), "<Action><Language>CSharp</Language><Text>using RenneVo.Scripting.Actions;\n" +
                "namespace Test { public class Greet : ActionRuntime, IStartByButtonOnRegWinFound {\n" +
                "  public string[] RequiredRegWins { get { return new[] { \"http://example.test/appspaces/Crm/Main\" }; } }\n" +
                "  public ActionResult StartByButtonOnRegWinFound(ActionContext context, RegWinInfo regWin) { return new ActionResultSuccess(\"Greeted\"); } } }</Text></Action>");
            File.WriteAllText(Path.Combine(data, "automations.json"), @"[{""AttendedAutomationId"":""11111111-1111-1111-1111-111111111111"",
                ""DisplayName"":""CRM"",""ConfiguredAssets"":[
                {""AssetId"":""aaaaaaaa-0000-0000-0000-000000000001"",""FileName"":""crm.appspace""},
                {""AssetId"":""aaaaaaaa-0000-0000-0000-000000000002"",""FileName"":""greet.action""}]}]");

            // The target window, in a process other than the Commander's (its scanner passes over its own windows); borderless,
            // so that its bounds are its X window's.
            using (var target = new Form { Text = "Magic button target", FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.Manual, Bounds = Target })
            {
                target.Show();
                Application.DoEvents();
                CommanderExitTests.RunCommander(data, typeof(MagicButtonPlacementTests), nameof(Button_SitsBesideItsWindow));
            }
        }

        internal static void Button_SitsBesideItsWindow()
        {
            int alerts = 0;
            Point? placed = null;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var button = MagicButtonManager.Current?.Buttons.FirstOrDefault();
                // Exit once the Commander has completed its start after the first scan: an Exit from within the first scan's
                // handling would stop the scanner while the scan waits on this thread.
                if (button == null || (bool)typeof(CommanderForm).GetField("_initRequiresCompletion",
                    BindingFlags.NonPublic | BindingFlags.Instance).GetValue(CommanderForm.Current)) return;
                timer.Stop();
                alerts = button.InitialAlertCount;
                placed = button.Location;
                CommanderForm.Current.FileExit();
            };
            timer.Start();
            typeof(CommanderForm).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
            // The action's one alert; the RegWin's location (RightTop, offsets 0 and 5) puts the button at the window's right
            // edge, 5 pixels below its top.
            Assert.Equal(1, alerts);
            Assert.Equal(new Point(Target.Right, Target.Top + 5), placed);
        }
    }
}
