using System;
using System.Windows.Forms;

using RenneVo.Core;

namespace RenneVo.XModelEditor
{
    /// <summary>
    /// XModelElementControl edits the element shown in the "Element Detail" panel: its ID, description,
    /// capability, initial constant and wizard visibility. Edits go straight into the element.
    /// </summary>
    public class XModelElementControl : UserControl
    {
        private XModelElement _element;
        private bool _loading;

        private Label labelID;
        private TextBox textBoxID;
        private Label labelDescription;
        private TextBox textBoxDescription;
        private Label labelCapability;
        private ComboBox comboBoxCapability;
        private CheckBox checkBoxInitialConstant;
        private TextBox textBoxInitialConstant;
        private CheckBox checkBoxHideFromWizard;
        private ErrorProvider errorProvider1;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Raised when a valid new ID is written into the element, so the owner can refresh its list.
        /// </summary>
        public event EventHandler NameChanged;

        public XModelElementControl()
        {
            InitializeComponent();
            foreach (object value in Enum.GetValues(typeof(AccessPrivilege))) { comboBoxCapability.Items.Add(value); }
        }

        /// <summary>
        /// Shows element in the controls; null clears them.
        /// </summary>
        public void SetData(XModelElement element)
        {
            _loading = true;
            _element = element;
            errorProvider1.SetError(textBoxID, null);
            textBoxID.Text = element?.ID ?? "";
            textBoxDescription.Text = element?.Description ?? "";
            comboBoxCapability.SelectedItem = element?.Capability ?? AccessPrivilege.None;
            checkBoxInitialConstant.Checked = element != null && element.InitialConstantProvided;
            textBoxInitialConstant.Text = element?.InitialConstant ?? "";
            textBoxInitialConstant.Enabled = checkBoxInitialConstant.Checked;
            checkBoxHideFromWizard.Checked = element != null && element.HideFromWizard;
            _loading = false;
        }

        private void textBoxID_TextChanged(object sender, EventArgs e)
        {
            if (_loading || _element == null) { return; }
            // As for the XModel's own ID, an invalid name only shows the error and the element keeps its last valid ID.
            if (Validator.IsValidMethodName(textBoxID.Text))
            {
                errorProvider1.SetError(textBoxID, null);
                _element.ID = textBoxID.Text;
                NameChanged?.Invoke(this, EventArgs.Empty);
            }
            else
            {
                errorProvider1.SetError(textBoxID, "Invalid ID Name, cannot contain spaces punctuation or special characters.");
            }
        }

        private void textBoxDescription_TextChanged(object sender, EventArgs e)
        {
            if (_loading || _element == null) { return; }
            _element.Description = textBoxDescription.Text;
        }

        private void comboBoxCapability_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_loading || _element == null || comboBoxCapability.SelectedItem == null) { return; }
            _element.Capability = (AccessPrivilege)comboBoxCapability.SelectedItem;
        }

        private void checkBoxInitialConstant_CheckedChanged(object sender, EventArgs e)
        {
            textBoxInitialConstant.Enabled = checkBoxInitialConstant.Checked;
            if (_loading || _element == null) { return; }
            _element.InitialConstantProvided = checkBoxInitialConstant.Checked;
            _element.InitialConstant = checkBoxInitialConstant.Checked ? textBoxInitialConstant.Text : null;
        }

        private void textBoxInitialConstant_TextChanged(object sender, EventArgs e)
        {
            if (_loading || _element == null || !checkBoxInitialConstant.Checked) { return; }
            _element.InitialConstant = textBoxInitialConstant.Text;
        }

        private void checkBoxHideFromWizard_CheckedChanged(object sender, EventArgs e)
        {
            if (_loading || _element == null) { return; }
            _element.HideFromWizard = checkBoxHideFromWizard.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelID = new Label();
            this.textBoxID = new TextBox();
            this.labelDescription = new Label();
            this.textBoxDescription = new TextBox();
            this.labelCapability = new Label();
            this.comboBoxCapability = new ComboBox();
            this.checkBoxInitialConstant = new CheckBox();
            this.textBoxInitialConstant = new TextBox();
            this.checkBoxHideFromWizard = new CheckBox();
            this.errorProvider1 = new ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // labelID
            // 
            this.labelID.AutoSize = true;
            this.labelID.Location = new System.Drawing.Point(4, 8);
            this.labelID.Name = "labelID";
            this.labelID.Text = "ID:";
            // 
            // textBoxID
            // 
            this.textBoxID.Location = new System.Drawing.Point(96, 4);
            this.textBoxID.Name = "textBoxID";
            this.textBoxID.Size = new System.Drawing.Size(180, 20);
            this.textBoxID.TabIndex = 0;
            this.textBoxID.TextChanged += new EventHandler(this.textBoxID_TextChanged);
            // 
            // labelDescription
            // 
            this.labelDescription.AutoSize = true;
            this.labelDescription.Location = new System.Drawing.Point(4, 32);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Text = "Description:";
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.Location = new System.Drawing.Point(96, 28);
            this.textBoxDescription.Multiline = true;
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.Size = new System.Drawing.Size(280, 80);
            this.textBoxDescription.TabIndex = 1;
            this.textBoxDescription.TextChanged += new EventHandler(this.textBoxDescription_TextChanged);
            // 
            // labelCapability
            // 
            this.labelCapability.AutoSize = true;
            this.labelCapability.Location = new System.Drawing.Point(4, 118);
            this.labelCapability.Name = "labelCapability";
            this.labelCapability.Text = "Capability:";
            // 
            // comboBoxCapability
            // 
            this.comboBoxCapability.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxCapability.Location = new System.Drawing.Point(96, 114);
            this.comboBoxCapability.Name = "comboBoxCapability";
            this.comboBoxCapability.Size = new System.Drawing.Size(180, 21);
            this.comboBoxCapability.TabIndex = 2;
            this.comboBoxCapability.SelectedIndexChanged += new EventHandler(this.comboBoxCapability_SelectedIndexChanged);
            // 
            // checkBoxInitialConstant
            // 
            this.checkBoxInitialConstant.AutoSize = true;
            this.checkBoxInitialConstant.Location = new System.Drawing.Point(4, 144);
            this.checkBoxInitialConstant.Name = "checkBoxInitialConstant";
            this.checkBoxInitialConstant.TabIndex = 3;
            this.checkBoxInitialConstant.Text = "Initial constant:";
            this.checkBoxInitialConstant.CheckedChanged += new EventHandler(this.checkBoxInitialConstant_CheckedChanged);
            // 
            // textBoxInitialConstant
            // 
            this.textBoxInitialConstant.Enabled = false;
            this.textBoxInitialConstant.Location = new System.Drawing.Point(112, 142);
            this.textBoxInitialConstant.Name = "textBoxInitialConstant";
            this.textBoxInitialConstant.Size = new System.Drawing.Size(264, 20);
            this.textBoxInitialConstant.TabIndex = 4;
            this.textBoxInitialConstant.TextChanged += new EventHandler(this.textBoxInitialConstant_TextChanged);
            // 
            // checkBoxHideFromWizard
            // 
            this.checkBoxHideFromWizard.AutoSize = true;
            this.checkBoxHideFromWizard.Location = new System.Drawing.Point(4, 170);
            this.checkBoxHideFromWizard.Name = "checkBoxHideFromWizard";
            this.checkBoxHideFromWizard.TabIndex = 5;
            this.checkBoxHideFromWizard.Text = "Hide from appspace wizard";
            this.checkBoxHideFromWizard.CheckedChanged += new EventHandler(this.checkBoxHideFromWizard_CheckedChanged);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // XModelElementControl
            // 
            this.Controls.Add(this.labelID);
            this.Controls.Add(this.textBoxID);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.textBoxDescription);
            this.Controls.Add(this.labelCapability);
            this.Controls.Add(this.comboBoxCapability);
            this.Controls.Add(this.checkBoxInitialConstant);
            this.Controls.Add(this.textBoxInitialConstant);
            this.Controls.Add(this.checkBoxHideFromWizard);
            this.Name = "XModelElementControl";
            this.Size = new System.Drawing.Size(394, 242);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
