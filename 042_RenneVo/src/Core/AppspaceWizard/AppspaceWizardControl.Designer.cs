namespace RenneVo.Core.AppspaceWizard {
	partial class AppspaceWizardControl {
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			Janus.Windows.GridEX.GridEXLayout gridEXMap_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
			Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItemNone = new Janus.Windows.EditControls.UIComboBoxItem();
			Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItemFound = new Janus.Windows.EditControls.UIComboBoxItem();
			Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItemVisible = new Janus.Windows.EditControls.UIComboBoxItem();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AppspaceWizardControl));
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.panel7 = new System.Windows.Forms.Panel();
			this.panelSave = new System.Windows.Forms.Panel();
			this.editBoxDescription = new Janus.Windows.GridEX.EditControls.EditBox();
			this.lblDescription = new System.Windows.Forms.Label();
			this.editBoxID = new Janus.Windows.GridEX.EditControls.EditBox();
			this.lblAction = new System.Windows.Forms.Label();
			this.lblApplication = new System.Windows.Forms.Label();
			this.editBoxApplication = new Janus.Windows.GridEX.EditControls.EditBox();
			this.panel6 = new System.Windows.Forms.Panel();
			this.panelSelector = new System.Windows.Forms.Panel();
			this.panelRadios = new System.Windows.Forms.Panel();
			this.radioConstant = new Janus.Windows.EditControls.UIRadioButton();
			this.radioNoMapping = new Janus.Windows.EditControls.UIRadioButton();
			this.radioScreenField = new Janus.Windows.EditControls.UIRadioButton();
			this.uiTabMap = new Janus.Windows.UI.Tab.UITab();
			this.uiGroupBoxScreenField = new Janus.Windows.EditControls.UIGroupBox();
			this.uiGroupBox1 = new Janus.Windows.EditControls.UIGroupBox();
			this.lblConstantValue = new System.Windows.Forms.Label();
			this.editBoxConstant = new Janus.Windows.GridEX.EditControls.EditBox();
			this.uiGroupBox2 = new Janus.Windows.EditControls.UIGroupBox();
			this.lblNoMapping = new System.Windows.Forms.Label();
			this.gridEXMap = new Janus.Windows.GridEX.GridEX();
			this.panel4 = new System.Windows.Forms.Panel();
			this.lnkTemplateMessageURL = new System.Windows.Forms.LinkLabel();
			this.lblWindowMessage = new System.Windows.Forms.Label();
			this.lblAnalyzing = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.panelWindowDetails = new System.Windows.Forms.Panel();
			this.cmbCondition = new Janus.Windows.EditControls.UIComboBox();
			this.groupBoxPatternHelp = new System.Windows.Forms.GroupBox();
			this.lblPatternHelp = new System.Windows.Forms.Label();
			this.pictureBoxWindowAvailable = new System.Windows.Forms.PictureBox();
			this.pictureBoxTitlebarTextAvail = new System.Windows.Forms.PictureBox();
			this.editBoxProcessName = new Janus.Windows.GridEX.EditControls.EditBox();
			this.editBoxTemplate = new Janus.Windows.GridEX.EditControls.EditBox();
			this.editBoxTitlebarText = new Janus.Windows.GridEX.EditControls.EditBox();
			this.lblTemplate = new System.Windows.Forms.Label();
			this.lblWindow = new System.Windows.Forms.Label();
			this.lblCondition = new System.Windows.Forms.Label();
			this.lblTitlebarText = new System.Windows.Forms.Label();
			this.editBox1 = new Janus.Windows.GridEX.EditControls.EditBox();
			this.editBox2 = new Janus.Windows.GridEX.EditControls.EditBox();
			this.gridEX2 = new Janus.Windows.GridEX.GridEX();
			this.lblTemplateMessage = new System.Windows.Forms.Label();
			this.uiTab1 = new Janus.Windows.UI.Tab.UITab();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblWorking = new System.Windows.Forms.Label();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
			this.uiTabPageWorking = new Janus.Windows.UI.Tab.UITabPage();
			this.uiTabPageWindow = new Janus.Windows.UI.Tab.UITabPage();
			this.uiTabPageMap = new Janus.Windows.UI.Tab.UITabPage();
			this.uiTabPageSave = new Janus.Windows.UI.Tab.UITabPage();
			this.pathSelectorControl1 = new PathSelectorControl();
			this.uiTabPageScreenField = new Janus.Windows.UI.Tab.UITabPage();
			this.uiTabPageConstant = new Janus.Windows.UI.Tab.UITabPage();
			this.uiTabPageNone = new Janus.Windows.UI.Tab.UITabPage();
			this.screenFieldControl1 = new ScreenFieldControl();
			this.hilighterDragControlWindow = new RenneVo.Core.Hilighting.TransparentHilighterDragControl();
			this.panel7.SuspendLayout();
			this.panelSave.SuspendLayout();
			this.panel6.SuspendLayout();
			this.panelSelector.SuspendLayout();
			this.panelRadios.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiTabMap)).BeginInit();
			this.uiTabMap.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBoxScreenField)).BeginInit();
			this.uiGroupBoxScreenField.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).BeginInit();
			this.uiGroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox2)).BeginInit();
			this.uiGroupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridEXMap)).BeginInit();
			this.panel4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.panelWindowDetails.SuspendLayout();
			this.groupBoxPatternHelp.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxWindowAvailable)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxTitlebarTextAvail)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridEX2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uiTab1)).BeginInit();
			this.uiTab1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.uiTabPageWorking.SuspendLayout();
			this.uiTabPageWindow.SuspendLayout();
			this.uiTabPageMap.SuspendLayout();
			this.uiTabPageSave.SuspendLayout();
			this.uiTabPageScreenField.SuspendLayout();
			this.uiTabPageConstant.SuspendLayout();
			this.uiTabPageNone.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolTip1
			// 
			this.toolTip1.AutomaticDelay = 200;
			this.toolTip1.AutoPopDelay = 32766;
			this.toolTip1.InitialDelay = 200;
			this.toolTip1.ReshowDelay = 40;
			this.toolTip1.ShowAlways = true;
			this.toolTip1.ToolTipTitle = "Titlebar Text Pattern Matching";
			// 
			// panel7
			// 
			this.panel7.Controls.Add(this.panelSave);
			this.panel7.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel7.Location = new System.Drawing.Point(0, 0);
			this.panel7.Name = "panel7";
			this.panel7.Size = new System.Drawing.Size(450, 205);
			this.panel7.TabIndex = 0;
			// 
			// panelSave
			// 
			this.panelSave.Controls.Add(this.editBoxDescription);
			this.panelSave.Controls.Add(this.lblDescription);
			this.panelSave.Controls.Add(this.editBoxID);
			this.panelSave.Controls.Add(this.lblAction);
			this.panelSave.Controls.Add(this.lblApplication);
			this.panelSave.Controls.Add(this.editBoxApplication);
			this.panelSave.Location = new System.Drawing.Point(42, 23);
			this.panelSave.Name = "panelSave";
			this.panelSave.Size = new System.Drawing.Size(373, 148);
			this.panelSave.TabIndex = 17;
			// 
			// editBoxDescription
			// 
			this.editBoxDescription.Location = new System.Drawing.Point(24, 98);
			this.editBoxDescription.Multiline = true;
			this.editBoxDescription.Name = "editBoxDescription";
			this.editBoxDescription.Size = new System.Drawing.Size(322, 36);
			this.editBoxDescription.TabIndex = 2;
			this.editBoxDescription.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
			// 
			// lblDescription
			// 
			this.lblDescription.AutoSize = true;
			this.lblDescription.Location = new System.Drawing.Point(21, 82);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(63, 13);
			this.lblDescription.TabIndex = 18;
			this.lblDescription.Text = "Description:";
			// 
			// editBoxID
			// 
			this.editBoxID.Location = new System.Drawing.Point(24, 56);
			this.editBoxID.Name = "editBoxID";
			this.editBoxID.Size = new System.Drawing.Size(322, 20);
			this.editBoxID.TabIndex = 1;
			this.editBoxID.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
			this.editBoxID.TextChanged += new System.EventHandler(this.editBoxApplication_TextChanged);
			// 
			// lblAction
			// 
			this.lblAction.AutoSize = true;
			this.lblAction.Location = new System.Drawing.Point(21, 40);
			this.lblAction.Name = "lblAction";
			this.lblAction.Size = new System.Drawing.Size(125, 13);
			this.lblAction.TabIndex = 16;
			this.lblAction.Text = "Screen (ex: People Tab):";
			// 
			// lblApplication
			// 
			this.lblApplication.AutoSize = true;
			this.lblApplication.Location = new System.Drawing.Point(21, -2);
			this.lblApplication.Name = "lblApplication";
			this.lblApplication.Size = new System.Drawing.Size(197, 13);
			this.lblApplication.TabIndex = 13;
			this.lblApplication.Text = "Application Target Screen (ex. MyCRM):";
			// 
			// editBoxApplication
			// 
			this.editBoxApplication.Location = new System.Drawing.Point(24, 14);
			this.editBoxApplication.Name = "editBoxApplication";
			this.editBoxApplication.Size = new System.Drawing.Size(322, 20);
			this.editBoxApplication.TabIndex = 0;
			this.editBoxApplication.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
			this.editBoxApplication.TextChanged += new System.EventHandler(this.editBoxApplication_TextChanged);
			// 
			// panel6
			// 
			this.panel6.Controls.Add(this.panelSelector);
			this.panel6.Controls.Add(this.panelRadios);
			this.panel6.Controls.Add(this.uiTabMap);
			this.panel6.Controls.Add(this.gridEXMap);
			this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel6.Location = new System.Drawing.Point(0, 0);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(450, 205);
			this.panel6.TabIndex = 1;
			// 
			// panelSelector
			// 
			this.panelSelector.Controls.Add(this.pathSelectorControl1);
			this.panelSelector.Location = new System.Drawing.Point(169, 11);
			this.panelSelector.Name = "panelSelector";
			this.panelSelector.Size = new System.Drawing.Size(116, 34);
			this.panelSelector.TabIndex = 22;
			// 
			// panelRadios
			// 
			this.panelRadios.Controls.Add(this.radioConstant);
			this.panelRadios.Controls.Add(this.radioNoMapping);
			this.panelRadios.Controls.Add(this.radioScreenField);
			this.panelRadios.Location = new System.Drawing.Point(166, 11);
			this.panelRadios.Name = "panelRadios";
			this.panelRadios.Size = new System.Drawing.Size(255, 33);
			this.panelRadios.TabIndex = 20;
			// 
			// radioConstant
			// 
			this.radioConstant.AutoSize = true;
			this.radioConstant.Location = new System.Drawing.Point(118, 8);
			this.radioConstant.Name = "radioConstant";
			this.radioConstant.ShowFocusRectangle = false;
			this.radioConstant.Size = new System.Drawing.Size(63, 17);
			this.radioConstant.TabIndex = 13;
			this.radioConstant.Text = "Constant";
			this.radioConstant.UseThemes = false;
			this.radioConstant.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.radioConstant.CheckedChanged += new System.EventHandler(this.radioConstant_CheckedChanged);
			// 
			// radioNoMapping
			// 
			this.radioNoMapping.AutoSize = true;
			this.radioNoMapping.Location = new System.Drawing.Point(195, 7);
			this.radioNoMapping.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.radioNoMapping.Name = "radioNoMapping";
			this.radioNoMapping.ShowFocusRectangle = false;
			this.radioNoMapping.Size = new System.Drawing.Size(47, 17);
			this.radioNoMapping.TabIndex = 14;
			this.radioNoMapping.Text = "None";
			this.radioNoMapping.UseThemes = false;
			this.radioNoMapping.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.radioNoMapping.CheckedChanged += new System.EventHandler(this.radioNoMapping_CheckedChanged);
			// 
			// radioScreenField
			// 
			this.radioScreenField.AutoSize = true;
			this.radioScreenField.Location = new System.Drawing.Point(7, 8);
			this.radioScreenField.Name = "radioScreenField";
			this.radioScreenField.ShowFocusRectangle = false;
			this.radioScreenField.Size = new System.Drawing.Size(85, 17);
			this.radioScreenField.TabIndex = 12;
			this.radioScreenField.Text = " Drag to Field";
			this.radioScreenField.UseThemes = false;
			this.radioScreenField.Visible = false;
			this.radioScreenField.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.radioScreenField.CheckedChanged += new System.EventHandler(this.radioScreenField_CheckChanged);
			// 
			// uiTabMap
			// 
			this.uiTabMap.FlatBorderColor = System.Drawing.SystemColors.Control;
			this.uiTabMap.Font = new System.Drawing.Font("Tahoma", 6F);
			this.uiTabMap.Location = new System.Drawing.Point(164, 46);
			this.uiTabMap.Name = "uiTabMap";
			this.uiTabMap.PageBorder = Janus.Windows.UI.Tab.PageBorder.None;
			this.uiTabMap.ShowFocusRectangle = false;
			this.uiTabMap.ShowTabs = false;
			this.uiTabMap.Size = new System.Drawing.Size(260, 128);
			this.uiTabMap.TabIndex = 10;
			this.uiTabMap.TabPages.AddRange(new Janus.Windows.UI.Tab.UITabPage[] {
				this.uiTabPageScreenField,
				this.uiTabPageConstant,
				this.uiTabPageNone});
			this.uiTabMap.TabStripAlignment = Janus.Windows.UI.Tab.TabStripAlignment.Right;
			this.uiTabMap.UseThemes = false;
			this.uiTabMap.Visible = false;
			this.uiTabMap.VisualStyle = Janus.Windows.UI.Tab.TabVisualStyle.Office2007;
			// 
			// uiGroupBoxScreenField
			// 
			this.uiGroupBoxScreenField.Controls.Add(this.screenFieldControl1);
			this.uiGroupBoxScreenField.Dock = System.Windows.Forms.DockStyle.Fill;
			this.uiGroupBoxScreenField.Location = new System.Drawing.Point(0, 0);
			this.uiGroupBoxScreenField.Name = "uiGroupBoxScreenField";
			this.uiGroupBoxScreenField.Size = new System.Drawing.Size(260, 128);
			this.uiGroupBoxScreenField.TabIndex = 1;
			// 
			// uiGroupBox1
			// 
			this.uiGroupBox1.Controls.Add(this.lblConstantValue);
			this.uiGroupBox1.Controls.Add(this.editBoxConstant);
			this.uiGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.uiGroupBox1.Location = new System.Drawing.Point(0, 0);
			this.uiGroupBox1.Name = "uiGroupBox1";
			this.uiGroupBox1.Size = new System.Drawing.Size(260, 116);
			this.uiGroupBox1.TabIndex = 2;
			// 
			// lblConstantValue
			// 
			this.lblConstantValue.AutoSize = true;
			this.lblConstantValue.Location = new System.Drawing.Point(8, 11);
			this.lblConstantValue.Name = "lblConstantValue";
			this.lblConstantValue.Size = new System.Drawing.Size(84, 13);
			this.lblConstantValue.TabIndex = 9;
			this.lblConstantValue.Text = "Constant Value:";
			// 
			// editBoxConstant
			// 
			this.editBoxConstant.BackColor = System.Drawing.Color.White;
			this.editBoxConstant.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.None;
			this.editBoxConstant.Location = new System.Drawing.Point(8, 32);
			this.editBoxConstant.Multiline = true;
			this.editBoxConstant.Name = "editBoxConstant";
			this.editBoxConstant.Size = new System.Drawing.Size(245, 86);
			this.editBoxConstant.TabIndex = 8;
			this.editBoxConstant.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
			this.editBoxConstant.TextChanged += new System.EventHandler(this.editBoxConstant_TextChanged);
			// 
			// uiGroupBox2
			// 
			this.uiGroupBox2.Controls.Add(this.lblNoMapping);
			this.uiGroupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.uiGroupBox2.Location = new System.Drawing.Point(0, 0);
			this.uiGroupBox2.Name = "uiGroupBox2";
			this.uiGroupBox2.Size = new System.Drawing.Size(260, 110);
			this.uiGroupBox2.TabIndex = 2;
			// 
			// lblNoMapping
			// 
			this.lblNoMapping.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblNoMapping.Font = new System.Drawing.Font("Tahoma", 8F);
			this.lblNoMapping.Location = new System.Drawing.Point(3, 8);
			this.lblNoMapping.Name = "lblNoMapping";
			this.lblNoMapping.Size = new System.Drawing.Size(254, 99);
			this.lblNoMapping.TabIndex = 0;
			this.lblNoMapping.Text = "No Mapping";
			this.lblNoMapping.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// gridEXMap
			// 
			this.gridEXMap.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.gridEXMap.ColumnAutoResize = true;
			this.gridEXMap.ColumnHeaders = Janus.Windows.GridEX.InheritableBoolean.False;
			gridEXMap_DesignTimeLayout.LayoutString = resources.GetString("gridEXMap_DesignTimeLayout.LayoutString");
			this.gridEXMap.DesignTimeLayout = gridEXMap_DesignTimeLayout;
			this.gridEXMap.Font = new System.Drawing.Font("Tahoma", 8F);
			this.gridEXMap.GridLines = Janus.Windows.GridEX.GridLines.Horizontal;
			this.gridEXMap.GroupByBoxVisible = false;
			this.gridEXMap.HideSelection = Janus.Windows.GridEX.HideSelection.HighlightInactive;
			this.gridEXMap.Location = new System.Drawing.Point(9, 10);
			this.gridEXMap.Name = "gridEXMap";
			this.gridEXMap.SelectedInactiveFormatStyle.BackColor = System.Drawing.SystemColors.Highlight;
			this.gridEXMap.SelectedInactiveFormatStyle.BackColorGradient = System.Drawing.SystemColors.Highlight;
			this.gridEXMap.Size = new System.Drawing.Size(150, 164);
			this.gridEXMap.TabIndex = 18;
			this.gridEXMap.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
			this.gridEXMap.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
			this.gridEXMap.RowDoubleClick += new Janus.Windows.GridEX.RowActionEventHandler(this.gridEXMap_RowDoubleClick);
			this.gridEXMap.LoadingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.gridEXMap_LoadingRow);
			this.gridEXMap.SelectionChanged += new System.EventHandler(this.gridEXMap_SelectionChanged);
			this.gridEXMap.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gridEXMap_MouseMove);
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.lnkTemplateMessageURL);
			this.panel4.Controls.Add(this.lblWindowMessage);
			this.panel4.Controls.Add(this.hilighterDragControlWindow);
			this.panel4.Controls.Add(this.lblAnalyzing);
			this.panel4.Controls.Add(this.pictureBox1);
			this.panel4.Controls.Add(this.panelWindowDetails);
			this.panel4.Controls.Add(this.gridEX2);
			this.panel4.Controls.Add(this.lblTemplateMessage);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel4.Location = new System.Drawing.Point(0, 0);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(450, 205);
			this.panel4.TabIndex = 1;
			// 
			// lnkTemplateMessageURL
			// 
			this.lnkTemplateMessageURL.AutoEllipsis = true;
			this.lnkTemplateMessageURL.Location = new System.Drawing.Point(181, 177);
			this.lnkTemplateMessageURL.Name = "lnkTemplateMessageURL";
			this.lnkTemplateMessageURL.Size = new System.Drawing.Size(232, 13);
			this.lnkTemplateMessageURL.TabIndex = 35;
			this.lnkTemplateMessageURL.TabStop = true;
			this.lnkTemplateMessageURL.Text = "Template Link Goes Here";
			this.lnkTemplateMessageURL.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lnkTemplateMessageURL.Visible = false;
			this.lnkTemplateMessageURL.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkTemplateMessageURL_LinkClicked);
			// 
			// lblWindowMessage
			// 
			this.lblWindowMessage.ForeColor = System.Drawing.Color.Red;
			this.lblWindowMessage.Location = new System.Drawing.Point(20, 177);
			this.lblWindowMessage.Name = "lblWindowMessage";
			this.lblWindowMessage.Size = new System.Drawing.Size(211, 16);
			this.lblWindowMessage.TabIndex = 27;
			this.lblWindowMessage.Text = "Target Window Not Found";
			this.lblWindowMessage.Visible = false;
			// 
			// lblAnalyzing
			// 
			this.lblAnalyzing.BackColor = System.Drawing.Color.White;
			this.lblAnalyzing.Location = new System.Drawing.Point(54, 82);
			this.lblAnalyzing.Name = "lblAnalyzing";
			this.lblAnalyzing.Size = new System.Drawing.Size(80, 13);
			this.lblAnalyzing.TabIndex = 28;
			this.lblAnalyzing.Text = "Analyzing...";
			this.lblAnalyzing.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblAnalyzing.Visible = false;
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.White;
			this.pictureBox1.Location = new System.Drawing.Point(10, 7);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(162, 162);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox1.TabIndex = 9;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.MouseLeave += new System.EventHandler(this.pictureBox1_MouseLeave);
			this.pictureBox1.MouseHover += new System.EventHandler(this.pictureBox1_MouseHover);
			// 
			// panelWindowDetails
			// 
			this.panelWindowDetails.BackColor = System.Drawing.Color.Transparent;
			this.panelWindowDetails.Controls.Add(this.cmbCondition);
			this.panelWindowDetails.Controls.Add(this.groupBoxPatternHelp);
			this.panelWindowDetails.Controls.Add(this.pictureBoxWindowAvailable);
			this.panelWindowDetails.Controls.Add(this.pictureBoxTitlebarTextAvail);
			this.panelWindowDetails.Controls.Add(this.editBoxProcessName);
			this.panelWindowDetails.Controls.Add(this.editBoxTemplate);
			this.panelWindowDetails.Controls.Add(this.editBoxTitlebarText);
			this.panelWindowDetails.Controls.Add(this.lblTemplate);
			this.panelWindowDetails.Controls.Add(this.lblWindow);
			this.panelWindowDetails.Controls.Add(this.lblCondition);
			this.panelWindowDetails.Controls.Add(this.lblTitlebarText);
			this.panelWindowDetails.Controls.Add(this.editBox1);
			this.panelWindowDetails.Controls.Add(this.editBox2);
			this.panelWindowDetails.Location = new System.Drawing.Point(173, 7);
			this.panelWindowDetails.Name = "panelWindowDetails";
			this.panelWindowDetails.Size = new System.Drawing.Size(271, 165);
			this.panelWindowDetails.TabIndex = 26;
			this.panelWindowDetails.Visible = false;
			// 
			// cmbCondition
			// 
			this.cmbCondition.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
			uiComboBoxItemNone.FormatStyle.Alpha = 0;
			uiComboBoxItemNone.IsSeparator = false;
			uiComboBoxItemNone.Text = "None";
			uiComboBoxItemNone.Value = "None";
			uiComboBoxItemFound.FormatStyle.Alpha = 0;
			uiComboBoxItemFound.IsSeparator = false;
			uiComboBoxItemFound.Text = "All mapped elements are found";
			uiComboBoxItemFound.Value = "Found";
			uiComboBoxItemVisible.FormatStyle.Alpha = 0;
			uiComboBoxItemVisible.IsSeparator = false;
			uiComboBoxItemVisible.Text = "All mapped elements are found and visible";
			uiComboBoxItemVisible.Value = "Visible";
			this.cmbCondition.Items.AddRange(new Janus.Windows.EditControls.UIComboBoxItem[] {
				uiComboBoxItemNone,
				uiComboBoxItemFound,
				uiComboBoxItemVisible});
			this.cmbCondition.Location = new System.Drawing.Point(10, 60);
			this.cmbCondition.Name = "cmbCondition";
			this.cmbCondition.SelectedIndex = 2;
			this.cmbCondition.Size = new System.Drawing.Size(232, 20);
			this.cmbCondition.TabIndex = 35;
			this.cmbCondition.Text = "All mapped elements are found and visible";
			this.cmbCondition.UseThemes = false;
			this.cmbCondition.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			// 
			// groupBoxPatternHelp
			// 
			this.groupBoxPatternHelp.Controls.Add(this.lblPatternHelp);
			this.groupBoxPatternHelp.Location = new System.Drawing.Point(224, -6);
			this.groupBoxPatternHelp.Name = "groupBoxPatternHelp";
			this.groupBoxPatternHelp.Size = new System.Drawing.Size(17, 22);
			this.groupBoxPatternHelp.TabIndex = 34;
			this.groupBoxPatternHelp.TabStop = false;
			// 
			// lblPatternHelp
			// 
			this.lblPatternHelp.AutoSize = true;
			this.lblPatternHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPatternHelp.ForeColor = System.Drawing.Color.Blue;
			this.lblPatternHelp.Location = new System.Drawing.Point(-2, 8);
			this.lblPatternHelp.Name = "lblPatternHelp";
			this.lblPatternHelp.Size = new System.Drawing.Size(22, 13);
			this.lblPatternHelp.TabIndex = 0;
			this.lblPatternHelp.Text = " ? ";
			this.lblPatternHelp.Click += new System.EventHandler(this.lblPatternHelp_Click);
			this.lblPatternHelp.MouseEnter += new System.EventHandler(this.lblPatternHelp_MouseEnter);
			// 
			// pictureBoxWindowAvailable
			// 
			this.pictureBoxWindowAvailable.BackColor = System.Drawing.SystemColors.Window;
			this.pictureBoxWindowAvailable.Location = new System.Drawing.Point(225, 103);
			this.pictureBoxWindowAvailable.Name = "pictureBoxWindowAvailable";
			this.pictureBoxWindowAvailable.Size = new System.Drawing.Size(15, 15);
			this.pictureBoxWindowAvailable.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxWindowAvailable.TabIndex = 29;
			this.pictureBoxWindowAvailable.TabStop = false;
			// 
			// pictureBoxTitlebarTextAvail
			// 
			this.pictureBoxTitlebarTextAvail.BackColor = System.Drawing.SystemColors.Window;
			this.pictureBoxTitlebarTextAvail.Location = new System.Drawing.Point(225, 21);
			this.pictureBoxTitlebarTextAvail.Name = "pictureBoxTitlebarTextAvail";
			this.pictureBoxTitlebarTextAvail.Size = new System.Drawing.Size(15, 15);
			this.pictureBoxTitlebarTextAvail.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxTitlebarTextAvail.TabIndex = 28;
			this.pictureBoxTitlebarTextAvail.TabStop = false;
			// 
			// editBoxProcessName
			// 
			this.editBoxProcessName.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.editBoxProcessName.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.None;
			this.editBoxProcessName.FlatBorderColor = System.Drawing.SystemColors.ControlDark;
			this.editBoxProcessName.Location = new System.Drawing.Point(10, 101);
			this.editBoxProcessName.Name = "editBoxProcessName";
			this.editBoxProcessName.ReadOnly = true;
			this.editBoxProcessName.Size = new System.Drawing.Size(213, 20);
			this.editBoxProcessName.TabIndex = 32;
			this.editBoxProcessName.TabStop = false;
			// 
			// editBoxTemplate
			// 
			this.editBoxTemplate.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.editBoxTemplate.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.None;
			this.editBoxTemplate.FlatBorderColor = System.Drawing.SystemColors.ControlDark;
			this.editBoxTemplate.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.editBoxTemplate.Location = new System.Drawing.Point(10, 142);
			this.editBoxTemplate.Name = "editBoxTemplate";
			this.editBoxTemplate.ReadOnly = true;
			this.editBoxTemplate.Size = new System.Drawing.Size(232, 20);
			this.editBoxTemplate.TabIndex = 31;
			this.editBoxTemplate.TabStop = false;
			// 
			// editBoxTitlebarText
			// 
			this.editBoxTitlebarText.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.editBoxTitlebarText.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.None;
			this.editBoxTitlebarText.FlatBorderColor = System.Drawing.SystemColors.ControlDark;
			this.editBoxTitlebarText.Location = new System.Drawing.Point(10, 19);
			this.editBoxTitlebarText.Name = "editBoxTitlebarText";
			this.editBoxTitlebarText.Size = new System.Drawing.Size(213, 20);
			this.editBoxTitlebarText.TabIndex = 30;
			this.editBoxTitlebarText.TabStop = false;
			this.editBoxTitlebarText.TextChanged += new System.EventHandler(this.editBoxTitlebarText_TextChanged);
			// 
			// lblTemplate
			// 
			this.lblTemplate.AutoSize = true;
			this.lblTemplate.Location = new System.Drawing.Point(11, 125);
			this.lblTemplate.Name = "lblTemplate";
			this.lblTemplate.Size = new System.Drawing.Size(54, 13);
			this.lblTemplate.TabIndex = 30;
			this.lblTemplate.Text = "Template:";
			// 
			// lblWindow
			// 
			this.lblWindow.AutoSize = true;
			this.lblWindow.Location = new System.Drawing.Point(11, 84);
			this.lblWindow.Name = "lblWindow";
			this.lblWindow.Size = new System.Drawing.Size(49, 13);
			this.lblWindow.TabIndex = 20;
			this.lblWindow.Text = "Window:";
			// 
			// lblCondition
			// 
			this.lblCondition.AutoSize = true;
			this.lblCondition.Location = new System.Drawing.Point(11, 43);
			this.lblCondition.Name = "lblCondition";
			this.lblCondition.Size = new System.Drawing.Size(54, 13);
			this.lblCondition.TabIndex = 36;
			this.lblCondition.Text = "Condition:";
			// 
			// lblTitlebarText
			// 
			this.lblTitlebarText.AutoSize = true;
			this.lblTitlebarText.Location = new System.Drawing.Point(11, 2);
			this.lblTitlebarText.Name = "lblTitlebarText";
			this.lblTitlebarText.Size = new System.Drawing.Size(190, 13);
			this.lblTitlebarText.TabIndex = 25;
			this.lblTitlebarText.Text = "Titlebar Text (Use asterisk for wildcard)";
			// 
			// editBox1
			// 
			this.editBox1.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.editBox1.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.None;
			this.editBox1.FlatBorderColor = System.Drawing.SystemColors.ControlDark;
			this.editBox1.Location = new System.Drawing.Point(220, 101);
			this.editBox1.Name = "editBox1";
			this.editBox1.Size = new System.Drawing.Size(22, 20);
			this.editBox1.TabIndex = 37;
			this.editBox1.TabStop = false;
			// 
			// editBox2
			// 
			this.editBox2.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.editBox2.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.None;
			this.editBox2.FlatBorderColor = System.Drawing.SystemColors.ControlDark;
			this.editBox2.Location = new System.Drawing.Point(220, 19);
			this.editBox2.Name = "editBox2";
			this.editBox2.Size = new System.Drawing.Size(22, 20);
			this.editBox2.TabIndex = 38;
			this.editBox2.TabStop = false;
			// 
			// gridEX2
			// 
			this.gridEX2.Location = new System.Drawing.Point(9, 6);
			this.gridEX2.Name = "gridEX2";
			this.gridEX2.Size = new System.Drawing.Size(164, 164);
			this.gridEX2.TabIndex = 19;
			this.gridEX2.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
			this.gridEX2.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
			// 
			// lblTemplateMessage
			// 
			this.lblTemplateMessage.AutoEllipsis = true;
			this.lblTemplateMessage.ForeColor = System.Drawing.Color.Blue;
			this.lblTemplateMessage.Location = new System.Drawing.Point(181, 177);
			this.lblTemplateMessage.Name = "lblTemplateMessage";
			this.lblTemplateMessage.Size = new System.Drawing.Size(234, 13);
			this.lblTemplateMessage.TabIndex = 29;
			this.lblTemplateMessage.Visible = false;
			// 
			// uiTab1
			// 
			this.uiTab1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.uiTab1.FlatBorderColor = System.Drawing.Color.Transparent;
			this.uiTab1.Location = new System.Drawing.Point(0, 0);
			this.uiTab1.Name = "uiTab1";
			this.uiTab1.PageBorder = Janus.Windows.UI.Tab.PageBorder.None;
			this.uiTab1.Size = new System.Drawing.Size(450, 225);
			this.uiTab1.TabIndex = 0;
			this.uiTab1.TabPages.AddRange(new Janus.Windows.UI.Tab.UITabPage[] {
				this.uiTabPageWorking,
				this.uiTabPageWindow,
				this.uiTabPageMap,
				this.uiTabPageSave});
			this.uiTab1.TabStripAlignment = Janus.Windows.UI.Tab.TabStripAlignment.Right;
			this.uiTab1.VisualStyle = Janus.Windows.UI.Tab.TabVisualStyle.Office2003;
			this.uiTab1.SelectedTabChanged += new Janus.Windows.UI.Tab.TabEventHandler(this.uiTab1_SelectedTabChanged);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.lblWorking);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(450, 205);
			this.panel1.TabIndex = 0;
			// 
			// lblWorking
			// 
			this.lblWorking.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblWorking.Location = new System.Drawing.Point(0, 0);
			this.lblWorking.Name = "lblWorking";
			this.lblWorking.Size = new System.Drawing.Size(450, 205);
			this.lblWorking.TabIndex = 0;
			this.lblWorking.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "Top_Button_Help.gif");
			this.imageList1.Images.SetKeyName(1, "Top_Button_Help_Hilighted.gif");
			// 
			// toolTip2
			// 
			this.toolTip2.AutoPopDelay = 10000;
			this.toolTip2.InitialDelay = 250;
			this.toolTip2.ReshowDelay = 750;
			this.toolTip2.ToolTipTitle = "Mapping Element";
			this.toolTip2.Popup += new System.Windows.Forms.PopupEventHandler(this.toolTip2_Popup);
			// 
			// uiTabPageWorking
			// 
			this.uiTabPageWorking.Controls.Add(this.panel1);
			this.uiTabPageWorking.Location = new System.Drawing.Point(0, 0);
			this.uiTabPageWorking.Name = "uiTabPageWorking";
			this.uiTabPageWorking.Size = new System.Drawing.Size(450, 205);
			this.uiTabPageWorking.TabStop = true;
			this.uiTabPageWorking.Text = "Working";
			// 
			// uiTabPageWindow
			// 
			this.uiTabPageWindow.Controls.Add(this.panel4);
			this.uiTabPageWindow.Location = new System.Drawing.Point(0, 0);
			this.uiTabPageWindow.Name = "uiTabPageWindow";
			this.uiTabPageWindow.Size = new System.Drawing.Size(450, 205);
			this.uiTabPageWindow.TabStop = true;
			this.uiTabPageWindow.Text = "Window";
			// 
			// uiTabPageMap
			// 
			this.uiTabPageMap.Controls.Add(this.panel6);
			this.uiTabPageMap.Location = new System.Drawing.Point(0, 0);
			this.uiTabPageMap.Name = "uiTabPageMap";
			this.uiTabPageMap.Size = new System.Drawing.Size(450, 205);
			this.uiTabPageMap.TabStop = true;
			this.uiTabPageMap.Text = "Map";
			// 
			// uiTabPageSave
			// 
			this.uiTabPageSave.Controls.Add(this.panel7);
			this.uiTabPageSave.Location = new System.Drawing.Point(0, 0);
			this.uiTabPageSave.Name = "uiTabPageSave";
			this.uiTabPageSave.Size = new System.Drawing.Size(450, 205);
			this.uiTabPageSave.TabStop = true;
			this.uiTabPageSave.Text = "Save";
			// 
			// pathSelectorControl1
			// 
			this.pathSelectorControl1.AutoSize = true;
			this.pathSelectorControl1.BackColor = System.Drawing.Color.Transparent;
			this.pathSelectorControl1.FieldLabel = "Select A Field";
			this.pathSelectorControl1.FieldTooltip = "Drag To Begin";
			this.pathSelectorControl1.Font = new System.Drawing.Font("Tahoma", 8F);
			this.pathSelectorControl1.Location = new System.Drawing.Point(3, 1);
			this.pathSelectorControl1.Name = "pathSelectorControl1";
			this.pathSelectorControl1.Size = new System.Drawing.Size(113, 31);
			this.pathSelectorControl1.TabIndex = 19;
			this.pathSelectorControl1.WaitingLabel = "Waiting...";
			this.pathSelectorControl1.ZoneLabel = "Define A Zone";
			this.pathSelectorControl1.ZoneTooltip = "Click To Begin";
			this.pathSelectorControl1.PathChanged += new System.EventHandler(this.pathSelectorControl1_PathChanged);
			// 
			// uiTabPageScreenField
			// 
			this.uiTabPageScreenField.Controls.Add(this.uiGroupBoxScreenField);
			this.uiTabPageScreenField.Font = new System.Drawing.Font("Tahoma", 8F);
			this.uiTabPageScreenField.Image = ((System.Drawing.Image)(resources.GetObject("uiTabPageScreenField.Image")));
			this.uiTabPageScreenField.Location = new System.Drawing.Point(0, 0);
			this.uiTabPageScreenField.Name = "uiTabPageScreenField";
			this.uiTabPageScreenField.Size = new System.Drawing.Size(260, 128);
			this.uiTabPageScreenField.TabStop = true;
			this.uiTabPageScreenField.Text = " ScreenField        ";
			// 
			// uiTabPageConstant
			// 
			this.uiTabPageConstant.Controls.Add(this.uiGroupBox1);
			this.uiTabPageConstant.Font = new System.Drawing.Font("Tahoma", 8F);
			this.uiTabPageConstant.Location = new System.Drawing.Point(0, 0);
			this.uiTabPageConstant.Name = "uiTabPageConstant";
			this.uiTabPageConstant.Size = new System.Drawing.Size(260, 116);
			this.uiTabPageConstant.TabStop = true;
			this.uiTabPageConstant.Text = "Constant";
			// 
			// uiTabPageNone
			// 
			this.uiTabPageNone.Controls.Add(this.uiGroupBox2);
			this.uiTabPageNone.Location = new System.Drawing.Point(0, 0);
			this.uiTabPageNone.Name = "uiTabPageNone";
			this.uiTabPageNone.Size = new System.Drawing.Size(260, 110);
			this.uiTabPageNone.TabStop = true;
			this.uiTabPageNone.Text = "None";
			// 
			// screenFieldControl1
			// 
			this.screenFieldControl1.AutoSize = true;
			this.screenFieldControl1.BorderStyle = System.Drawing.SystemColors.ControlDark;
			this.screenFieldControl1.ConnectorLabel = "Connector:";
			this.screenFieldControl1.ExtractLabel = "Extract";
			this.screenFieldControl1.HilightLabel = "Hilight";
			this.screenFieldControl1.Location = new System.Drawing.Point(9, 8);
			this.screenFieldControl1.Name = "screenFieldControl1";
			this.screenFieldControl1.ParametersLabel = "Parameters";
			this.screenFieldControl1.PasteLabel = "Paste";
			this.screenFieldControl1.Size = new System.Drawing.Size(248, 118);
			this.screenFieldControl1.TabIndex = 0;
			this.screenFieldControl1.TestLabel = "Test:";
			this.screenFieldControl1.TypeLabel = "Type:";
			// 
			// hilighterDragControlWindow
			// 
			this.hilighterDragControlWindow.AllowDrop = true;
			this.hilighterDragControlWindow.BackColor = System.Drawing.Color.Transparent;
			this.hilighterDragControlWindow.HilightColor = System.Drawing.Color.Firebrick;
			this.hilighterDragControlWindow.Image = ((System.Drawing.Image)(resources.GetObject("hilighterDragControlWindow.Image")));
			this.hilighterDragControlWindow.Location = new System.Drawing.Point(72, 70);
			this.hilighterDragControlWindow.Name = "hilighterDragControlWindow";
			this.hilighterDragControlWindow.Size = new System.Drawing.Size(34, 34);
			this.hilighterDragControlWindow.TabIndex = 6;
			this.hilighterDragControlWindow.TrackComplete += new System.EventHandler(this.hilighterDragControlWindow_TrackComplete);
			this.hilighterDragControlWindow.TrackStarted += new System.EventHandler(this.hilighterDragControlWindow_TrackStarted);
			this.hilighterDragControlWindow.TrackQueryShow += new System.ComponentModel.CancelEventHandler(this.hilighterDragControlWindow_TrackQueryShow);
			// 
			// AppspaceWizardControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoSize = true;
			this.Controls.Add(this.uiTab1);
			this.Name = "AppspaceWizardControl";
			this.Size = new System.Drawing.Size(450, 225);
			this.panel7.ResumeLayout(false);
			this.panelSave.ResumeLayout(false);
			this.panelSave.PerformLayout();
			this.panel6.ResumeLayout(false);
			this.panelSelector.ResumeLayout(false);
			this.panelSelector.PerformLayout();
			this.panelRadios.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uiTabMap)).EndInit();
			this.uiTabMap.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBoxScreenField)).EndInit();
			this.uiGroupBoxScreenField.ResumeLayout(false);
			this.uiGroupBoxScreenField.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).EndInit();
			this.uiGroupBox1.ResumeLayout(false);
			this.uiGroupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox2)).EndInit();
			this.uiGroupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridEXMap)).EndInit();
			this.panel4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.panelWindowDetails.ResumeLayout(false);
			this.panelWindowDetails.PerformLayout();
			this.groupBoxPatternHelp.ResumeLayout(false);
			this.groupBoxPatternHelp.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxWindowAvailable)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxTitlebarTextAvail)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridEX2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uiTab1)).EndInit();
			this.uiTab1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.uiTabPageWorking.ResumeLayout(false);
			this.uiTabPageWindow.ResumeLayout(false);
			this.uiTabPageMap.ResumeLayout(false);
			this.uiTabPageSave.ResumeLayout(false);
			this.uiTabPageScreenField.ResumeLayout(false);
			this.uiTabPageConstant.ResumeLayout(false);
			this.uiTabPageNone.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Timer timer1;
		private Janus.Windows.UI.Tab.UITabPage uiTabPageSave;
		private System.Windows.Forms.Panel panel7;
		private System.Windows.Forms.Panel panelSave;
		private Janus.Windows.GridEX.EditControls.EditBox editBoxDescription;
		private System.Windows.Forms.Label lblDescription;
		private Janus.Windows.GridEX.EditControls.EditBox editBoxID;
		private System.Windows.Forms.Label lblAction;
		private System.Windows.Forms.Label lblApplication;
		private Janus.Windows.GridEX.EditControls.EditBox editBoxApplication;
		private Janus.Windows.UI.Tab.UITabPage uiTabPageMap;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.Panel panelSelector;
		private PathSelectorControl pathSelectorControl1;
		private System.Windows.Forms.Panel panelRadios;
		private Janus.Windows.EditControls.UIRadioButton radioConstant;
		private Janus.Windows.EditControls.UIRadioButton radioNoMapping;
		private Janus.Windows.EditControls.UIRadioButton radioScreenField;
		private Janus.Windows.UI.Tab.UITab uiTabMap;
		private Janus.Windows.UI.Tab.UITabPage uiTabPageScreenField;
		private Janus.Windows.EditControls.UIGroupBox uiGroupBoxScreenField;
		private ScreenFieldControl screenFieldControl1;
		private Janus.Windows.UI.Tab.UITabPage uiTabPageConstant;
		private Janus.Windows.EditControls.UIGroupBox uiGroupBox1;
		private System.Windows.Forms.Label lblConstantValue;
		private Janus.Windows.GridEX.EditControls.EditBox editBoxConstant;
		private Janus.Windows.UI.Tab.UITabPage uiTabPageNone;
		private Janus.Windows.EditControls.UIGroupBox uiGroupBox2;
		private System.Windows.Forms.Label lblNoMapping;
		private Janus.Windows.GridEX.GridEX gridEXMap;
		private Janus.Windows.UI.Tab.UITabPage uiTabPageWindow;
		private System.Windows.Forms.Panel panel4;
		private RenneVo.Core.Hilighting.TransparentHilighterDragControl hilighterDragControlWindow;
		private System.Windows.Forms.Label lblAnalyzing;
		private System.Windows.Forms.Label lblWindowMessage;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Panel panelWindowDetails;
		private System.Windows.Forms.PictureBox pictureBoxWindowAvailable;
		private System.Windows.Forms.PictureBox pictureBoxTitlebarTextAvail;
		private Janus.Windows.GridEX.EditControls.EditBox editBoxProcessName;
		private System.Windows.Forms.Label lblTemplate;
		private Janus.Windows.GridEX.EditControls.EditBox editBoxTemplate;
		private System.Windows.Forms.Label lblWindow;
		private System.Windows.Forms.Label lblTitlebarText;
		private Janus.Windows.GridEX.EditControls.EditBox editBoxTitlebarText;
		private Janus.Windows.GridEX.GridEX gridEX2;
		private Janus.Windows.UI.Tab.UITab uiTab1;
		private Janus.Windows.UI.Tab.UITabPage uiTabPageWorking;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblWorking;
		private System.Windows.Forms.Label lblTemplateMessage;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.GroupBox groupBoxPatternHelp;
		private System.Windows.Forms.Label lblPatternHelp;
		private System.Windows.Forms.LinkLabel lnkTemplateMessageURL;
		private System.Windows.Forms.Label lblCondition;
		private Janus.Windows.EditControls.UIComboBox cmbCondition;
		private Janus.Windows.GridEX.EditControls.EditBox editBox1;
		private Janus.Windows.GridEX.EditControls.EditBox editBox2;
		private System.Windows.Forms.ToolTip toolTip2;
	}
}
