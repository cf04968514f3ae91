using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Janus.Windows.GridEX.EditControls;
using Janus.Windows.UI.CommandBars;
using RenneVo.ScreenSimulator;
using Xunit;
using SimScreen = RenneVo.ScreenSimulator.Screen;

namespace ScreenSimulator.Tests
{
	public class ScreenSimulatorTests : IDisposable
	{
		private readonly string _dir = Path.Combine(Path.GetTempPath(), "screensim-" + Guid.NewGuid().ToString("N"));
		private ControllerForm _controller;

		public ScreenSimulatorTests() { Directory.CreateDirectory(_dir); }

		public void Dispose()
		{
			foreach (Form f in ControllerForm.CurrentDesignerForms ?? new Form[0]) f.Dispose();
			_controller?.Dispose();
			Directory.Delete(_dir, true);
		}

		private ControllerForm Open()
		{
			_controller = new ControllerForm();
			_controller.Show();
			Application.DoEvents();
			return _controller;
		}

		private static Form Designer => ControllerForm.CurrentDesignerForms[0];

		private static IEnumerable<ScreenItemControl> ItemControls => Designer.Controls.OfType<ScreenItemControl>();

		private static ScreenItemControl ItemControl(string name) => ItemControls.Single(c => c.ScreenItem.Name == name);

		private static void Click(Control control, string commandKey)
		{
			foreach (ToolStrip strip in All(control).OfType<ToolStrip>())
				foreach (ToolStripItem item in strip.Items)
					if ((item.Tag as UICommand)?.Key == commandKey) { item.PerformClick(); Application.DoEvents(); return; }
			throw new InvalidOperationException(commandKey);
		}

		private static IEnumerable<Control> All(Control c) => new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(All));

		private static void Raise(Control control, string method, EventArgs e) =>
			control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });

		private string WriteScreens()
		{
			Bitmap login = new Bitmap(300, 200);
			using (Graphics g = Graphics.FromImage(login)) g.Clear(Color.LightSteelBlue);
			var a = new SimScreen { TitlebarText = "Login", ScreenImage = new ScreenImage { Image = login } };
			a.Fields.Add(new ScreenItemField { Name = "User", Location = new Point(80, 40), Size = new Size(150, 20) });
			a.Navs.Add(new ScreenItemNav { Name = "Next", Location = new Point(200, 150), Size = new Size(80, 30), TargetFile = "B.ScreenSim" });
			a.SerializeToFile(Path.Combine(_dir, "A.ScreenSim"));
			var b = new SimScreen { TitlebarText = "Welcome" };
			b.Fields.Add(new ScreenItemField { Name = "User", Location = new Point(20, 20), Size = new Size(150, 20) });
			b.SerializeToFile(Path.Combine(_dir, "B.ScreenSim"));
			return Path.Combine(_dir, "A.ScreenSim");
		}

		[Fact]
		public void DesignedScreenIsSavedWithItsFieldsInTabOrderAndNavs()
		{
			var controller = Open();
			Click(controller, "CommandAddField");
			Click(controller, "CommandAddField");
			Click(controller, "CommandAddNav");
			ScreenItemControl second = ItemControl("Field2");
			second.ScreenItem.Location = new Point(5, 5);
			((ScreenItemField)ItemControl("Field1").ScreenItem).Value = "typed";
			((ScreenItemField)ItemControl("Field1").ScreenItem).TextboxColorBack = Color.FromArgb(200, 10, 20);
			Assert.Equal(new Point(5, 5), second.Location);
			Assert.EndsWith("*)", controller.Text);

			controller.FileName = Path.Combine(_dir, "Designed.ScreenSim");
			Click(controller, "CommandSave");

			Assert.Equal("Screen Simulator(Designed)", controller.Text);
			SimScreen saved = SimScreen.DeserializeFromFile(controller.FileName);
			Assert.Equal(new[] { "Field2", "Field1" }, saved.Fields.Select(f => f.Name));
			Assert.Equal("typed", saved.Fields[1].Value);
			Assert.Equal(Color.FromArgb(200, 10, 20).ToArgb(), saved.Fields[1].TextboxColorBack.ToArgb());
			Assert.Equal("Nav1", saved.Navs.Single().Name);
			Assert.Same(saved, saved.Navs[0].BoundToScreen);
		}

		[Fact]
		public void CapturedZoneBecomesTheScreenImage()
		{
			Open();
			using (var target = new Form { FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(100, 100, 120, 80), BackColor = Color.Red, TopMost = true })
			{
				target.Show();
				Application.DoEvents();
				var timer = new Timer { Interval = 300 };
				timer.Tick += (s, e) =>
				{
					Form zone = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "ZoneSelectionForm");
					if (zone == null) return;
					timer.Stop();
					Point p = zone.PointToClient(new Point(110, 110));
					Raise(zone, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
					Raise(zone, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, p.X + 40, p.Y + 30, 0));
					Raise(zone, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, p.X + 40, p.Y + 30, 0));
				};
				timer.Start();

				ScreenImage image = ScreenImage.Select();

				Assert.True(Designer.Visible);
				Assert.Equal(new Size(40, 30), image.Image.Size);
				Assert.Equal(Color.Red.ToArgb(), ((Bitmap)image.Image).GetPixel(20, 15).ToArgb());
				Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f.GetType().Name == "ZoneSelectionForm");
			}
		}

		[Fact]
		public void RunningSimulationKeepsTypedValuesAcrossNavsAndClosingReturnsToDesign()
		{
			var controller = Open();
			string a = WriteScreens();
			controller.LoadSameScreen(a);
			Application.DoEvents();
			Assert.Equal("Login", Designer.Text);
			Assert.False(controller.Visible);
			EditBox user = ItemControl("User").GetTextbox();
			Assert.True(user.Enabled);
			user.Text = "alice";

			Raise(ItemControl("Next"), "OnClick", EventArgs.Empty);

			Assert.Equal("Welcome", Designer.Text);
			Assert.Equal("alice", ItemControl("User").GetTextbox().Text);
			Designer.Close();
			Application.DoEvents();
			Assert.True(Designer.Visible);
			Assert.True(controller.Visible);
			Assert.False(ItemControl("User").GetTextbox().Enabled);
		}

		[Fact]
		public void RunningItemsShowNameRoleAndValueToAccessibilityClients()
		{
			var controller = Open();
			controller.LoadSameScreen(WriteScreens());
			Application.DoEvents();
			AccessibleObject user = ItemControl("User").AccessibilityObject;
			AccessibleObject next = ItemControl("Next").AccessibilityObject;

			user.Value = "bob";

			Assert.Equal("User", user.Name);
			Assert.Equal(AccessibleRole.Text, user.Role);
			Assert.Equal("bob", ItemControl("User").GetTextbox().Text);
			Assert.Equal(AccessibleRole.PushButton, next.Role);
			next.DoDefaultAction();
			Assert.Equal("Welcome", Designer.Text);
			Assert.Equal("bob", ItemControl("User").AccessibilityObject.Value);
		}

		[Fact]
		public void ScreenWithAnEmptyImageOpensAgainAfterSaving()
		{
			string path = Path.Combine(_dir, "Empty.ScreenSim");
			new SimScreen { TitlebarText = "Empty", ScreenImage = new ScreenImage() }.SerializeToFile(path);

			SimScreen opened = SimScreen.DeserializeFromFile(path);

			Assert.Equal("Empty", opened.TitlebarText);
			Assert.Null(opened.ScreenImage.Image);
		}

		[Fact]
		public void ColorsUnderAFieldComeMostFrequentFirst()
		{
			Bitmap bmp = new Bitmap(10, 2);
			using (Graphics g = Graphics.FromImage(bmp)) g.Clear(Color.White);
			for (int x = 0; x < 3; x++) bmp.SetPixel(x, 0, Color.Black);
			bmp.SetPixel(9, 1, Color.Blue);

			Color[] colors = FieldColorsTypeEditor.GetColorsFromBitmap(bmp);

			Assert.Equal(new[] { Color.White.ToArgb(), Color.Black.ToArgb(), Color.Blue.ToArgb() }, colors.Select(c => c.ToArgb()));
		}
	}
}
