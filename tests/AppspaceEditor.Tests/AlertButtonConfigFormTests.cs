using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using RenneVo.AppspaceEditor;
using RenneVo.ButtonLib;
using RenneVo.Core;
using Xunit;

public class AlertButtonConfigFormTests
{
    static readonly Rectangle Target = new Rectangle(300, 200, 400, 300);

    /// <summary>
    /// The previews' target, run as this assembly's program: a window of another process (a RegWin's scan passes over
    /// its own process's windows), borderless so that its bounds are its X window's, open until killed.
    /// </summary>
    public static void Main() => Application.Run(new Form { Text = "Preview target", FormBorderStyle = FormBorderStyle.None,
        StartPosition = FormStartPosition.Manual, Bounds = Target });

    [Fact]
    public void EachTestLinkPreviewsItsAnchorBesideTheTarget()
    {
        var appspace = new Appspace { ID = "Tests" };
        var regWin = new RegWin { ID = "Main", TitleBarText = "Preview target", ShowButton = true };
        appspace.RegWins.Add(regWin);
        using (var target = Process.Start(new ProcessStartInfo("mono", "\"" + typeof(AlertButtonConfigFormTests).Assembly.Location + "\"") { UseShellExecute = false }))
        using (var form = new AlertButtonConfigForm { RegWin = regWin })
        {
            try
            {
                for (var waited = 0; regWin.Scan() == RegWinScanResult.NotFound && waited < 15000; waited += 100) Thread.Sleep(100);
                form.Show();
                form.RestoreDefaults();
                // Each Test link clicked as the user does: its preview takes the anchor's offsets from the window's top right corner.
                foreach (var test in new[] { ("linkLabelTestTitlebar", ButtonAnchorLocations.TopRightInside),
                    ("linkLabelTestTop", ButtonAnchorLocations.TopRightOuter), ("linkLabelTestRight", ButtonAnchorLocations.RightTop) })
                {
                    var link = (LinkLabel)form.Controls.Find(test.Item1, true).Single();
                    typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
                    Form preview = Application.OpenForms.Cast<Form>().Single(f => f.GetType().Name == "PreviewWindow");
                    Assert.True(preview.Visible);
                    Assert.Equal(new Point(Target.Right + MagicButtonLocation.GetDefaultOffsetX(test.Item2),
                        Target.Top + MagicButtonLocation.GetDefaultOffsetY(test.Item2)), preview.Location);
                }
                form.Close();
            }
            finally
            {
                target.Kill();
            }
        }
    }
}
