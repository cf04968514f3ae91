using System;
using System.Windows.Forms;

namespace RenneVo.MyCRM
{
	/// <summary>
	/// The "My CRM" window. Automation addresses its controls by name, as in MyCRM.PeopleTab.LastName; the person on the
	/// People tab is kept under HKCU\Software\RenneVo\People.
	/// </summary>
	public class MainForm : Form
	{
		public TabControl Tabs;
		public TabPage PeopleTab;
		public TextBox FirstName;
		public TextBox LastName;
		public AddressControl Address;
		public Button Save;
		public Button Clear;

		public MainForm()
		{
			Name = "MyCRM";
			Text = "My CRM";
			ClientSize = new System.Drawing.Size(400, 290);

			PeopleTab = new TabPage("People");
			PeopleTab.Name = "PeopleTab";
			FirstName = AddField("FirstName", "First Name", 10);
			LastName = AddField("LastName", "Last Name", 36);

			Address = new AddressControl();
			Address.Name = "Address";
			Address.Location = new System.Drawing.Point(10, 70);
			Address.TabIndex = 2;
			PeopleTab.Controls.Add(Address);

			Save = AddButton("Save", 10, 3);
			Save.Click += new EventHandler(Save_Click);
			Clear = AddButton("Clear", 95, 4);
			Clear.Click += new EventHandler(Clear_Click);

			Tabs = new TabControl();
			Tabs.Name = "Tabs";
			Tabs.Dock = DockStyle.Fill;
			Tabs.TabPages.Add(PeopleTab);
			Controls.Add(Tabs);

			Load += new EventHandler(MainForm_Load);
		}

		private TextBox AddField(string name, string caption, int top)
		{
			var label = new Label();
			label.Text = caption + ":";
			label.Location = new System.Drawing.Point(10, top + 3);
			label.Size = new System.Drawing.Size(80, 20);
			var box = new TextBox();
			box.Name = name;
			box.AccessibleName = caption;
			box.Location = new System.Drawing.Point(95, top);
			box.Size = new System.Drawing.Size(200, 20);
			box.TabIndex = PeopleTab.Controls.Count / 2;
			PeopleTab.Controls.Add(label);
			PeopleTab.Controls.Add(box);
			return box;
		}

		private Button AddButton(string name, int left, int tabIndex)
		{
			var button = new Button();
			button.Name = name;
			button.Text = name;
			button.Location = new System.Drawing.Point(left, 215);
			button.TabIndex = tabIndex;
			PeopleTab.Controls.Add(button);
			return button;
		}

		private void MainForm_Load(object sender, EventArgs e)
		{
			using (var people = RxRegistry.CurrentUser.OpenSubKey("People"))
			{
				if (people == null)
					return;
				FirstName.Text = (string)people.GetValue("FirstName", "");
				LastName.Text = (string)people.GetValue("LastName", "");
				var address = new AddressData();
				Address.Address = new AddressData((string)people.GetValue("Line1", address.Line1),
					(string)people.GetValue("Line2", address.Line2), (string)people.GetValue("City", address.City),
					(string)people.GetValue("State", address.State), (string)people.GetValue("Zip", address.Zip));
			}
		}

		private void Save_Click(object sender, EventArgs e)
		{
			var address = Address.Address;
			using (var people = RxRegistry.CurrentUser.CreateSubKey("People"))
			{
				people.SetValue("FirstName", FirstName.Text);
				people.SetValue("LastName", LastName.Text);
				people.SetValue("Line1", address.Line1);
				people.SetValue("Line2", address.Line2);
				people.SetValue("City", address.City);
				people.SetValue("State", address.State);
				people.SetValue("Zip", address.Zip);
			}
		}

		private void Clear_Click(object sender, EventArgs e)
		{
			RxRegistry.ClearRegistry();
			FirstName.Text = "";
			LastName.Text = "";
			Address.Address = new AddressData();
			// RxRegistry keeps the key it opened at first use, and that key is now deleted.
			Save.Enabled = false;
		}
	}
}
