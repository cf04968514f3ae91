/*
 * Shows a script's parameters in a modal property grid and writes the edited values back as
 * strings. Edit sets the static ScriptParameter.ScreenLink and fills a new form through the
 * Parameters setter, which adds one grid property per parameter in array order. It then shows the
 * form slid in from the right or left. On OK, reading Parameters turns each grid value into text
 * with GetValue and stores it in the parameter at the same index, and Edit then copies values into
 * the caller's parameters by matching ID. Any other dialog result gives null.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

using VisualHint.SmartPropertyGrid;
using VisualHint.SmartPropertyGrid.PropertyPages;
using VisualHint.SmartPropertyGrid.Editors.Collection;
using VisualHint.SmartPropertyGrid.Attributes;

using RenneVo.Core.Scripting;
using RenneVo.Scripting.Connectors;
using RenneVo.Scripting.Actions;


namespace RenneVo.Core
{
    public class ScriptParameterEditorForm : System.Windows.Forms.Form
    {
        private List<Property> _properties = new List<Property>();
        private System.ComponentModel.IContainer components;
        private Janus.Windows.EditControls.UIButton btnCancel;
        private Janus.Windows.EditControls.UIButton btnOK;
        private VisualHint.SmartPropertyGrid.PropertyGrid propertyGrid1;
        private System.Windows.Forms.Panel panel1;
        private ScriptParameter[] _parameters;

        public ScriptParameterEditorForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
        }

        public static IEnumerable<ScriptParameter> Edit(ScriptParameter[] parameters, ScriptParameter[] defaults, string caption, bool onRight, int offset, ScreenLink screenLink = null)
        {
            // ScreenLink is static, so this value, or null when the argument is omitted, applies
            // to every ScriptParameter until the next Edit.
            ScriptParameter.ScreenLink = screenLink;

            ScriptParameterEditorForm dlg = new ScriptParameterEditorForm();

            dlg.Parameters = parameters;
            dlg.Text = caption;

            // The OK and Cancel results come from the buttons' DialogResult settings; anything but
            // OK returns null.
            if ((onRight ? Animate.ShowDialogRight(dlg, offset) : Animate.ShowDialogLeft(dlg, offset)) != DialogResult.OK) return null;

            // Null input also returns null after OK, because the setter built no grid properties
            // and the getter would index a null array.
            if (parameters == null) return parameters;

            // merge results

            foreach (ScriptParameter param in parameters)
            {
                // dlg.Parameters is evaluated again on each outer pass, rereading the grid. When
                // several results share an ID, the last one wins.
                foreach (ScriptParameter resParam in dlg.Parameters)
                {
                    if (resParam.ID == param.ID)
                    {
                        param.Value = resParam.Value;
                    }
                }
            }

            return parameters;  // returns the original parameters
        }

        /// <summary>
        /// Two editor types yield their own text properties, anything else its ToString, and null
        /// stays null, which becomes a null parameter Value.
        /// </summary>
        public string GetValue(object value)
        {
            if (value is ExternalFileEditor) return ((ExternalFileEditor)value).FileContents;

            if (value is SCARInfoConverter) return ((SCARInfoConverter)value).SCARText;

            if (value != null) return value.ToString();

            return null;
        }

        public ScriptParameter[] Parameters
        {
            get
            {
                // Relies on property i having been added for parameter i by a single setter call.
                for (int i = 0; i < _parameters.Length; i++)
                {
                    Object value = _properties[i].Value.GetValue();
                    _parameters[i].Value = GetValue(value);
                }

                return _parameters;
            }
            // The form keeps the passed array itself rather than a copy, so the getter's writes
            // land in the caller's parameter objects.
            set
            {
                if (value == null) return;

                _parameters = value;

                PropertyEnumerator cat = propertyGrid1.AppendRootCategory(0, "Parameters");

                cat.Property.Comment = "Enter the parameters above";

                foreach (ScriptParameter param in value)
                {
                    // The grid property's id is the hash of the parameter ID and its label is the
                    // ID. Its starting value is the stored string, converted into the edit type by
                    // the parameter's formatter.
                    PropertyEnumerator pe = propertyGrid1.AppendManagedProperty(cat, param.ID.GetHashCode(), param.ID, param.Formatter.EditAsType, param.Formatter.ConvertFromString(param.Value), param.Description, param.Formatter.Attributes);
                    if (param.Formatter.Feel != null)
                        pe.Property.Feel = propertyGrid1.GetRegisteredFeel(param.Formatter.Feel);
                    if (param.Formatter.Look != null)
                        pe.Property.Look = param.Formatter.Look;

                    _properties.Add(pe.Property);
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new Janus.Windows.EditControls.UIButton();
            this.btnOK = new Janus.Windows.EditControls.UIButton();
            this.propertyGrid1 = new VisualHint.SmartPropertyGrid.PropertyGrid();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.propertyGrid1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.HighlightActiveButton = false;
            this.btnCancel.Location = new System.Drawing.Point(269, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.ShowFocusRectangle = false;
            this.btnCancel.Size = new System.Drawing.Size(52, 21);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseThemes = false;
            this.btnCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.HighlightActiveButton = false;
            this.btnOK.Location = new System.Drawing.Point(207, 8);
            this.btnOK.Name = "btnOK";
            this.btnOK.ShowFocusRectangle = false;
            this.btnOK.Size = new System.Drawing.Size(52, 21);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseThemes = false;
            this.btnOK.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // propertyGrid1
            // 
            this.propertyGrid1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.propertyGrid1.CommentsHeight = 50;
            this.propertyGrid1.CommentsVisibility = true;
            this.propertyGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGrid1.LabelColumnWidthRatio = 0.33;
            this.propertyGrid1.Location = new System.Drawing.Point(0, 0);
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.NavigationKeyMode = VisualHint.SmartPropertyGrid.PropertyGrid.NavigationKeyModes.TabOnly;
            this.propertyGrid1.NeedsControlKeyForHyperlinks = true;
            this.propertyGrid1.Size = new System.Drawing.Size(334, 161);
            this.propertyGrid1.TabIndex = 6;
            this.propertyGrid1.TabKeyNavigationMode = VisualHint.SmartPropertyGrid.PropertyGrid.TabKeyNavigationModes.CycleControlsAndProperties;
            this.propertyGrid1.Text = "propertyGrid1";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 161);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(334, 34);
            this.panel1.TabIndex = 7;
            // 
            // ScriptParameterEditorForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(334, 195);
            this.Controls.Add(this.propertyGrid1);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Tahoma", 8F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ScriptParameterEditorForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Parameter Editor";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.propertyGrid1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
