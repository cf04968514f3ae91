/*
 * A modal dialog for editing a list of magic button overrides. A grid lists the overrides, and
 * three cascading combo boxes set the selected override's RegWin, action and override type. Edit
 * loads the overrides from the manager into a BindingList, shows the dialog, and writes the list
 * back only when the dialog closes with OK. Selecting a grid row sets CurrentOverride, which
 * refills the combos while _optionSetInProgress is raised, so their change handlers do not write
 * those values back into the override. SetEnabledState enables each combo only after the previous
 * choice is made, and enables OK only when the current state is valid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using RenneVo.ButtonLib;

namespace RenneVo.Core
{
	public class MagicButtonOverrideManagerForm : Form
	{

		#region Fields and Constructors

		/// <summary>
		/// Backing list bound to the grid. Add and Remove edit it directly, and CurrentOverrides
		/// copies it in and out.
		/// </summary>
		private BindingList<MagicButtonOverride> _currentOverrideBindingList;
		/// <summary>
		/// Raised while CurrentOverride pushes values into the combos, so the SelectedValueChanged
		/// handlers skip writing those values back into the override.
		/// </summary>
		private bool _optionSetInProgress;
		private MagicButtonOverride _currentOverride;
		private System.ComponentModel.IContainer components;
		private Janus.Windows.GridEX.GridEX gridEX1;
		private Janus.Windows.UI.Dock.UIPanelManager uiPanelManager1;
		private System.Windows.Forms.Label label1;
		private Janus.Windows.EditControls.UIComboBox uiComboBoxRegWins;
		private System.Windows.Forms.LinkLabel linkLabelRemove;
		private System.Windows.Forms.LinkLabel linkLabelAdd;
		private System.Windows.Forms.Label lblParameter;
		private Janus.Windows.EditControls.UIComboBox uiComboBoxActions;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Panel panel1;
		private Janus.Windows.EditControls.UIButton btnOK;
		private System.Windows.Forms.ErrorProvider errorProvider1;
		private Janus.Windows.EditControls.UIButton btnCancel;
		private Janus.Windows.EditControls.UIComboBox uiComboBoxOverrideType;
		private System.Windows.Forms.Label label3;

		public MagicButtonOverrideManagerForm()
		{
			InitializeComponent();
            // The dialog stays on top only when options are loaded and StayOnTop is set; otherwise
            // it defaults to false.
            this.TopMost = CommanderOptions.Current != null ? CommanderOptions.Current.StayOnTop : false;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Overrides with no RegWinKey yet are skipped, so blank new entries never match. Other
		/// overrides are matched by comparing their resolved RegWin with rw.
		/// </summary>
		public bool ContainsOverride(RegWin rw)
		{
			foreach (var ov in _currentOverrideBindingList)
			{
				if (ov.RegWinKey != null && ov.GetRegWin() == rw)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Lists only RegWins that no override in the list already uses. The RegWin of the current
		/// override is therefore excluded as well.
		/// </summary>
		private void FillRegWinCombo()
		{
			uiComboBoxRegWins.Items.Clear();

			foreach (var regWin in CommanderServiceManager.Current.GetAllRegWins())
			{

				if (this.CurrentOverrides == null ||
				    !ContainsOverride(regWin))
					uiComboBoxRegWins.Items.Add(regWin.DisplayName, regWin);
			}
			SetEnabledState();
		}

		/// <summary>
		/// The getter returns a new array snapshot of the bound list. The setter rebuilds the bound
		/// list, refills the RegWin combo, rebinds the grid and selects the first entry. When the
		/// input is empty, CurrentOverride is left as it was.
		/// </summary>
		public MagicButtonOverride[] CurrentOverrides
		{
			get
			{
				var list = new List<MagicButtonOverride>();
				foreach (var ov in _currentOverrideBindingList)
				{
					list.Add(ov);
				}
				return list.ToArray();
			}
			set
			{
				_currentOverrideBindingList = new BindingList<MagicButtonOverride>();
				foreach (var ov in value)
				{
					_currentOverrideBindingList.Add(ov);
				}

				FillRegWinCombo();
				gridEX1.SetDataBinding(_currentOverrideBindingList, null);

				if (_currentOverrideBindingList.Count > 0)
					CurrentOverride = _currentOverrideBindingList[0];
			}
		}

		public MagicButtonOverride CurrentOverride
		{
			get { return _currentOverride; }
			set
			{
				// The flag must be raised before any combo is touched, because clearing and
				// refilling the combos fires handlers that would otherwise overwrite the
				// override's keys.
				_optionSetInProgress = true;
				_currentOverride = value;

				if (_currentOverride == null)
				{
					uiComboBoxRegWins.SelectedValue = null;
					uiComboBoxActions.SelectedValue = null;
					uiComboBoxOverrideType.SelectedValue = null;
				}
				else
				{
					// clear and refill all the combos
					FillRegWinCombo();
					FillActionCombo();

					if (_currentOverride.RegWinKey == null)
						uiComboBoxRegWins.SelectedValue = null;
					else
						uiComboBoxRegWins.SelectedItem = new Janus.Windows.EditControls.UIComboBoxItem(_currentOverride.GetRegWin().DisplayName, _currentOverride.GetRegWin());
					
					uiComboBoxActions.SelectedValue = _currentOverride.GetAction();

					// CreateFromOverride maps AutoRun and AutoRunSnippet back to one of the three
					// types. The types define value equality, so a freshly created instance
					// compares equal to a matching combo item.
					uiComboBoxOverrideType.SelectedValue = value == null ? null : OverrideType.CreateFromOverride(value);
				}
				_optionSetInProgress = false;
				SetEnabledState();
			}
		}

		/// <summary>
		/// Each combo is enabled only once the previous step is done: RegWin needs a selected
		/// override, action needs a RegWinKey, and type needs an ActionKey. OK is enabled when the
		/// list is empty, so that an empty set can be saved. Otherwise the selected override must
		/// have an action and a type and pass IsValid. The other rows are checked in btnOK_Click.
		/// </summary>
		private void SetEnabledState()
		{
			// enabled setting

			bool itemSelected = CurrentOverride != null;
			bool regWinSelected = itemSelected && CurrentOverride.RegWinKey != null;
			bool actionSelected = itemSelected && CurrentOverride.ActionKey != null;
			bool overrideTypeSelected = itemSelected && uiComboBoxOverrideType.SelectedValue != null;

			uiComboBoxRegWins.Enabled = itemSelected;
			uiComboBoxActions.Enabled = regWinSelected;
			uiComboBoxOverrideType.Enabled = actionSelected;

			this.linkLabelRemove.Enabled = _currentOverrideBindingList.Count > 0;


			this.btnOK.Enabled = (_currentOverrideBindingList.Count == 0) ||
								 (itemSelected && actionSelected && overrideTypeSelected && CurrentOverride.IsValid());
		}

		#endregion

		#region Static Methods

		public static void Edit()
		{
			var form = new MagicButtonOverrideManagerForm();
			form.CurrentOverrides = MagicButtonOverrideManager.Current.GetOverrides();

			// Nothing is passed to SetOverrides unless the dialog returns OK.
			if (Animate.ShowDialogRight(form, 20) == DialogResult.OK)
				MagicButtonOverrideManager.Current.SetOverrides(form.CurrentOverrides);
		}

		#endregion

		#region Event Handlers

		private void uiComboBoxRegWins_SelectedValueChanged(object sender, EventArgs e)
		{
			if (!_optionSetInProgress)
			{
				// The selected value is cast straight to RegWin and its key is stored on the
				// override. The grid is then refreshed so the row caption shows the new RegWin.
				CurrentOverride.RegWinKey = ((RegWin)uiComboBoxRegWins.SelectedValue).Key;
           		gridEX1.Refresh();
				SetEnabledState();
            }
			// The type combo is refilled even during a CurrentOverride update, because its choices
			// depend on the chosen RegWin's snippets.
			FillOverrideTypeCombo();
		}

		private void uiComboBoxActions_SelectedValueChanged(object sender, EventArgs e)
		{
			if (CurrentOverride == null) return;

			if (!_optionSetInProgress)
			{
				// Clearing the action selection sets ActionKey to null. SetEnabledState then
				// disables the type combo and the OK button.
				CurrentOverride.ActionKey = uiComboBoxActions.SelectedValue == null ? null : ((Action)uiComboBoxActions.SelectedValue).Key;
           		gridEX1.Refresh();
            }
			FillOverrideTypeCombo();
			SetEnabledState();
        }

		/// <summary>
		/// Lists every action from the action manager, whatever RegWin is chosen. When no override
		/// is selected, the combo is left empty.
		/// </summary>
		private void FillActionCombo()
		{
			uiComboBoxActions.Items.Clear();
			uiComboBoxActions.SelectedValue = null;

			if (CurrentOverride == null) return;

			foreach (var action in CommanderServiceManager.Current.ActionManager.Actions)
           		uiComboBoxActions.Items.Add(action.Caption, action);
			SetEnabledState();
        }

		/// <summary>
		/// Offers the two fixed types plus one per-snippet entry for each snippet of the current
		/// RegWin. For example, a RegWin with two snippets gives four entries. The combo stays
		/// empty until a RegWin is chosen.
		/// </summary>
		private void FillOverrideTypeCombo()
		{
			uiComboBoxOverrideType.Items.Clear();
			uiComboBoxOverrideType.SelectedValue = null;

			if (CurrentOverride == null || CurrentOverride.RegWinKey == null) return;

			uiComboBoxOverrideType.Items.Add(new OverrideTypeShowActionButton());
			uiComboBoxOverrideType.Items.Add(new OverrideTypeAutoRunAlways());
			var regWin = CurrentOverride.GetRegWin();

			foreach (var snip in regWin.Snippets)
			{
					uiComboBoxOverrideType.Items.Add(new OverrideTypeAutoRunEachSnippet(snip.ID));
			}
		}

		private void gridEX1_SelectionChanged(object sender, EventArgs e)
		{
			// A selected row loads its override into the combos; no selected row clears them.
			if (gridEX1.GetRow() != null)
			{
				var ov = (MagicButtonOverride)gridEX1.GetRow().DataRow;
				this.CurrentOverride = ov;
				SetEnabledState();
			}
			else
			{
				this.CurrentOverride = null;
			}
		}

		private void gridEX1_LoadingRow(object sender, Janus.Windows.GridEX.RowLoadEventArgs e)
		{
			var row = e.Row;
			var ov = (MagicButtonOverride) row.DataRow;
			// A blank override with no RegWinKey shows a placeholder caption instead of a RegWin
			// name.
			row.Cells["Caption"].Text = ov.RegWinKey != null ? ov.GetRegWin().DisplayName : "<New Override>";
		}

		private void linkLabelAdd_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// A blank override is appended and made the current grid row, so it is selected for
			// editing.
			var ov = new MagicButtonOverride();
			_currentOverrideBindingList.Add(ov);
			this.gridEX1.Row = this.gridEX1.GetRow(ov).Position;
            uiComboBoxOverrideType.SelectedValue = null;
        }

      
		private void linkLabelRemove_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			var row = gridEX1.GetRow();
			// Does nothing when no row is selected.
			if (row == null) return;
			var ov = (MagicButtonOverride)row.DataRow;
			_currentOverrideBindingList.Remove(ov);
        }

		private void btnOK_Click(object sender, EventArgs e)
		{
			// The first invalid override is selected and a message is shown. DialogResult is then
			// reset to None, which keeps the dialog open so that Edit does not save.
			foreach (var ov in _currentOverrideBindingList)
			{
				if (!ov.IsValid())
				{
                    var row = gridEX1.GetRow(ov);
					gridEX1.Row = row.Position;
                    SlideUpMessageBox.ShowMessageRight("Invalid Override!");
					DialogResult = DialogResult.None;
					return;
				}
			}
		}
		       
		private void uiComboBoxOverrideType_SelectedValueChanged(object sender, EventArgs e)
		{
			if (CurrentOverride == null) return;
			// The chosen type sets AutoRun and AutoRunSnippet on the override. A cleared selection
			// leaves both unchanged.
			if (!_optionSetInProgress && uiComboBoxOverrideType.SelectedValue != null)
			{
				var ot = (OverrideType)uiComboBoxOverrideType.SelectedValue;
				ot.SetOverride(this.CurrentOverride);
			}
			SetEnabledState();
		}


		#endregion

		#region Windows Designer Crap

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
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
			this.components = new System.ComponentModel.Container();
			Janus.Windows.GridEX.GridEXLayout gridEX1_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MagicButtonOverrideManagerForm));
			this.gridEX1 = new Janus.Windows.GridEX.GridEX();
			this.uiPanelManager1 = new Janus.Windows.UI.Dock.UIPanelManager(this.components);
			this.label1 = new System.Windows.Forms.Label();
			this.linkLabelRemove = new System.Windows.Forms.LinkLabel();
			this.linkLabelAdd = new System.Windows.Forms.LinkLabel();
			this.uiComboBoxRegWins = new Janus.Windows.EditControls.UIComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.lblParameter = new System.Windows.Forms.Label();
			this.uiComboBoxActions = new Janus.Windows.EditControls.UIComboBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.uiComboBoxOverrideType = new Janus.Windows.EditControls.UIComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.btnOK = new Janus.Windows.EditControls.UIButton();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.btnCancel = new Janus.Windows.EditControls.UIButton();
			((System.ComponentModel.ISupportInitialize)(this.gridEX1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uiPanelManager1)).BeginInit();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			this.SuspendLayout();
			// 
			// gridEX1
			// 
			this.gridEX1.ColumnAutoResize = true;
			this.gridEX1.ColumnHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
			gridEX1_DesignTimeLayout.LayoutString = resources.GetString("gridEX1_DesignTimeLayout.LayoutString");
			this.gridEX1.DesignTimeLayout = gridEX1_DesignTimeLayout;
			this.gridEX1.GridLines = Janus.Windows.GridEX.GridLines.Horizontal;
			this.gridEX1.GroupByBoxVisible = false;
			this.gridEX1.HideSelection = Janus.Windows.GridEX.HideSelection.HideUnfocusedAndHideSelection;
			this.gridEX1.Location = new System.Drawing.Point(12, 71);
			this.gridEX1.Name = "gridEX1";
			this.gridEX1.Size = new System.Drawing.Size(174, 109);
			this.gridEX1.TabIndex = 0;
			this.gridEX1.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
			this.gridEX1.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
			this.gridEX1.LoadingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.gridEX1_LoadingRow);
			this.gridEX1.SelectionChanged += new System.EventHandler(this.gridEX1_SelectionChanged);
			// 
			// uiPanelManager1
			// 
			this.uiPanelManager1.ContainerControl = this;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(464, 47);
			this.label1.TabIndex = 5;
			this.label1.Text = resources.GetString("label1.Text");
			// 
			// linkLabelRemove
			// 
			this.linkLabelRemove.AutoSize = true;
			this.linkLabelRemove.Location = new System.Drawing.Point(44, 52);
			this.linkLabelRemove.Name = "linkLabelRemove";
			this.linkLabelRemove.Size = new System.Drawing.Size(46, 13);
			this.linkLabelRemove.TabIndex = 9;
			this.linkLabelRemove.TabStop = true;
			this.linkLabelRemove.Text = "Remove";
			this.linkLabelRemove.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelRemove_LinkClicked);
			// 
			// linkLabelAdd
			// 
			this.linkLabelAdd.AutoSize = true;
			this.linkLabelAdd.Location = new System.Drawing.Point(12, 52);
			this.linkLabelAdd.Name = "linkLabelAdd";
			this.linkLabelAdd.Size = new System.Drawing.Size(26, 13);
			this.linkLabelAdd.TabIndex = 8;
			this.linkLabelAdd.TabStop = true;
			this.linkLabelAdd.Text = "Add";
			this.linkLabelAdd.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelAdd_LinkClicked);
			// 
			// uiComboBoxRegWins
			// 
			this.uiComboBoxRegWins.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
			this.uiComboBoxRegWins.Location = new System.Drawing.Point(6, 18);
			this.uiComboBoxRegWins.Name = "uiComboBoxRegWins";
			this.uiComboBoxRegWins.Size = new System.Drawing.Size(267, 20);
			this.uiComboBoxRegWins.TabIndex = 10;
			this.uiComboBoxRegWins.UseThemes = false;
			this.uiComboBoxRegWins.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.uiComboBoxRegWins.SelectedValueChanged += new System.EventHandler(this.uiComboBoxRegWins_SelectedValueChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(6, 2);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(48, 13);
			this.label2.TabIndex = 12;
			this.label2.Text = "RegWin:";
			// 
			// lblParameter
			// 
			this.lblParameter.AutoSize = true;
			this.lblParameter.Location = new System.Drawing.Point(8, 40);
			this.lblParameter.Name = "lblParameter";
			this.lblParameter.Size = new System.Drawing.Size(41, 13);
			this.lblParameter.TabIndex = 16;
			this.lblParameter.Text = "Action:";
			// 
			// uiComboBoxActions
			// 
			this.uiComboBoxActions.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
			this.uiComboBoxActions.Location = new System.Drawing.Point(8, 56);
			this.uiComboBoxActions.Name = "uiComboBoxActions";
			this.uiComboBoxActions.Size = new System.Drawing.Size(264, 20);
			this.uiComboBoxActions.Sorted = true;
			this.uiComboBoxActions.TabIndex = 15;
			this.uiComboBoxActions.UseThemes = false;
			this.uiComboBoxActions.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.uiComboBoxActions.SelectedValueChanged += new System.EventHandler(this.uiComboBoxActions_SelectedValueChanged);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.uiComboBoxOverrideType);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.uiComboBoxActions);
			this.panel1.Controls.Add(this.lblParameter);
			this.panel1.Controls.Add(this.uiComboBoxRegWins);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Location = new System.Drawing.Point(192, 53);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(291, 127);
			this.panel1.TabIndex = 17;
			// 
			// uiComboBoxOverrideType
			// 
			this.uiComboBoxOverrideType.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
			this.uiComboBoxOverrideType.Location = new System.Drawing.Point(9, 96);
			this.uiComboBoxOverrideType.Name = "uiComboBoxOverrideType";
			this.uiComboBoxOverrideType.Size = new System.Drawing.Size(264, 20);
			this.uiComboBoxOverrideType.Sorted = true;
			this.uiComboBoxOverrideType.TabIndex = 17;
			this.uiComboBoxOverrideType.UseThemes = false;
			this.uiComboBoxOverrideType.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.uiComboBoxOverrideType.SelectedValueChanged += new System.EventHandler(this.uiComboBoxOverrideType_SelectedValueChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(9, 80);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(80, 13);
			this.label3.TabIndex = 18;
			this.label3.Text = "Override Type:";
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.HighlightActiveButton = false;
			this.btnOK.Location = new System.Drawing.Point(316, 188);
			this.btnOK.Name = "btnOK";
			this.btnOK.ShowFocusRectangle = false;
			this.btnOK.Size = new System.Drawing.Size(69, 25);
			this.btnOK.TabIndex = 19;
			this.btnOK.Text = "OK";
			this.btnOK.UseThemes = false;
			this.btnOK.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// errorProvider1
			// 
			this.errorProvider1.ContainerControl = this;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.HighlightActiveButton = false;
			this.btnCancel.Location = new System.Drawing.Point(391, 188);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.ShowFocusRectangle = false;
			this.btnCancel.Size = new System.Drawing.Size(69, 25);
			this.btnCancel.TabIndex = 20;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseThemes = false;
			this.btnCancel.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
			// 
			// MagicButtonOverrideManagerForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(489, 245);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.linkLabelRemove);
			this.Controls.Add(this.linkLabelAdd);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.gridEX1);
			this.Font = new System.Drawing.Font("Tahoma", 8F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MinimumSize = new System.Drawing.Size(491, 247);
			this.Name = "MagicButtonOverrideManagerForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "Magic Button Override Manager";
			((System.ComponentModel.ISupportInitialize)(this.gridEX1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uiPanelManager1)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#endregion

	}
}
