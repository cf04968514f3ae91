using System.Windows.Forms;

namespace RenneVo.MyCRM
{
	/// <summary>
	/// Address editor: its fields read and write an AddressData.
	/// </summary>
	public class AddressControl : UserControl
	{
		private static readonly string[] States =
		{
			"AL", "AK", "AZ", "AR", "CA", "CO", "CT", "DE", "DC", "FL", "GA", "HI", "ID", "IL", "IN", "IA", "KS",
			"KY", "LA", "ME", "MD", "MA", "MI", "MN", "MS", "MO", "MT", "NE", "NV", "NH", "NJ", "NM", "NY", "NC",
			"ND", "OH", "OK", "OR", "PA", "RI", "SC", "SD", "TN", "TX", "UT", "VT", "VA", "WA", "WV", "WI", "WY"
		};

		public TextBox Line1;
		public TextBox Line2;
		public TextBox City;
		public ComboBox State;
		public TextBox Zip;

		public AddressControl()
		{
			Line1 = AddField("Line1", "Address", 0, 260);
			Line2 = AddField("Line2", "Address 2", 1, 260);
			City = AddField("City", "City", 2, 160);

			State = new ComboBox();
			State.Name = "State";
			State.AccessibleName = "State";
			State.DropDownStyle = ComboBoxStyle.DropDownList;
			State.Items.Add(new AddressData().State);
			State.Items.AddRange(States);
			AddRow("State", 3, State, 160);

			Zip = AddField("Zip", "Zip", 4, 80);
			Size = new System.Drawing.Size(360, 5 * 26);
			Address = new AddressData();
		}

		public AddressData Address
		{
			get { return new AddressData(Line1.Text, Line2.Text, City.Text, (string)State.SelectedItem, Zip.Text); }
			set
			{
				Line1.Text = value.Line1;
				Line2.Text = value.Line2;
				City.Text = value.City;
				State.SelectedItem = value.State;
				if (State.SelectedIndex < 0)
					State.SelectedIndex = 0;
				Zip.Text = value.Zip;
			}
		}

		private TextBox AddField(string name, string caption, int row, int width)
		{
			var box = new TextBox();
			box.Name = name;
			box.AccessibleName = caption;
			AddRow(caption, row, box, width);
			return box;
		}

		private void AddRow(string caption, int row, Control control, int width)
		{
			var label = new Label();
			label.Text = caption + ":";
			label.Location = new System.Drawing.Point(0, row * 26 + 3);
			label.Size = new System.Drawing.Size(80, 20);
			control.Location = new System.Drawing.Point(85, row * 26);
			control.Size = new System.Drawing.Size(width, 20);
			control.TabIndex = row;
			Controls.Add(label);
			Controls.Add(control);
		}
	}
}
