/*
 * Dialog that creates a new RegWin from an installed template: the user picks a template from a
 * drop-down list and types an ID. Picking a template fills in its default ID. Each ID edit is
 * checked as a namespace name and, if valid, given a numeric suffix until it no longer clashes
 * with the existing Appspace's RegWins. The valid ID goes into the selected prototype, and
 * PromptForAppspaceTemplate returns that prototype's Appspace with the ID written into its first
 * RegWin.
 */
namespace RenneVo.Core
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class RegWinNewForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set just before the handler changes the name itself, so the nested TextChanged call
		/// returns at once and clears it.
		/// </summary>
		private bool _ignoreTextChange = false;

		private Appspace _existingAppspace;

		private System.ComponentModel.IContainer components;
		
		private Janus.Windows.EditControls.UIButton btnOK;
		private Janus.Windows.EditControls.UIButton btnCancel;
		private System.Windows.Forms.Label label1;
		private Janus.Windows.GridEX.EditControls.EditBox editBoxName;
		private System.Windows.Forms.Label label2;
		private Janus.Windows.EditControls.UIComboBox uiComboBoxType;
		private ErrorProvider errorProvider1;
		private Label lblTemplateMessage;
        private LinkLabel lnkTemplateURL;

		public RegWinNewForm()
		{
			InitializeComponent();
		}

		private void NewMenuForm_Load(object sender, System.EventArgs e)
		{
			foreach (RegWinPrototype a in RegWinPrototype.GetInstalledRegWinPrototypes())
			{
				if (a.IsWizard)
					continue;

				this.uiComboBoxType.Items.Add(a);

				// Selecting here raises SelectedValueChanged, which fills in the default name; if
				// several templates are standard, the last one added stays selected.
				if (a.IsStandard)
					uiComboBoxType.SelectedIndex = uiComboBoxType.Items.Count - 1;
			}
		}

		public RegWinPrototype SelectedRegWinPrototype
		{
			get
			{
				return (RegWinPrototype)uiComboBoxType.SelectedValue;
			}
		}

		public static Appspace PromptForAppspaceTemplate(IWin32Window owner, Appspace existingAppspace)
		{
			RegWinNewForm nmf = new RegWinNewForm();
			// Must be set before the dialog shows, since the duplicate check and the OK handler
			// both read it.
			nmf.ExistingAppspace = existingAppspace;

			DialogResult dr = nmf.ShowDialog(owner);
			Application.DoEvents();

			if (dr == DialogResult.OK)
			{
				// The returned Appspace is the prototype's own instance, changed in place rather
				// than copied.
				Appspace func = nmf.SelectedRegWinPrototype.Appspace;
				func.RegWins[0].ID = nmf.editBoxName.Text;
				func.RegWins[0].Description = null;
				return func;
			}
			else
				return null;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{

			// be sure we set default func type at least the first time...
			ExistingAppspace.DefaultRegWinPrototype = this.SelectedRegWinPrototype.GetType().ToString();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
		}

		private bool IsNameValid(string name)
		{
			return Validator.IsValidCSNamespace(name);
		}

		private string CheckForDups(string id)
		{
            // Check for dup IDs
            string newid = "";
            int j;

            // Tries the ID unchanged first, then with suffixes from 2 upward: for "Main" with
            // "Main" and "Main2" taken, the result is "Main3". If every candidate up to 9999 is
            // taken, the last one tried is returned.
            for (j = 1; j < 10000; j++)
            {
                newid = string.Format("{0}{1}", id, j == 1 ? "" : j.ToString());
                if (!this.ExistingAppspace.RegWins.ContainsKey(newid))
                    break;
            }
            id = newid;

            return id;
		}

		private void editBoxName_TextChanged(object sender, System.EventArgs e)
		{
			if (_ignoreTextChange)
			{
				_ignoreTextChange = false;
				return;
			}
			if (IsNameValid(this.editBoxName.Text))
			{
				this.errorProvider1.SetError(this.editBoxName, null);
                string adjustedID = CheckForDups(this.editBoxName.Text);
                if (adjustedID != this.editBoxName.Text)
                {
                    _ignoreTextChange = true;
                    this.editBoxName.Text = adjustedID;
                }
                // Only valid names reach the prototype; an invalid one leaves its previous
                // RegWinID in place.
                if (this.SelectedRegWinPrototype != null)
                    this.SelectedRegWinPrototype.RegWinID = this.editBoxName.Text;
            }
            else
            {
				this.errorProvider1.SetError(this.editBoxName, "Invalid Appspace name, it can contain only letters, numbers and underscore with no whitespace or punctuation.");
            }
            SetEnabledState();
		}

		/// <summary>
		/// OK is enabled only for a valid name and a selected template. The designer starts it disabled.
		/// </summary>
		private void SetEnabledState()
		{
			this.btnOK.Enabled = IsNameValid(this.editBoxName.Text) && this.SelectedRegWinPrototype != null;
		}



		private void uiComboBoxType_SelectedValueChanged(object sender, EventArgs e)
		{
			RegWinPrototype f = (RegWinPrototype)uiComboBoxType.SelectedValue;

			if (f == null)
				return ;

			// set the default name every time...
			editBoxName.Text = f.DefaultName;
			SetEnabledState();

			// check for the deprecated loose template Msg..
			if (!String.IsNullOrEmpty(f.Appspace.TemplateMessageURL))
			{
				lnkTemplateURL.Text = f.Appspace.TemplateMessage;
				lnkTemplateURL.Tag = f.Appspace.TemplateMessageURL;
				lnkTemplateURL.Visible = true;
				lblTemplateMessage.Visible = false;
			}
			else if (!String.IsNullOrEmpty(f.Appspace.TemplateMessage))
			{
				lblTemplateMessage.Text = f.Appspace.TemplateMessage;
				lblTemplateMessage.Visible = true;
				lnkTemplateURL.Visible = false;
			}
			else
			{
				lblTemplateMessage.Visible = false;
				lnkTemplateURL.Visible = false;
			}
		}

		public Appspace ExistingAppspace
		{
			get
			{
				return _existingAppspace;
			}
			set
			{
				_existingAppspace = value;
			}
		}

		private void lnkTemplateURL_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			Browser.Open((string)lnkTemplateURL.Tag);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.btnOK = new Janus.Windows.EditControls.UIButton();
            this.btnCancel = new Janus.Windows.EditControls.UIButton();
            this.label1 = new System.Windows.Forms.Label();
            this.editBoxName = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label2 = new System.Windows.Forms.Label();
            this.uiComboBoxType = new Janus.Windows.EditControls.UIComboBox();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.lblTemplateMessage = new System.Windows.Forms.Label();
            this.lnkTemplateURL = new System.Windows.Forms.LinkLabel();

            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Enabled = false;
            this.btnOK.HighlightActiveButton = false;
            this.btnOK.Location = new System.Drawing.Point(207, 147);
            this.btnOK.Name = "btnOK";
            this.btnOK.ShowFocusRectangle = false;
            this.btnOK.Size = new System.Drawing.Size(55, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseThemes = false;
            this.btnOK.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.HighlightActiveButton = false;
            this.btnCancel.Location = new System.Drawing.Point(268, 147);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.ShowFocusRectangle = false;
            this.btnCancel.Size = new System.Drawing.Size(55, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseThemes = false;
            this.btnCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(289, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "1: Which of the following best describes your target screen?";
            // 
            // editBoxName
            // 
            this.editBoxName.Location = new System.Drawing.Point(14, 67);
            this.editBoxName.Name = "editBoxName";
            this.editBoxName.Size = new System.Drawing.Size(309, 20);
            this.editBoxName.TabIndex = 5;
            this.editBoxName.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2010;
            this.editBoxName.TextChanged += new System.EventHandler(this.editBoxName_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(287, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "2: Select an ID for your RegWin (no spaces or punctuation)";
            // 
            // uiComboBoxType
            // 
            this.uiComboBoxType.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
            this.uiComboBoxType.Location = new System.Drawing.Point(15, 25);
            this.uiComboBoxType.Name = "uiComboBoxType";
            this.uiComboBoxType.Size = new System.Drawing.Size(308, 20);
            this.uiComboBoxType.TabIndex = 7;
            this.uiComboBoxType.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
            this.uiComboBoxType.SelectedValueChanged += new System.EventHandler(this.uiComboBoxType_SelectedValueChanged);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // lblTemplateMessage
            // 
            this.lblTemplateMessage.AutoEllipsis = true;
            this.lblTemplateMessage.ForeColor = System.Drawing.Color.Blue;
            this.lblTemplateMessage.Location = new System.Drawing.Point(15, 99);
            this.lblTemplateMessage.Name = "lblTemplateMessage";
            this.lblTemplateMessage.Size = new System.Drawing.Size(305, 42);
            this.lblTemplateMessage.TabIndex = 8;
            this.lblTemplateMessage.Visible = false;
            // 
            // lnkTemplateURL
            // 
            this.lnkTemplateURL.AutoSize = true;
            this.lnkTemplateURL.Location = new System.Drawing.Point(14, 99);
            this.lnkTemplateURL.Name = "lnkTemplateURL";
            this.lnkTemplateURL.Size = new System.Drawing.Size(76, 13);
            this.lnkTemplateURL.TabIndex = 9;
            this.lnkTemplateURL.TabStop = true;
            this.lnkTemplateURL.Text = "Template URL";
            this.lnkTemplateURL.Visible = false;
            this.lnkTemplateURL.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkTemplateURL_LinkClicked);
            // 
            // RegWinNewForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(339, 179);
            this.Controls.Add(this.lnkTemplateURL);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.uiComboBoxType);
            this.Controls.Add(this.editBoxName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblTemplateMessage);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RegWinNewForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New RegWin ";
            this.Load += new System.EventHandler(this.NewMenuForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
