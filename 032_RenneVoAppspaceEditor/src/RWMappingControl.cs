/*
 * Edits the mappings of a RegWin in a two-level grid. Top rows are Mapping objects from
 * RegWin.Mappings, and child rows are each mapping's MappingElements. Selecting a row sets
 * CurrentMapping or CurrentMappingElement, and each setter fills one of two pages of a tab control
 * whose tab strip is hidden. Edits on those pages write back to the selected object straight away.
 * Adding builds a mapping from a chosen XModel asset and binds its elements to snippets with
 * matching IDs. Refresh downloads the XModel again and rebuilds the elements, keeping their
 * bindings where it can.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using RenneVo.Core;

namespace RenneVo.AppspaceEditor
{
	/// <summary>
	/// Summary description for RWMappingControl.
	/// </summary>
	public class RwMappingControl : System.Windows.Forms.UserControl, RenneVo.Core.IRwEditorControl
	{
		private Janus.Windows.GridEX.GridEX gridEX1;
		private Janus.Windows.UI.Tab.UITab uiTab1;
		private Janus.Windows.UI.Tab.UITabPage uiTabPageXModel;
		private Janus.Windows.UI.Tab.UITabPage uiTabPageXModelElement;
		private Janus.Windows.EditControls.UIButton btnAdd;
		private Janus.Windows.EditControls.UIButton btnRemove;
		private Janus.Windows.GridEX.EditControls.EditBox editBoxURI;
		private Janus.Windows.GridEX.EditControls.EditBox editBoxGroup;
		private Janus.Windows.GridEX.EditControls.EditBox editBoxXModelElementDescription;
		private Janus.Windows.EditControls.UIComboBox uiComboBoxMapTo;
		private System.Windows.Forms.Label label9;
		private Janus.Windows.EditControls.UIRadioButton radioMapTo;
		private Janus.Windows.GridEX.EditControls.EditBox editBoxConstant;
		private Janus.Windows.EditControls.UIRadioButton radioUseText;
		private Janus.Windows.EditControls.UIRadioButton radioNoMapping;
		private System.Windows.Forms.BindingSource mappingsBindingSource;
		private System.Windows.Forms.Label label10;
		private Janus.Windows.EditControls.UIButton btnMoveDown;
		private Janus.Windows.EditControls.UIButton btnMoveUp;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Panel panelElementMapping;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ErrorProvider errorProvider1;
		private LinkLabel linkLabelRefresh;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Set only through the RegWin property, which also points mappingsBindingSource at this
		/// object's Mappings list.
		/// </summary>
		private RegWin _regWin;
		private Mapping _currentMapping;
		private MappingElement _currentMappingElement;
		public RwMappingControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// With the strip hidden, the shown page is picked only by code in
			// gridEX1_SelectionChanged and the two current-object setters.
			uiTab1.ShowTabs = false;
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// True when called through Dispose(), so the designer container and its components are
			// released; false skips them.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            Janus.Windows.GridEX.GridEXLayout gridEX1_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RwMappingControl));
            this.btnAdd = new Janus.Windows.EditControls.UIButton();
            this.gridEX1 = new Janus.Windows.GridEX.GridEX();
            this.mappingsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.uiTab1 = new Janus.Windows.UI.Tab.UITab();
            this.uiTabPageXModel = new Janus.Windows.UI.Tab.UITabPage();
            this.linkLabelRefresh = new System.Windows.Forms.LinkLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.editBoxGroup = new Janus.Windows.GridEX.EditControls.EditBox();
            this.editBoxURI = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.uiTabPageXModelElement = new Janus.Windows.UI.Tab.UITabPage();
            this.panelElementMapping = new System.Windows.Forms.Panel();
            this.editBoxConstant = new Janus.Windows.GridEX.EditControls.EditBox();
            this.radioNoMapping = new Janus.Windows.EditControls.UIRadioButton();
            this.uiComboBoxMapTo = new Janus.Windows.EditControls.UIComboBox();
            this.radioMapTo = new Janus.Windows.EditControls.UIRadioButton();
            this.radioUseText = new Janus.Windows.EditControls.UIRadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.editBoxXModelElementDescription = new Janus.Windows.GridEX.EditControls.EditBox();
            this.btnRemove = new Janus.Windows.EditControls.UIButton();
            this.btnMoveDown = new Janus.Windows.EditControls.UIButton();
            this.btnMoveUp = new Janus.Windows.EditControls.UIButton();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gridEX1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mappingsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiTab1)).BeginInit();
            this.uiTab1.SuspendLayout();
            this.uiTabPageXModel.SuspendLayout();
            this.uiTabPageXModelElement.SuspendLayout();
            this.panelElementMapping.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnAdd
            // 
            this.btnAdd.HighlightActiveButton = false;
            this.btnAdd.Location = new System.Drawing.Point(5, 6);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.ShowFocusRectangle = false;
            this.btnAdd.Size = new System.Drawing.Size(50, 23);
            this.btnAdd.TabIndex = 3;
            this.btnAdd.Text = "Add...";
            this.btnAdd.UseThemes = false;
            this.btnAdd.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // gridEX1
            // 
            this.gridEX1.ColumnAutoResize = true;
            this.gridEX1.ColumnHeaders = Janus.Windows.GridEX.InheritableBoolean.False;
            this.gridEX1.DataSource = this.mappingsBindingSource;
            gridEX1_DesignTimeLayout.LayoutString = resources.GetString("gridEX1_DesignTimeLayout.LayoutString");
            this.gridEX1.DesignTimeLayout = gridEX1_DesignTimeLayout;
            this.gridEX1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.gridEX1.GridLines = Janus.Windows.GridEX.GridLines.Horizontal;
            this.gridEX1.GroupByBoxVisible = false;
            this.gridEX1.HideSelection = Janus.Windows.GridEX.HideSelection.HighlightInactive;
            this.gridEX1.Hierarchical = true;
            this.gridEX1.Location = new System.Drawing.Point(4, 32);
            this.gridEX1.Name = "gridEX1";
            this.gridEX1.Size = new System.Drawing.Size(208, 274);
            this.gridEX1.TabIndex = 12;
            this.gridEX1.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
            this.gridEX1.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.gridEX1.FormattingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.gridEX1_FormattingRow);
            this.gridEX1.SelectionChanged += new System.EventHandler(this.gridEX1_SelectionChanged);
            this.gridEX1.LoadingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.gridEX1_LoadingRow);
            // 
            // mappingsBindingSource
            // 
            this.mappingsBindingSource.DataSource = typeof(RenneVo.Core.Mapping);
            // 
            // uiTab1
            // 
            this.uiTab1.Location = new System.Drawing.Point(214, 6);
            this.uiTab1.Name = "uiTab1";
            this.uiTab1.PanelFormatStyle.BackColor = System.Drawing.SystemColors.Control;
            this.uiTab1.PanelFormatStyle.BackColorGradient = System.Drawing.SystemColors.ControlLight;
            this.uiTab1.PanelFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.ForwardDiagonal;
            this.uiTab1.ShowTabs = false;
            this.uiTab1.Size = new System.Drawing.Size(240, 300);
            this.uiTab1.TabIndex = 13;
            this.uiTab1.TabPages.AddRange(new Janus.Windows.UI.Tab.UITabPage[] {
            this.uiTabPageXModel,
            this.uiTabPageXModelElement});
            this.uiTab1.TabStripAlignment = Janus.Windows.UI.Tab.TabStripAlignment.Right;
            this.uiTab1.UseThemes = false;
            this.uiTab1.VisualStyle = Janus.Windows.UI.Tab.TabVisualStyle.Wizard;
            // 
            // uiTabPageXModel
            // 
            this.uiTabPageXModel.Controls.Add(this.linkLabelRefresh);
            this.uiTabPageXModel.Controls.Add(this.label1);
            this.uiTabPageXModel.Controls.Add(this.editBoxGroup);
            this.uiTabPageXModel.Controls.Add(this.editBoxURI);
            this.uiTabPageXModel.Controls.Add(this.label9);
            this.uiTabPageXModel.Controls.Add(this.label7);
            this.uiTabPageXModel.Location = new System.Drawing.Point(1, 1);
            this.uiTabPageXModel.Name = "uiTabPageXModel";
            this.uiTabPageXModel.Size = new System.Drawing.Size(238, 298);
            this.uiTabPageXModel.TabStop = true;
            this.uiTabPageXModel.Text = "Mappings";
            // 
            // linkLabelRefresh
            // 
            this.linkLabelRefresh.AutoSize = true;
            this.linkLabelRefresh.Location = new System.Drawing.Point(172, 257);
            this.linkLabelRefresh.Name = "linkLabelRefresh";
            this.linkLabelRefresh.Size = new System.Drawing.Size(45, 13);
            this.linkLabelRefresh.TabIndex = 54;
            this.linkLabelRefresh.TabStop = true;
            this.linkLabelRefresh.Text = "Refresh";
            this.linkLabelRefresh.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelRefresh_LinkClicked);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 101);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 13);
            this.label1.TabIndex = 53;
            this.label1.Text = "XModel URL:";
            // 
            // editBoxGroup
            // 
            this.editBoxGroup.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.None;
            this.editBoxGroup.Location = new System.Drawing.Point(12, 59);
            this.editBoxGroup.Name = "editBoxGroup";
            this.editBoxGroup.Size = new System.Drawing.Size(142, 20);
            this.editBoxGroup.TabIndex = 1;
            this.editBoxGroup.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.editBoxGroup.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.editBoxGroup.TextChanged += new System.EventHandler(this.editBoxGroup_TextChanged);
            // 
            // editBoxURI
            // 
            this.editBoxURI.BackColor = System.Drawing.SystemColors.Control;
            this.editBoxURI.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.None;
            this.editBoxURI.Location = new System.Drawing.Point(11, 117);
            this.editBoxURI.Multiline = true;
            this.editBoxURI.Name = "editBoxURI";
            this.editBoxURI.ReadOnly = true;
            this.editBoxURI.Size = new System.Drawing.Size(215, 127);
            this.editBoxURI.TabIndex = 2;
            this.editBoxURI.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.editBoxURI.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2010;
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Tahoma", 8F);
            this.label9.Location = new System.Drawing.Point(9, 38);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(28, 18);
            this.label9.TabIndex = 49;
            this.label9.Text = "ID:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label7.Location = new System.Drawing.Point(10, 3);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(67, 17);
            this.label7.TabIndex = 52;
            this.label7.Text = "Mapping";
            // 
            // uiTabPageXModelElement
            // 
            this.uiTabPageXModelElement.Controls.Add(this.panelElementMapping);
            this.uiTabPageXModelElement.Controls.Add(this.label2);
            this.uiTabPageXModelElement.Controls.Add(this.label10);
            this.uiTabPageXModelElement.Controls.Add(this.editBoxXModelElementDescription);
            this.uiTabPageXModelElement.Location = new System.Drawing.Point(1, 1);
            this.uiTabPageXModelElement.Name = "uiTabPageXModelElement";
            this.uiTabPageXModelElement.Size = new System.Drawing.Size(238, 278);
            this.uiTabPageXModelElement.TabStop = true;
            this.uiTabPageXModelElement.Text = "_mappingElement";
            // 
            // panelElementMapping
            // 
            this.panelElementMapping.Controls.Add(this.editBoxConstant);
            this.panelElementMapping.Controls.Add(this.radioNoMapping);
            this.panelElementMapping.Controls.Add(this.uiComboBoxMapTo);
            this.panelElementMapping.Controls.Add(this.radioMapTo);
            this.panelElementMapping.Controls.Add(this.radioUseText);
            this.panelElementMapping.Location = new System.Drawing.Point(11, 123);
            this.panelElementMapping.Name = "panelElementMapping";
            this.panelElementMapping.Size = new System.Drawing.Size(217, 144);
            this.panelElementMapping.TabIndex = 54;
            // 
            // editBoxConstant
            // 
            this.editBoxConstant.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.None;
            this.editBoxConstant.Enabled = false;
            this.editBoxConstant.Location = new System.Drawing.Point(21, 96);
            this.editBoxConstant.Multiline = true;
            this.editBoxConstant.Name = "editBoxConstant";
            this.editBoxConstant.Size = new System.Drawing.Size(188, 47);
            this.editBoxConstant.TabIndex = 31;
            this.editBoxConstant.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.editBoxConstant.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.editBoxConstant.TextChanged += new System.EventHandler(this.editBoxConstant_TextChanged);
            // 
            // radioNoMapping
            // 
            this.radioNoMapping.Checked = true;
            this.radioNoMapping.Location = new System.Drawing.Point(4, 3);
            this.radioNoMapping.Name = "radioNoMapping";
            this.radioNoMapping.Size = new System.Drawing.Size(163, 21);
            this.radioNoMapping.TabIndex = 32;
            this.radioNoMapping.TabStop = true;
            this.radioNoMapping.Text = "No Mapping";
            this.radioNoMapping.UseThemes = false;
            this.radioNoMapping.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
            // 
            // uiComboBoxMapTo
            // 
            this.uiComboBoxMapTo.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
            this.uiComboBoxMapTo.Enabled = false;
            this.uiComboBoxMapTo.Location = new System.Drawing.Point(20, 57);
            this.uiComboBoxMapTo.Name = "uiComboBoxMapTo";
            this.uiComboBoxMapTo.Size = new System.Drawing.Size(189, 20);
            this.uiComboBoxMapTo.TabIndex = 9;
            this.uiComboBoxMapTo.UseThemes = false;
            this.uiComboBoxMapTo.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            this.uiComboBoxMapTo.SelectedIndexChanged += new System.EventHandler(this.uiComboBoxMapTo_SelectedIndexChanged);
            // 
            // radioMapTo
            // 
            this.radioMapTo.Location = new System.Drawing.Point(4, 39);
            this.radioMapTo.Name = "radioMapTo";
            this.radioMapTo.Size = new System.Drawing.Size(108, 20);
            this.radioMapTo.TabIndex = 28;
            this.radioMapTo.Text = "Map to:";
            this.radioMapTo.UseThemes = false;
            this.radioMapTo.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
            this.radioMapTo.CheckedChanged += new System.EventHandler(this.radios_CheckedChanged);
            // 
            // radioUseText
            // 
            this.radioUseText.Location = new System.Drawing.Point(4, 78);
            this.radioUseText.Name = "radioUseText";
            this.radioUseText.Size = new System.Drawing.Size(119, 20);
            this.radioUseText.TabIndex = 30;
            this.radioUseText.Text = "Constant:";
            this.radioUseText.UseThemes = false;
            this.radioUseText.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
            this.radioUseText.CheckedChanged += new System.EventHandler(this.radios_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(10, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(127, 17);
            this.label2.TabIndex = 53;
            this.label2.Text = "Mapping Element";
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("Tahoma", 8F);
            this.label10.Location = new System.Drawing.Point(11, 37);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(81, 16);
            this.label10.TabIndex = 51;
            this.label10.Text = "Element Detail:";
            // 
            // editBoxXModelElementDescription
            // 
            this.editBoxXModelElementDescription.BackColor = System.Drawing.SystemColors.Control;
            this.editBoxXModelElementDescription.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.None;
            this.editBoxXModelElementDescription.Location = new System.Drawing.Point(11, 53);
            this.editBoxXModelElementDescription.Multiline = true;
            this.editBoxXModelElementDescription.Name = "editBoxXModelElementDescription";
            this.editBoxXModelElementDescription.ReadOnly = true;
            this.editBoxXModelElementDescription.Size = new System.Drawing.Size(217, 64);
            this.editBoxXModelElementDescription.TabIndex = 27;
            this.editBoxXModelElementDescription.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.editBoxXModelElementDescription.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // btnRemove
            // 
            this.btnRemove.HighlightActiveButton = false;
            this.btnRemove.Location = new System.Drawing.Point(57, 6);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.ShowFocusRectangle = false;
            this.btnRemove.Size = new System.Drawing.Size(50, 23);
            this.btnRemove.TabIndex = 14;
            this.btnRemove.Text = "Remove";
            this.btnRemove.UseThemes = false;
            this.btnRemove.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnMoveDown
            // 
            this.btnMoveDown.HighlightActiveButton = false;
            this.btnMoveDown.Location = new System.Drawing.Point(160, 6);
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.ShowFocusRectangle = false;
            this.btnMoveDown.Size = new System.Drawing.Size(50, 23);
            this.btnMoveDown.TabIndex = 16;
            this.btnMoveDown.Text = "Down";
            this.btnMoveDown.UseThemes = false;
            this.btnMoveDown.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
            // 
            // btnMoveUp
            // 
            this.btnMoveUp.HighlightActiveButton = false;
            this.btnMoveUp.Location = new System.Drawing.Point(109, 6);
            this.btnMoveUp.Name = "btnMoveUp";
            this.btnMoveUp.ShowFocusRectangle = false;
            this.btnMoveUp.Size = new System.Drawing.Size(50, 23);
            this.btnMoveUp.TabIndex = 15;
            this.btnMoveUp.Text = "Up";
            this.btnMoveUp.UseThemes = false;
            this.btnMoveUp.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // RwMappingControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.Controls.Add(this.btnMoveDown);
            this.Controls.Add(this.btnMoveUp);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.uiTab1);
            this.Controls.Add(this.gridEX1);
            this.Controls.Add(this.btnAdd);
            this.Font = new System.Drawing.Font("Tahoma", 8F);
            this.Name = "RwMappingControl";
            this.Size = new System.Drawing.Size(457, 336);
            ((System.ComponentModel.ISupportInitialize)(this.gridEX1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mappingsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiTab1)).EndInit();
            this.uiTab1.ResumeLayout(false);
            this.uiTabPageXModel.ResumeLayout(false);
            this.uiTabPageXModel.PerformLayout();
            this.uiTabPageXModelElement.ResumeLayout(false);
            this.uiTabPageXModelElement.PerformLayout();
            this.panelElementMapping.ResumeLayout(false);
            this.panelElementMapping.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion


		/// <summary>
		/// Enables or disables the row buttons for the selected row and loads the page that edits
		/// it.
		/// </summary>
		private void gridEX1_SelectionChanged(object sender, EventArgs e)
		{
			// No row is selected, so nothing can be removed or moved.
			if (gridEX1.GetRow() == null)
			{
				btnRemove.Enabled = false;
				btnMoveUp.Enabled = false;
				btnMoveDown.Enabled = false;
				return;
			}

			// Rows of the root table are mappings; rows of the child table are mapping elements.
			if (gridEX1.GetRow().Table == gridEX1.RootTable)
			{ // group
				CurrentMapping = (Mapping)gridEX1.GetRow().DataRow;
				uiTabPageXModelElement.Selected = false;
				uiTabPageXModel.Selected = true;
				uiTabPageXModel.Visible = true;
				btnRemove.Enabled = true;
			}
			else
			{ // element
				CurrentMappingElement = (MappingElement)gridEX1.GetRow().DataRow;
				uiTabPageXModel.Selected = false;
				uiTabPageXModelElement.Selected = true;
				uiTabPageXModelElement.Visible = true;
				// Remove works only on whole mappings, so it stays disabled while an element is
				// selected.
				btnRemove.Enabled = false;
			}
			
			// Picks the selected object at its level, so the move checks run on the right list.
			object covalent = ((gridEX1.GetRow().Table != gridEX1.RootTable) ? CurrentMappingElement : (object)CurrentMapping);
			btnMoveUp.Enabled = CanMoveRow(covalent, MoveDirection.Up);
			btnMoveDown.Enabled = CanMoveRow(covalent, MoveDirection.Down);
		}

		/// <summary>
		/// The values match the index offsets, though MoveRow works out the new index on its own.
		/// </summary>
		private enum MoveDirection
		{
			Up = -1,
			Down = 1
		}

		/// <summary>
		/// Moves a mapping within RegWin.Mappings, or an element within its parent's
		/// MappingElements, by one place. Example with [A,B,C]: moving B up gives index 1 and
		/// newIndex 0, Remove leaves [A,C], and Insert gives [B,A,C]. Moving B down gives newIndex
		/// 2, and Insert on [A,C] gives [A,C,B].
		/// </summary>
		private void MoveRow(object o, MoveDirection direction)
		{
			if (direction == MoveDirection.Up && !CanMoveRow(o, MoveDirection.Up)) return;
			if (direction == MoveDirection.Down && !CanMoveRow(o, MoveDirection.Down)) return;
			IList collection = (o is Mapping) ? ((Mapping)o).BoundToRegWin.Mappings : ((MappingElement)o).BoundToMapping.MappingElements;
			int index = collection.IndexOf(o);
			int newIndex = (direction == MoveDirection.Up) ? index - 1 : index + 1;
			collection.Remove(o);
			collection.Insert(newIndex, o);

			// The row positions change after the move, so the grid is pointed at the moved
			// object's row to keep it selected.
			GridEXRow gRow = gridEX1.GetRow(o);
			gridEX1.Row = gRow.Position;
		}

		/// <summary>
		/// Up needs an index above 0, and Down needs an index below Count-1. A list with one item
		/// can move neither way.
		/// </summary>
		private bool CanMoveRow(object o, MoveDirection direction)
		{
			IList collection = (o is Mapping) ? ((Mapping)o).BoundToRegWin.Mappings : ((MappingElement)o).BoundToMapping.MappingElements;
			int index = collection.IndexOf(o);
			return (direction == MoveDirection.Up) ? (index > 0) : (index < collection.Count - 1);
		}

		/// <summary>
		/// Appends 1, 2 … 1000 to the mapping's ID and returns the first name no existing mapping
		/// has, compared case-sensitively. With ID "Order" and "Order1" in use, the result is
		/// "Order2". The bare ID is never returned. The method returns "" when RegWin is null.
		/// </summary>
		private string GetNewXModelName(Mapping mapping)
		{
			if (RegWin != null)
			{
				for (int suffix = 1; suffix <= 1000; suffix++)
				{
					string newName = mapping.ID + suffix.ToString();
					bool foundExistingName = false;
					foreach (Mapping existingMap in RegWin.Mappings)
					{
						if (existingMap.ID == newName)
						{
							foundExistingName = true;
							break;
						}
					}
					if (!foundExistingName) return newName;
				}
				throw new Exception("Too many XModelElements - maximum is 1000");
			}
			return "";
		}

		/// <summary>
		/// Asks for an XModel asset, builds a mapping from it, names it uniquely, binds its
		/// elements to snippets and appends it to RegWin.
		/// </summary>
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			Cursor = Cursors.WaitCursor;
			XModelAsset asset = AssetManager.Current.SelectXModelAsset("Add Mapping");
			// Null means the selection dialog produced no asset, so nothing is added.
			if (asset == null)
			{
				Cursor = Cursors.Default;
				return;
			}
			XModel xmodel = asset.XModel;
			Mapping map = Mapping.FromXModel(xmodel);
			// DoEvents lets the UI process the cursor change before any prompt that follows.
			Cursor = Cursors.Default; Application.DoEvents();
			if (map == null) return;
			map.ID = GetNewXModelName(map);
			// Cancel in the snippet prompt leaves RegWin without the new mapping.
			if (!AssetManager.Current.IsDefault && PromptForDefaultSnippets(xmodel) == DialogResult.Cancel)
				return;
			// Each element whose ID is a snippet key is bound to that snippet, including snippets
			// the prompt has just created.
			foreach (MappingElement elem in map.MappingElements)
			{
				if (RegWin.Snippets.ContainsKey(elem.ID))
					elem.Binding = new BindingSnippet(RegWin.Snippets[elem.ID].Key);
			}
			RegWin.Mappings.Add(map);
			// The new mapping is last in the list, so the last row is selected and expanded to
			// show its elements.
			gridEX1.Refetch();
			gridEX1.CollapseRecords();
			gridEX1.Row = gridEX1.RowCount - 1;
			gridEX1.GetRow().Expanded = true;
			Cursor = Cursors.Default;
		}

		#region createDefaultSnippets code
		/// <summary>
		/// Returns No without asking when every element is already covered. Otherwise it asks
		/// Yes/No/Cancel, and on Yes lets the user pick among the uncovered element IDs. It returns
		/// Cancel if either dialog is cancelled. Callers abort only on Cancel.
		/// </summary>
		private DialogResult PromptForDefaultSnippets(XModel xm)
		{
			DialogResult result = DialogResult.No;
			if (!RegWinHasMatchingSnippets(xm))
			{
				List<string> elementsWithoutSnippets = new List<string>();
				foreach (XModelElement xel in xm.XModelElements)
				{
					// Elements with an initial constant never need a snippet, so they are not
					// offered.
					if (!xel.HasInitialConstant && !RegWin.Snippets.ContainsKey(xel.ID)) elementsWithoutSnippets.Add(xel.ID);
				}

				result = MessageBox.Show(this, "Would you like to create a default Snippets for selected xmodel elements?", "Create Default Snippets?", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				if (result == DialogResult.Cancel) return result;
				if (result == DialogResult.Yes)
				{
					string[] selectedElements;
					result = StringSelectorForm.PromptForSelection(this, "Create Default Snippets For?", elementsWithoutSnippets.ToArray(), out selectedElements);
					if (result == DialogResult.Cancel) return result;
					foreach (string id in selectedElements)
					{
						XModelElement xel = xm.GetElementByID(id);
						// The same test runs again because the selector returns IDs as strings,
						// looked up again in the XModel.
						if (!xel.HasInitialConstant && !RegWin.Snippets.ContainsKey(xel.ID))
						{
							Snippet sp = new Snippet();
							sp.ID = xel.ID;
							// The snippet is given the path "(Invalid)". The message below tells
							// the user to edit each snippet's properties.
							sp.Path = "(Invalid)";
							sp.Description = xel.Description;
							RegWin.Snippets.Add(sp);
						}
					}
					MessageBox.Show(this, "Default Snippets have been created.\n\nYou will need to edit each snippet to\nset its ScreenLink and Connector properties.", "Default Snippets Created", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			return result;
		}

		/// <summary>
		/// True when every element without an initial constant has a snippet keyed by its ID, and
		/// also when the model has no elements.
		/// </summary>
		private bool RegWinHasMatchingSnippets(XModel xm)
		{
			foreach (XModelElement xel in xm.XModelElements)
			{
				if (!xel.HasInitialConstant && !RegWin.Snippets.ContainsKey(xel.ID)) return false;
			}
			return true;
		}
		#endregion

		/// <summary>
		/// Removes the selected mapping unless other parts of the RegWin depend on its ID.
		/// </summary>
		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			if (CurrentMapping != null)
			{
				string[] dependents = CurrentMapping.BoundToRegWin.GetMappingDependents(CurrentMapping.ID);

				if (dependents.Length > 0)
				{
					string msg = "Cannot remove mapping due to dependencies:\n\n";
					foreach (string s in dependents) msg += s + "\n";
					MessageBox.Show(FindForm(), msg, "Dependencies Detected");
					return;
				}
			}
			// Deleting is allowed only for this one call, so the grid does not otherwise let users
			// delete rows itself.
			gridEX1.AllowDelete = InheritableBoolean.True;
			gridEX1.Delete();
			gridEX1.AllowDelete = InheritableBoolean.False;
			// Once the last mapping is gone, setting null hides both pages.
			if (gridEX1.RecordCount == 0) CurrentMapping = null;
		}

		/// <summary>
		/// The setter hides both pages when there is no mapping or no RegWin; otherwise it reloads
		/// the ID and URL boxes. It does not pick a page.
		/// </summary>
		public Mapping CurrentMapping
		{
			get {return _currentMapping;}
			set
			{
				_currentMapping = value;
				if (value == null || _regWin == null)
				{ // no current element
					uiTabPageXModel.Visible = false;
					uiTabPageXModelElement.Visible = false;
				}
				else
				{
					ReloadElementUI();
				}
			}
		}

		private void ReloadElementUI()
		{
			if (CurrentMapping == null) return;
			// Setting the text raises editBoxGroup_TextChanged when the text differs, which checks
			// the ID and writes it back to the mapping.
			editBoxGroup.Text = CurrentMapping.ID;
			editBoxURI.Text = CurrentMapping.URI;
		}

        /// <summary>
        /// Checks in order: not empty, a valid method name, then not used by another mapping,
        /// compared case-insensitively in the current culture. A mapping is never compared with
        /// itself. On success the message is null.
        /// </summary>
        private bool IsValidID(string proposedID, out string validMsg)
        {
            if (String.IsNullOrEmpty(proposedID))
            {
                validMsg = "ID is mandatory";
                return false;
            }
            else if (!Validator.IsValidMethodName(proposedID))
            {
                validMsg = "Invalid ID - no spaces, puncuation or special characters";
                return false;
            }
            foreach (Mapping existingMap in CurrentMapping.BoundToRegWin.Mappings)
            {
                if (existingMap != CurrentMapping &&
                    String.Compare(existingMap.ID, proposedID, StringComparison.CurrentCultureIgnoreCase) == 0)
                {
                    validMsg = "ID is already in use";
                    return false;
                }
            }
            validMsg = null;
            return true;
        }

		private void editBoxGroup_TextChanged(object sender, EventArgs e)
		{
            string errorMsg;
            if (IsValidID(editBoxGroup.Text, out errorMsg))
            {
                CurrentMapping.ID = editBoxGroup.Text;
            }
            // A null message clears the error icon. An invalid ID stays in the box but never
            // reaches the mapping.
            errorProvider1.SetError(editBoxGroup, errorMsg);

			gridEX1.Refresh();
		}

		/// <summary>
		/// Swaps the element being edited, moving the change subscription, and loads its binding
		/// into the radio buttons, combo and constant box.
		/// </summary>
		public MappingElement CurrentMappingElement
		{
			get { return _currentMappingElement; }
			set
			{
				if (_currentMappingElement != null)
				{
					// Unhooking first means grid refreshes follow only the element now shown.
					_currentMappingElement.ExtractorPastorChanged -= ExtractorPastorChangedHandler;
				}
				// Keeps CurrentMapping on the new element's parent, but only when an element was
				// already current.
				if (_currentMappingElement != null) CurrentMapping = value.BoundToMapping;
				_currentMappingElement = value;
				
				if (_currentMappingElement == null) return;
				editBoxXModelElementDescription.Text = String.Format("ID: {0}\r\nDescription: {1}", _currentMappingElement.ID, _currentMappingElement.Description);
				// The combo is filled before SelectedValue is set so the element's snippet can be
				// found among the items.
				FillMapToCombo();
				// The text or combo value is loaded before the radio is checked. If checking
				// changes the radio, radios_CheckedChanged writes back what was just loaded, to
				// the new element.
				if (value.ExtractorPastor is ConstantExtractorPastor)
				{
					editBoxConstant.Text = ((ConstantExtractorPastor)value.ExtractorPastor).Value;
					radioUseText.Checked = true;
				}
				else if (value.ExtractorPastor is Snippet)
				{
					uiComboBoxMapTo.SelectedValue = value.ExtractorPastor;
					radioMapTo.Checked = true;
					editBoxConstant.Text = "";
				}
				else
				{
					radioNoMapping.Checked = true;
					uiComboBoxMapTo.SelectedValue = null;
					editBoxConstant.Text = "";
				}
				// Hooked last, so write-backs made while loading do not reach
				// ExtractorPastorChangedHandler.
				_currentMappingElement.ExtractorPastorChanged += ExtractorPastorChangedHandler;
			}
		}

		private void ExtractorPastorChangedHandler(object sender, EventArgs e)
		{
			gridEX1.Refresh();
		}

		/// <summary>
		/// While true, combo selection changes from rebuilding the items are not written to the
		/// element.
		/// </summary>
		private bool _fillingMapToCombo;
		private void FillMapToCombo()
		{
			if (_currentMappingElement == null)
				return;
			_fillingMapToCombo = true;
			uiComboBoxMapTo.Items.Clear();
			foreach (Snippet s in RegWin.Snippets)
			{
				// Each item shows "Snippet->" plus the snippet ID and carries the Snippet itself
				// as its value.
				uiComboBoxMapTo.Items.Add("Snippet->" + s.ID, s);
			}
			_fillingMapToCombo = false;
		}


		private void uiComboBoxMapTo_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (radioMapTo.Checked && !_fillingMapToCombo)
			{
				SetExtractorPastor();
			}
		}

		/// <summary>
		/// Writes the binding the radios choose: the combo's snippet (null if none is picked), a
		/// new constant holding the box text, or no binding.
		/// </summary>
		private void SetExtractorPastor()
		{
			if (radioMapTo.Checked)
			{
				CurrentMappingElement.ExtractorPastor = (IExtractPastable)uiComboBoxMapTo.SelectedValue;
			}
			else if (radioUseText.Checked)
			{
				CurrentMappingElement.ExtractorPastor = new ConstantExtractorPastor(editBoxConstant.Text);
			}
			else
			{
				CurrentMappingElement.ExtractorPastor = null;
			}
		}

		/// <summary>
		/// Replacing the RegWin hides both pages, rebinds the grid to its mappings and clears the
		/// selection. Row 0 is then selected when there are rows.
		/// </summary>
		public RegWin RegWin
		{
			get {return _regWin;}
			set
			{
				_regWin = value;
				uiTabPageXModel.Visible = false;
				uiTabPageXModelElement.Visible = false;
				if (value == null)
				{
					return;
				}
				mappingsBindingSource.DataSource = _regWin.Mappings;
                gridEX1.SelectedItems.Clear();
				if (gridEX1.RowCount > 0) gridEX1.Row = 0;
			}
		}

		public void Clear()
		{
						
		}


		private void gridEX1_FormattingRow(object sender, Janus.Windows.GridEX.RowLoadEventArgs e)
		{
			
		}

		/// <summary>
		/// Top rows show the model ID and mapping ID, such as "Invoice (Invoice1)". Element rows
		/// show "*" in the MappedMarker column when the element is bound.
		/// </summary>
		private void gridEX1_LoadingRow(object sender, RowLoadEventArgs e)
		{
			if (e.Row.Parent == null)
			{ // Group level row
				Mapping mm = ((Mapping)e.Row.DataRow);
				e.Row.Cells["ID"].Text = String.Format("{0} ({1})", mm.GetXModel().ID, mm.ID);
			}
			else
			{ // Element level row
				if (((MappingElement)e.Row.DataRow).IsBound)
				{
					e.Row.Cells["MappedMarker"].Text = "*";
				}
				else
				{
					e.Row.Cells["MappedMarker"].Text = "";
				}
			}
		}

		public Janus.Windows.GridEX.GridEX Grid
		{
			get {return gridEX1;}
		}

		/// <summary>
		/// Enables only the input the checked radio needs, clears the combo outside map-to mode,
		/// then writes the binding. radioNoMapping has no handler of its own, but checking it
		/// unchecks another radio, which raises this one.
		/// </summary>
		private void radios_CheckedChanged(object sender, EventArgs e)
		{
			if (radioMapTo.Checked)
			{
				uiComboBoxMapTo.Enabled = true;
				editBoxConstant.Enabled = false;
			}
			else if (radioUseText.Checked)
			{
				uiComboBoxMapTo.SelectedValue = null;
				uiComboBoxMapTo.Enabled = false;
				editBoxConstant.Enabled = true;
			}
			else if (radioNoMapping.Checked)
			{
				uiComboBoxMapTo.SelectedValue = null;
				uiComboBoxMapTo.Enabled = false;
				editBoxConstant.Enabled = false;
			}
			SetExtractorPastor();
		}

		/// <summary>
		/// Each keystroke replaces the constant binding, but only in constant mode.
		/// </summary>
		private void editBoxConstant_TextChanged(object sender, EventArgs e)
		{
			if (radioUseText.Checked)
			{
				SetExtractorPastor();
			}
		}

		/// <summary>
		/// Both move buttons are disabled when no row is selected, so a row is expected here.
		/// </summary>
		private void btnMoveUp_Click(object sender, EventArgs e)
		{
			object covalent = ((gridEX1.GetRow().Table != gridEX1.RootTable) ? CurrentMappingElement : (object)CurrentMapping);
			MoveRow(covalent, MoveDirection.Up);
		}

		private void btnMoveDown_Click(object sender, EventArgs e)
		{
			object covalent = ((gridEX1.GetRow().Table != gridEX1.RootTable) ? CurrentMappingElement : (object)CurrentMapping);
			MoveRow(covalent, MoveDirection.Down);
		}

		/// <summary>
		/// Assigning each property to itself runs its setter again and reloads the page controls.
		/// </summary>
		public void RefreshUI()
		{
			CurrentMapping = CurrentMapping;
			CurrentMappingElement = CurrentMappingElement;
		}

		/// <summary>
		/// Errors from downloading or rebuilding are shown as a message instead of being thrown to
		/// the caller.
		/// </summary>
		private void linkLabelRefresh_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				RefreshXModel();
			}
			catch (Exception xx)
			{
				MessageBox.Show("Error refreshing mapping: " + xx.Message);		
			}
		}

		/// <summary>
		/// Builds the new element list in the downloaded model's order. An element matched by ID
		/// keeps its old binding unless that binding was a constant that differs from the new
		/// initial constant. The description is updated before the user confirms; the elements
		/// change only on Yes.
		/// </summary>
		private void RefreshXModel()
		{
			string changes = "";
			XModel xm = XModel.Download(CurrentMapping.URI, false);
			List<MappingElement> origMappings = new List<MappingElement>(CurrentMapping.MappingElements.ToArray());
			List<MappingElement> newMappings = new List<MappingElement>();
			CurrentMapping.Description = xm.Description;
			foreach (XModelElement elem in xm.XModelElements)
			{
				MappingElement origMapping = FindID(origMappings, elem.ID);
				if (origMapping == null)
				{
					changes += "Element " + elem.ID + " will be added\n";
					newMappings.Add(new MappingElement(elem));
				}
				else
				{
					MappingElement newME = new MappingElement(elem);
					// A changed initial constant replaces the user's constant: the new element
					// keeps the binding it was built with, and the change is reported.
					if (origMapping.IsBoundToConstant && elem.HasInitialConstant && origMapping.GetConstant().Extract() != elem.InitialConstant)
					{
						changes += "Element " + elem.ID + " will have its Constant value changed\n";
					}
					else
					{
						newME.Binding = origMapping.Binding;
					}
					newMappings.Add(newME);
				}
			}
			// Old IDs that no longer appear in the model are only reported. Leaving them out of
			// newMappings removes them.
			foreach (MappingElement origME in origMappings)
			{
				if (FindID(newMappings, origME.ID) == null)
					changes += "Element " + origME.ID + " will be removed\n";
			}
			if (String.IsNullOrEmpty(changes))
			{
				MessageBox.Show("There are no changes required", "XModel Refresh", MessageBoxButtons.OK);
				return;
			}
			if (MessageBox.Show("Mapping elements will be changed.  Changes are:\n\n" + changes + "\n\nConfirm?", "XModel Refresh", MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
			{
				if (PromptForDefaultSnippets(xm) == DialogResult.Cancel) return;
				// The old collection is dropped and a new one bound to this mapping is filled.
				// Snippet bindings by ID then override the kept bindings.
				CurrentMapping.MappingElements = null;
				CurrentMapping.MappingElements = new MappingElementCollection(CurrentMapping);
				foreach (MappingElement elem in newMappings)
				{
					if (RegWin.Snippets.ContainsKey(elem.ID))
						elem.Binding = new BindingSnippet(RegWin.Snippets[elem.ID].Key);
					CurrentMapping.MappingElements.Add(elem);
				}

				CurrentMapping = CurrentMapping;
				// The row index is saved because Refetch and CollapseRecords reset the grid. The
				// same row is selected again and expanded.
				int xr = gridEX1.Row;
				gridEX1.Refetch();
				gridEX1.CollapseRecords();
				gridEX1.Row = xr;
				gridEX1.GetRow().Expanded = true;

			}
		}

		/// <summary>
		/// A linear search returning the first element whose ID matches exactly, or null.
		/// </summary>
		private MappingElement FindID(IEnumerable<MappingElement> mappings, string id)
		{
			foreach (MappingElement me in mappings)
			{
				if (me.ID == id) return me;
			}
			return null;
		}
	}
}
