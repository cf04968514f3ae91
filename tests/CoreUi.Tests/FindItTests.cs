using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using RenneVo.Core;
using RenneVo.Core.FindIts;
using Xunit;

namespace CoreUi.Tests
{
    public class FindItTests
    {
        static Bitmap Target(Color back, Color fore)
        {
            Bitmap b = new Bitmap(12, 10);
            using (Graphics g = Graphics.FromImage(b))
            {
                g.Clear(back);
                g.FillRectangle(new SolidBrush(fore), 3, 2, 5, 5);
            }
            return b;
        }

        static byte[] Png(Image image)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                image.Save(ms, ImageFormat.Png);
                return ms.ToArray();
            }
        }

        [Fact]
        public void EveryPlaceATargetShowsIsFoundAndAnAbsentTargetIsNot()
        {
            Bitmap present = Target(Color.Yellow, Color.Blue), absent = Target(Color.Black, Color.Red);
            Bitmap screen = new Bitmap(200, 100);
            using (Graphics g = Graphics.FromImage(screen))
            {
                g.Clear(Color.White);
                g.DrawImage(present, 150, 60);
                g.DrawImage(present, 20, 30);
            }

            FindLocationResult result = FindItCore.FindLocation(new FindLocationRequest
            {
                FixedImage = Png(screen),
                ConfidenceLevelThreshold = 90,
                MovingImages = new List<ImageDef> { new ImageDef { MovingImage = Png(absent), Scale = 1 }, new ImageDef { MovingImage = Png(present), Scale = 1 } }
            });

            Assert.Equal(2, result.Matches.Length);
            Assert.All(result.Matches, m => Assert.Equal(1, m.OriginalListIndex));
            Assert.Equal(new Rectangle(20, 30, 12, 10), result.Matches[0].FoundRectangle);
            Assert.Equal(new Rectangle(150, 60, 12, 10), result.Matches[1].FoundRectangle);
            Assert.Equal(100, result.Matches[0].MatchStrength);
        }

        [Fact]
        public void AFindItInWindowSnapshotModeFindsItsTargetOnAShownWindow()
        {
            FindItPackage package = new FindItPackage { UseAdvancedSnapshotMode = true };
            package.Targets.Add(new FindItTarget { Image = Target(Color.Yellow, Color.Blue) });
            FindItRuntime runtime = new FindItRuntime(package, null);
            using (Form form = new Form { BackColor = Color.White, FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(30, 700, 200, 100) })
            {
                form.Controls.Add(new PictureBox { Image = package.Targets[0].Image, Bounds = new Rectangle(50, 40, 12, 10) });
                form.Show();
                Rectangle area = form.RectangleToScreen(form.ClientRectangle);
                // Found again until the window shows it: the test assemblies share the X server, whose other windows
                // may lie over it for a while.
                for (DateTime end = DateTime.Now.AddSeconds(10); runtime.Selected == null && DateTime.Now < end; Thread.Sleep(300))
                {
                    Application.DoEvents();
                    runtime.Find(area, form.Handle);
                }
                Assert.Equal(new Rectangle(area.X + 50, area.Y + 40, 12, 10), runtime.Selected.OuterMatchScreenLocation);

                // Found again at once, from the one-second cache: the matches stay.
                runtime.Find(area, form.Handle);
                Assert.Single(runtime.Matches);
                Assert.Same(runtime.Matches[0], runtime.Selected);
            }
        }

        [Fact]
        public void SelectorsPickAmongMatchesAndTheClickPointFollowsTheTarget()
        {
            FindItTarget target = new FindItTarget { InnerRectangle = new Rectangle(5, 6, 10, 8) };
            FindItResultMatch low = new FindItResultMatch { OuterMatchScreenLocation = new Rectangle(100, 200, 40, 30), MatchingTarget = target };
            FindItResultMatch high = new FindItResultMatch { OuterMatchScreenLocation = new Rectangle(300, 50, 40, 30), MatchingTarget = target };
            FindItResultMatch[] matches = { low, high };

            Assert.Same(low, new FindItResultSelectorHighConfidence().Select(matches));
            Assert.Same(high, new FindItResultSelectorTopMost().Select(matches));
            Assert.Same(low, new FindItResultSelectorBottomMost().Select(matches));
            Assert.Same(high, new FindItResultSelectorRightMost().Select(matches));
            Assert.Null(new FindItResultSelectorLeftMost().Select(new FindItResultMatch[0]));

            Assert.Equal(new Point(110, 210), low.InnerMatchPoint);
            target.InnerPoint = new Point(2, 3);
            Assert.Equal(new Point(102, 203), low.InnerMatchPoint);
        }

        [Fact]
        public void APackageIsSavedAndLoadedWithItsAppspace()
        {
            Appspace appspace = new Appspace { ID = "Crm" };
            RegWin regWin = new RegWin { ID = "Main" };
            appspace.RegWins.Add(regWin);
            FindIt findIt = new FindIt { ID = "OkButton", Path = "(Root)" };
            findIt.Package.Confidence = 75;
            findIt.Package.Selector = new FindItResultSelectorTopMost();
            findIt.Package.Targets.Add(new FindItTarget { Image = Target(Color.Yellow, Color.Blue), InnerPoint = new Point(2, 3) });
            regWin.FindIts.Add(findIt);

            Appspace loaded = Serializers.AppspaceSerializer.DeserializeFromString(Serializers.AppspaceSerializer.SerializeToString(appspace));

            FindItPackage package = ((FindIt)loaded.RegWins[0].FindIts[0]).Package;
            Assert.Equal(75, package.Confidence);
            Assert.IsType<FindItResultSelectorTopMost>(package.Selector);
            Assert.Equal(findIt.Package.Key, package.Key);
            Assert.Equal(new Size(12, 10), package.Targets[0].Image.Size);
            Assert.Equal(new Point(2, 3), package.Targets[0].InnerPoint);
        }
    }
}
