using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RenneVo.Core.StringTransformer
{
	/// <summary>
	/// Edits a copy of a Pipeline: the steps in order (add, remove, move), the selected step's type (combo box) and
	/// properties (property grid), and a test line that runs sample text through all steps. OK returns the copy,
	/// Cancel returns null.
	/// </summary>
	public class TransformerEditorForm : Form
	{
		private readonly Pipeline _pipeline;
		private readonly Type[] _types = Transformer.GetAllTypes();

		private readonly ListBox _listSteps = new ListBox();
		private readonly ComboBox _comboType = new ComboBox();
		private readonly PropertyGrid _propertyGrid = new PropertyGrid();
		private readonly Button _btnAdd = new Button();
		private readonly Button _btnRemove = new Button();
		private readonly Button _btnUp = new Button();
		private readonly Button _btnDown = new Button();
		private readonly TextBox _textTest = new TextBox();
		private readonly TextBox _textResult = new TextBox();
		private readonly Button _btnOK = new Button();
		private readonly Button _btnCancel = new Button();
		private bool _refreshing;

		private TransformerEditorForm(Pipeline pipeline, string caption)
		{
			_pipeline = pipeline;

			Text = caption;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterScreen;
			ClientSize = new Size(640, 400);

			_listSteps.SetBounds(8, 8, 280, 260);
			_btnAdd.SetBounds(8, 272, 66, 24);
			_btnRemove.SetBounds(79, 272, 66, 24);
			_btnUp.SetBounds(150, 272, 66, 24);
			_btnDown.SetBounds(221, 272, 66, 24);
			_comboType.SetBounds(296, 8, 336, 24);
			_propertyGrid.SetBounds(296, 36, 336, 260);
			_textTest.SetBounds(8, 306, 624, 20);
			_textResult.SetBounds(8, 332, 624, 20);
			_btnOK.SetBounds(472, 366, 76, 26);
			_btnCancel.SetBounds(556, 366, 76, 26);

			_btnAdd.Text = "Add";
			_btnRemove.Text = "Remove";
			_btnUp.Text = "Up";
			_btnDown.Text = "Down";
			_btnOK.Text = "OK";
			_btnCancel.Text = "Cancel";
			_btnOK.DialogResult = DialogResult.OK;
			_btnCancel.DialogResult = DialogResult.Cancel;
			AcceptButton = _btnOK;
			CancelButton = _btnCancel;

			_comboType.DropDownStyle = ComboBoxStyle.DropDownList;
			_comboType.Items.AddRange(_types.Select(t => ((Transformer)Activator.CreateInstance(t)).Caption).ToArray());
			_textResult.ReadOnly = true;
			_propertyGrid.ToolbarVisible = false;

			Controls.AddRange(new Control[] { _listSteps, _btnAdd, _btnRemove, _btnUp, _btnDown, _comboType, _propertyGrid, _textTest, _textResult, _btnOK, _btnCancel });

			_listSteps.SelectedIndexChanged += (s, e) => { if (!_refreshing) _pipeline.CurrentIndex = _listSteps.SelectedIndex; };
			_comboType.SelectedIndexChanged += comboType_SelectedIndexChanged;
			_propertyGrid.PropertyValueChanged += (s, e) => RefreshView();
			_textTest.TextChanged += (s, e) => RefreshTest();
			_btnAdd.Click += (s, e) => _pipeline.Add(new TransformerNew());
			_btnRemove.Click += (s, e) => _pipeline.Remove();
			_btnUp.Click += (s, e) => _pipeline.MoveUp();
			_btnDown.Click += (s, e) => _pipeline.MoveDown();
			_pipeline.ListChanged += (s, e) => RefreshView();

			if (_pipeline.CurrentIndex < 0 && _pipeline.Count > 0)
				_pipeline.CurrentIndex = 0;
			RefreshView();
		}

		/// <summary>
		/// Edits a copy of pipeline (an empty one when null). Returns the edited copy, or null when cancelled.
		/// </summary>
		public static Pipeline PromptForEdit(Pipeline pipeline, string caption)
		{
			var copy = new Pipeline();
			if (pipeline != null)
			{
				var serializer = Serializers.TransformerSerializer;
				foreach (var t in pipeline)
					copy.Add(serializer.DeserializeFromString(serializer.SerializeToString(t)));
			}

			if (copy.Count == 0)
				copy.Add(new TransformerNew());

			using (var form = new TransformerEditorForm(copy, caption))
			{
				return form.ShowDialog() == DialogResult.OK ? copy : null;
			}
		}

		private Transformer Current => _pipeline.CurrentIndex >= 0 && _pipeline.CurrentIndex < _pipeline.Count ? _pipeline[_pipeline.CurrentIndex] : null;

		private void comboType_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_refreshing || Current == null || _comboType.SelectedIndex < 0)
				return;

			var type = _types[_comboType.SelectedIndex];
			if (Current.GetType() != type)
			{
				_pipeline[_pipeline.CurrentIndex] = (Transformer)Activator.CreateInstance(type);
				RefreshView();
			}
		}

		private void RefreshView()
		{
			_refreshing = true;
			try
			{
				_listSteps.Items.Clear();
				foreach (var t in _pipeline)
					_listSteps.Items.Add((t.Valid() ? "" : "(!) ") + t.FullDescription);
				_listSteps.SelectedIndex = _pipeline.CurrentIndex < _listSteps.Items.Count ? _pipeline.CurrentIndex : -1;

				var current = Current;
				_comboType.SelectedIndex = current == null ? -1 : Array.IndexOf(_types, current.GetType());
				_propertyGrid.SelectedObject = current;

				_btnRemove.Enabled = _pipeline.CanRemove;
				_btnUp.Enabled = _pipeline.CanMoveUp;
				_btnDown.Enabled = current != null && _pipeline.CanMoveDown;
			}
			finally
			{
				_refreshing = false;
			}
			RefreshTest();
		}

		private void RefreshTest()
		{
			try
			{
				var data = _textTest.Text;
				foreach (var t in _pipeline)
					data = t.Perform(data);
				_textResult.Text = data;
			}
			catch (Exception ex)
			{
				_textResult.Text = ex.Message;
			}
		}
	}
}
