using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using RenneVo.Core;
using Action = RenneVo.Core.Action;

namespace RenneVo.ActionEditor
{
	/// <summary>
	/// Lists the files embedded in an action and lets the user add, replace and remove them. Changes go straight
	/// into the action's EmbeddedObjects; the result tells the editor whether the action changed, and whether a
	/// ".dll" the code may compile against was replaced, which needs a restart.
	/// </summary>
	public class EmbeddedFilesForm : Form
	{
		public enum EmbeddedFileEditResult
		{
			None,
			Edit,
			Restart
		}

		private readonly Action _action;
		private ListView listViewFiles;
		private ColumnHeader columnID;
		private ColumnHeader columnSize;
		private ColumnHeader columnStamp;
		private Button buttonAdd;
		private Button buttonRemove;
		private Button buttonClose;
		private OpenFileDialog openFileDialog1;

		public EmbeddedFilesForm(Action action)
		{
			_action = action;
			InitializeComponent();
			RefreshList();
		}

		public EmbeddedFileEditResult Result { get; private set; }

		public static EmbeddedFileEditResult Edit(IWin32Window owner, Action action)
		{
			using (EmbeddedFilesForm form = new EmbeddedFilesForm(action))
			{
				form.ShowDialog(owner);
				return form.Result;
			}
		}

		/// <summary>
		/// Embeds the file under its file name. An embedded file with the same name (ignoring case) is replaced.
		/// </summary>
		public void AddFile(string path)
		{
			string id = Path.GetFileName(path);
			EmbeddedObject newObject = EmbeddedObject.CreateFromFile(id, path);
			List<EmbeddedObject> list = new List<EmbeddedObject>();
			bool replaced = false;
			foreach (EmbeddedObject eo in _action.EmbeddedObjects)
			{
				if (string.Equals(eo.ID, id, StringComparison.OrdinalIgnoreCase))
					replaced = true;
				else
					list.Add(eo);
			}
			list.Add(newObject);
			_action.EmbeddedObjects = list.ToArray();

			if (replaced && id.EndsWith(".dll", StringComparison.OrdinalIgnoreCase))
				Result = EmbeddedFileEditResult.Restart;
			else if (Result == EmbeddedFileEditResult.None)
				Result = EmbeddedFileEditResult.Edit;
			RefreshList();
		}

		public void RemoveFile(string id)
		{
			List<EmbeddedObject> list = new List<EmbeddedObject>(_action.EmbeddedObjects);
			list.RemoveAll(eo => eo.ID == id);
			_action.EmbeddedObjects = list.ToArray();
			if (Result == EmbeddedFileEditResult.None)
				Result = EmbeddedFileEditResult.Edit;
			RefreshList();
		}

		private void RefreshList()
		{
			listViewFiles.Items.Clear();
			foreach (EmbeddedObject eo in _action.EmbeddedObjects)
			{
				ListViewItem item = new ListViewItem(new string[] {
					eo.ID,
					eo.Bytes == null ? "0" : eo.Bytes.Length.ToString("N0"),
					eo.Stamp.ToString() });
				listViewFiles.Items.Add(item);
			}
			buttonRemove.Enabled = false;
		}

		private void buttonAdd_Click(object sender, EventArgs e)
		{
			if (openFileDialog1.ShowDialog(this) != DialogResult.OK) return;
			try
			{
				foreach (string fileName in openFileDialog1.FileNames)
					AddFile(fileName);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, "Embedded Files");
			}
		}

		private void buttonRemove_Click(object sender, EventArgs e)
		{
			foreach (ListViewItem item in listViewFiles.SelectedItems)
				RemoveFile(item.Text);
		}

		private void listViewFiles_SelectedIndexChanged(object sender, EventArgs e)
		{
			buttonRemove.Enabled = listViewFiles.SelectedItems.Count > 0;
		}

		private void InitializeComponent()
		{
			this.listViewFiles = new ListView();
			this.columnID = new ColumnHeader();
			this.columnSize = new ColumnHeader();
			this.columnStamp = new ColumnHeader();
			this.buttonAdd = new Button();
			this.buttonRemove = new Button();
			this.buttonClose = new Button();
			this.openFileDialog1 = new OpenFileDialog();
			this.SuspendLayout();
			// 
			// listViewFiles
			// 
			this.listViewFiles.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.listViewFiles.Columns.AddRange(new ColumnHeader[] { this.columnID, this.columnSize, this.columnStamp });
			this.listViewFiles.FullRowSelect = true;
			this.listViewFiles.HideSelection = false;
			this.listViewFiles.Location = new System.Drawing.Point(12, 12);
			this.listViewFiles.Name = "listViewFiles";
			this.listViewFiles.Size = new System.Drawing.Size(420, 220);
			this.listViewFiles.TabIndex = 0;
			this.listViewFiles.View = View.Details;
			this.listViewFiles.SelectedIndexChanged += new EventHandler(this.listViewFiles_SelectedIndexChanged);
			this.columnID.Text = "File";
			this.columnID.Width = 200;
			this.columnSize.Text = "Bytes";
			this.columnSize.TextAlign = HorizontalAlignment.Right;
			this.columnSize.Width = 80;
			this.columnStamp.Text = "Embedded";
			this.columnStamp.Width = 130;
			// 
			// buttonAdd
			// 
			this.buttonAdd.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.buttonAdd.Location = new System.Drawing.Point(440, 12);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Size = new System.Drawing.Size(85, 23);
			this.buttonAdd.TabIndex = 1;
			this.buttonAdd.Text = "&Add...";
			this.buttonAdd.Click += new EventHandler(this.buttonAdd_Click);
			// 
			// buttonRemove
			// 
			this.buttonRemove.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.buttonRemove.Enabled = false;
			this.buttonRemove.Location = new System.Drawing.Point(440, 41);
			this.buttonRemove.Name = "buttonRemove";
			this.buttonRemove.Size = new System.Drawing.Size(85, 23);
			this.buttonRemove.TabIndex = 2;
			this.buttonRemove.Text = "&Remove";
			this.buttonRemove.Click += new EventHandler(this.buttonRemove_Click);
			// 
			// buttonClose
			// 
			this.buttonClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.buttonClose.DialogResult = DialogResult.OK;
			this.buttonClose.Location = new System.Drawing.Point(440, 209);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(85, 23);
			this.buttonClose.TabIndex = 3;
			this.buttonClose.Text = "Close";
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Multiselect = true;
			this.openFileDialog1.Title = "Embed File";
			// 
			// EmbeddedFilesForm
			// 
			this.AcceptButton = this.buttonClose;
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(537, 244);
			this.Controls.Add(this.listViewFiles);
			this.Controls.Add(this.buttonAdd);
			this.Controls.Add(this.buttonRemove);
			this.Controls.Add(this.buttonClose);
			this.Font = new System.Drawing.Font("Tahoma", 8F);
			this.MinimizeBox = false;
			this.Name = "EmbeddedFilesForm";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Embedded Files";
			this.ResumeLayout(false);
		}
	}
}
