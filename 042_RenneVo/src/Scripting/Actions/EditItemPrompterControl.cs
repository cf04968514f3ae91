using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace RenneVo.Scripting.Actions
{
    /// <summary>
    /// Panel shown by ActionContext.PromptForEdit inside a CustomForm: one row per EditItem (a combo box when the
    /// item has choices, else a text box), each with its error text. OK closes the host form only when no item is in
    /// error and the global validator returns no message; the values are written to the items as they are typed.
    /// </summary>
    public class EditItemPrompterControl : UserControl
    {
        private const int RowHeight = 42;

        private readonly Label _lblDescription = new Label();
        private readonly Label _lblGlobalError = new Label();
        private readonly Button _btnOK = new Button();
        private readonly Button _btnCancel = new Button();
        private readonly List<Label> _errorLabels = new List<Label>();

        private EditItem[] _items = new EditItem[0];
        private EditItemGlobalValidator _globalValidator;

        public EditItemPrompterControl()
        {
            _lblGlobalError.ForeColor = Color.Red;
            _btnOK.Text = "OK";
            _btnOK.Click += btnOK_Click;
            _btnCancel.Text = "Cancel";
            _btnCancel.Click += btnCancel_Click;
        }

        public void SetData(string description, EditItem[] items, bool extraWidth, EditItemGlobalValidator globalValidator)
        {
            _items = items ?? new EditItem[0];
            _globalValidator = globalValidator;

            Controls.Clear();
            _errorLabels.Clear();

            var width = extraWidth ? 500 : 340;
            var labelWidth = extraWidth ? 160 : 110;
            var top = 8;

            _lblDescription.Text = description;
            _lblDescription.SetBounds(8, top, width - 16, 32);
            Controls.Add(_lblDescription);
            top += 36;

            foreach (var item in _items)
            {
                var label = new Label { Text = item.Label, AutoEllipsis = true };
                label.SetBounds(8, top + 3, labelWidth - 8, 20);
                Controls.Add(label);

                var editor = CreateEditor(item);
                editor.SetBounds(labelWidth, top, width - labelWidth - 8, 20);
                Controls.Add(editor);

                var toolTip = new ToolTip();
                toolTip.SetToolTip(label, item.Description);
                toolTip.SetToolTip(editor, item.Description);

                var error = new Label { ForeColor = Color.Red, AutoEllipsis = true };
                error.SetBounds(labelWidth, top + 21, width - labelWidth - 8, 18);
                Controls.Add(error);
                _errorLabels.Add(error);

                top += RowHeight;
            }

            _lblGlobalError.SetBounds(8, top, width - 16, 18);
            Controls.Add(_lblGlobalError);
            top += 22;

            _btnCancel.SetBounds(width - 88, top, 80, 24);
            _btnOK.SetBounds(width - 176, top, 80, 24);
            Controls.Add(_btnOK);
            Controls.Add(_btnCancel);

            Size = new Size(width, top + 32);
        }

        private Control CreateEditor(EditItem item)
        {
            if (item.Choices != null)
            {
                var combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
                combo.Items.AddRange(item.Choices);
                combo.SelectedItem = item.Value;
                combo.SelectedIndexChanged += (s, e) => item.Value = (string)combo.SelectedItem;
                item.ValueChanged += (s, e) => { if (!Equals(combo.SelectedItem, item.Value)) combo.SelectedItem = item.Value; };
                return combo;
            }

            var text = new TextBox { Text = item.Value ?? "" };
            if (item.PasswordChar.HasValue)
                text.PasswordChar = item.PasswordChar.Value;
            text.TextChanged += (s, e) => item.Value = text.Text;
            item.ValueChanged += (s, e) => { if (text.Text != (item.Value ?? "")) text.Text = item.Value ?? ""; };
            return text;
        }

        /// <summary>
        /// Shows every item's error, then the global validator's message; true when there is none.
        /// </summary>
        private bool ValidateItems()
        {
            var valid = true;
            for (var i = 0; i < _items.Length; i++)
            {
                // IsError sets ErrorMessage, so it is read first.
                var isError = _items[i].IsError;
                _errorLabels[i].Text = isError ? _items[i].ErrorMessage : "";
                valid &= !isError;
            }

            _lblGlobalError.Text = "";
            if (valid && _globalValidator != null)
            {
                var message = _globalValidator();
                if (!string.IsNullOrEmpty(message))
                {
                    _lblGlobalError.Text = message;
                    valid = false;
                }
            }
            return valid;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (ValidateItems())
                CloseForm(DialogResult.OK);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            CloseForm(DialogResult.Cancel);
        }

        private void CloseForm(DialogResult result)
        {
            var form = FindForm();
            if (form != null)
            {
                form.DialogResult = result;
                form.Close();
            }
        }
    }
}
