using System.Drawing;
using System.Windows.Forms;
using RenneVo.Core;

namespace RenneVo.AppspaceEditor
{
	/// <summary>
	/// Tools / Scrape Test: scrapes the text of a screen region (left, top, width, height) through the
	/// installed screen-scrape component and shows it.
	/// </summary>
	public static class TCXTestForm
	{
		public static void Test()
		{
			using (Form form = new Form { Text = "Scrape Test", StartPosition = FormStartPosition.CenterScreen, Size = new Size(480, 320) })
			{
				TextBox region = new TextBox { Dock = DockStyle.Top, Text = "0,0,400,100" };
				TextBox result = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both };
				Button scrape = new Button { Dock = DockStyle.Bottom, Text = "Scrape" };
				scrape.Click += delegate
				{
					string[] r = region.Text.Split(',');
					result.Text = ScreenScrape.ScrapeRegion(ScreenScrape.RedrawTarget.TryAll,
						int.Parse(r[0]), int.Parse(r[1]), int.Parse(r[2]), int.Parse(r[3]), false);
				};
				form.Controls.Add(result);
				form.Controls.Add(region);
				form.Controls.Add(scrape);
				form.ShowDialog();
			}
		}
	}
}
