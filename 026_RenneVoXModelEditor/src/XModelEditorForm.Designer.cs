namespace RenneVo.XModelEditor
{
    public partial class XModelEditorForm
    {
        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Janus.Windows.GridEX.GridEXLayout gridEXXModelElements_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XModelEditorForm));
            this.uiCommandManager1 = new Janus.Windows.UI.CommandBars.UICommandManager(this.components);
            this.BottomRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.uiCommandBar1 = new Janus.Windows.UI.CommandBars.UICommandBar();
            this.File1 = new Janus.Windows.UI.CommandBars.UICommand("CommandFile");
            this.CommandHelp1 = new Janus.Windows.UI.CommandBars.UICommand("CommandHelp");
            this.CommandFile = new Janus.Windows.UI.CommandBars.UICommand("CommandFile");
            this.CommandFileNew1 = new Janus.Windows.UI.CommandBars.UICommand("CommandFileNew");
            this.CommandFileOpen1 = new Janus.Windows.UI.CommandBars.UICommand("CommandFileOpen");
            this.Separator1 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.CommandFileSave1 = new Janus.Windows.UI.CommandBars.UICommand("CommandFileSave");
            this.CommandFileSaveAs1 = new Janus.Windows.UI.CommandBars.UICommand("CommandFileSaveAs");
            this.Separator3 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.CommandFileClose1 = new Janus.Windows.UI.CommandBars.UICommand("CommandFileClose");
            this.Separator2 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.CommandFileExit1 = new Janus.Windows.UI.CommandBars.UICommand("CommandFileExit");
            this.CommandFileSave = new Janus.Windows.UI.CommandBars.UICommand("CommandFileSave");
            this.CommandFileSaveAs = new Janus.Windows.UI.CommandBars.UICommand("CommandFileSaveAs");
            this.CommandFileNew = new Janus.Windows.UI.CommandBars.UICommand("CommandFileNew");
            this.CommandFileOpen = new Janus.Windows.UI.CommandBars.UICommand("CommandFileOpen");
            this.CommandFileExit = new Janus.Windows.UI.CommandBars.UICommand("CommandFileExit");
            this.CommandHelp = new Janus.Windows.UI.CommandBars.UICommand("CommandHelp");
            this.CommandHelpOnlineHelp1 = new Janus.Windows.UI.CommandBars.UICommand("CommandHelpOnlineHelp");
            this.CommandHelpAbout1 = new Janus.Windows.UI.CommandBars.UICommand("CommandHelpAbout");
            this.CommandHelpOnlineHelp = new Janus.Windows.UI.CommandBars.UICommand("CommandHelpOnlineHelp");
            this.CommandHelpAbout = new Janus.Windows.UI.CommandBars.UICommand("CommandHelpAbout");
            this.CommandFileClose = new Janus.Windows.UI.CommandBars.UICommand("CommandFileClose");
            this.LeftRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.RightRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.TopRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.uiGroupBox3323 = new Janus.Windows.EditControls.UIGroupBox();
            this.btnDn = new Janus.Windows.EditControls.UIButton();
            this.btnUp = new Janus.Windows.EditControls.UIButton();
            this.btnRemove = new Janus.Windows.EditControls.UIButton();
            this.btnAdd = new Janus.Windows.EditControls.UIButton();
            this.label3 = new System.Windows.Forms.Label();
            this.editBoxID = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label2 = new System.Windows.Forms.Label();
            this.editBoxDescription = new Janus.Windows.GridEX.EditControls.EditBox();
            this.gridEXXModelElements = new Janus.Windows.GridEX.GridEX();
            this.uiGroupBox1 = new Janus.Windows.EditControls.UIGroupBox();
            this.elementControl1 = new XModelElementControl();
            this.label1 = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.uiCommandManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiCommandBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).BeginInit();
            this.TopRebar1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox3323)).BeginInit();
            this.uiGroupBox3323.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridEXXModelElements)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).BeginInit();
            this.uiGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // uiCommandManager1
            // 
            this.uiCommandManager1.BottomRebar = this.BottomRebar1;
            this.uiCommandManager1.CommandBars.AddRange(new Janus.Windows.UI.CommandBars.UICommandBar[] {
            this.uiCommandBar1});
            this.uiCommandManager1.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.CommandFile,
            this.CommandFileSave,
            this.CommandFileSaveAs,
            this.CommandFileNew,
            this.CommandFileOpen,
            this.CommandFileExit,
            this.CommandHelp,
            this.CommandHelpOnlineHelp,
            this.CommandHelpAbout,
            this.CommandFileClose});
            this.uiCommandManager1.ContainerControl = this;
            this.uiCommandManager1.Id = new System.Guid("82ef942a-b5fe-4ca2-acdc-70b7a2b6461d");
            this.uiCommandManager1.LeftRebar = this.LeftRebar1;
            this.uiCommandManager1.RightRebar = this.RightRebar1;
            this.uiCommandManager1.TopRebar = this.TopRebar1;
            this.uiCommandManager1.UseThemes = false;
            this.uiCommandManager1.CommandClick += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.uiCommandManager1_CommandClick);
            this.uiCommandManager1.CommandPopup += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.uiCommandManager1_CommandPopup);
            // 
            // BottomRebar1
            // 
            this.BottomRebar1.CommandManager = this.uiCommandManager1;
            this.BottomRebar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.BottomRebar1.Location = new System.Drawing.Point(0, 0);
            this.BottomRebar1.Name = "BottomRebar1";
            this.BottomRebar1.Size = new System.Drawing.Size(0, 0);
            // 
            // uiCommandBar1
            // 
            this.uiCommandBar1.AllowClose = Janus.Windows.UI.InheritableBoolean.False;
            this.uiCommandBar1.AllowCustomize = Janus.Windows.UI.InheritableBoolean.False;
            this.uiCommandBar1.AllowMerge = Janus.Windows.UI.InheritableBoolean.False;
            this.uiCommandBar1.CommandBarType = Janus.Windows.UI.CommandBars.CommandBarType.Menu;
            this.uiCommandBar1.CommandManager = this.uiCommandManager1;
            this.uiCommandBar1.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.File1,
            this.CommandHelp1});
            this.uiCommandBar1.Key = "CommandBar1";
            this.uiCommandBar1.Location = new System.Drawing.Point(0, 0);
            this.uiCommandBar1.Name = "uiCommandBar1";
            this.uiCommandBar1.RowIndex = 0;
            this.uiCommandBar1.ShowAddRemoveButton = Janus.Windows.UI.InheritableBoolean.False;
            this.uiCommandBar1.ShowCustomizeButton = Janus.Windows.UI.InheritableBoolean.False;
            this.uiCommandBar1.Size = new System.Drawing.Size(576, 26);
            this.uiCommandBar1.Text = "CommandBar1";
            this.uiCommandBar1.UseThemes = Janus.Windows.UI.InheritableBoolean.False;
            this.uiCommandBar1.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // File1
            // 
            this.File1.Key = "CommandFile";
            this.File1.Name = "File1";
            // 
            // CommandHelp1
            // 
            this.CommandHelp1.Key = "CommandHelp";
            this.CommandHelp1.Name = "CommandHelp1";
            // 
            // CommandFile
            // 
            this.CommandFile.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.CommandFileNew1,
            this.CommandFileOpen1,
            this.Separator1,
            this.CommandFileSave1,
            this.CommandFileSaveAs1,
            this.Separator3,
            this.CommandFileClose1,
            this.Separator2,
            this.CommandFileExit1});
            this.CommandFile.Key = "CommandFile";
            this.CommandFile.Name = "CommandFile";
            this.CommandFile.Text = "&File";
            // 
            // CommandFileNew1
            // 
            this.CommandFileNew1.Key = "CommandFileNew";
            this.CommandFileNew1.Name = "CommandFileNew1";
            // 
            // CommandFileOpen1
            // 
            this.CommandFileOpen1.Key = "CommandFileOpen";
            this.CommandFileOpen1.Name = "CommandFileOpen1";
            this.CommandFileOpen1.Text = "&Open...";
            // 
            // Separator1
            // 
            this.Separator1.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator1.Key = "Separator";
            this.Separator1.Name = "Separator1";
            // 
            // CommandFileSave1
            // 
            this.CommandFileSave1.Key = "CommandFileSave";
            this.CommandFileSave1.Name = "CommandFileSave1";
            // 
            // CommandFileSaveAs1
            // 
            this.CommandFileSaveAs1.Key = "CommandFileSaveAs";
            this.CommandFileSaveAs1.Name = "CommandFileSaveAs1";
            // 
            // Separator3
            // 
            this.Separator3.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator3.Key = "Separator";
            this.Separator3.Name = "Separator3";
            // 
            // CommandFileClose1
            // 
            this.CommandFileClose1.Key = "CommandFileClose";
            this.CommandFileClose1.Name = "CommandFileClose1";
            // 
            // Separator2
            // 
            this.Separator2.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator2.Key = "Separator";
            this.Separator2.Name = "Separator2";
            // 
            // CommandFileExit1
            // 
            this.CommandFileExit1.Key = "CommandFileExit";
            this.CommandFileExit1.Name = "CommandFileExit1";
            // 
            // CommandFileSave
            // 
            this.CommandFileSave.Key = "CommandFileSave";
            this.CommandFileSave.Name = "CommandFileSave";
            this.CommandFileSave.Text = "&Save";
            // 
            // CommandFileSaveAs
            // 
            this.CommandFileSaveAs.Key = "CommandFileSaveAs";
            this.CommandFileSaveAs.Name = "CommandFileSaveAs";
            this.CommandFileSaveAs.Text = "Save &As";
            // 
            // CommandFileNew
            // 
            this.CommandFileNew.Key = "CommandFileNew";
            this.CommandFileNew.Name = "CommandFileNew";
            this.CommandFileNew.Text = "&New";
            // 
            // CommandFileOpen
            // 
            this.CommandFileOpen.Key = "CommandFileOpen";
            this.CommandFileOpen.Name = "CommandFileOpen";
            this.CommandFileOpen.Text = "&Open";
            // 
            // CommandFileExit
            // 
            this.CommandFileExit.Key = "CommandFileExit";
            this.CommandFileExit.Name = "CommandFileExit";
            this.CommandFileExit.Text = "E&xit";
            // 
            // CommandHelp
            // 
            this.CommandHelp.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.CommandHelpOnlineHelp1,
            this.CommandHelpAbout1});
            this.CommandHelp.Key = "CommandHelp";
            this.CommandHelp.Name = "CommandHelp";
            this.CommandHelp.Text = "&Help";
            // 
            // CommandHelpOnlineHelp1
            // 
            this.CommandHelpOnlineHelp1.Key = "CommandHelpOnlineHelp";
            this.CommandHelpOnlineHelp1.Name = "CommandHelpOnlineHelp1";
            this.CommandHelpOnlineHelp1.Shortcut = System.Windows.Forms.Shortcut.F1;
            // 
            // CommandHelpAbout1
            // 
            this.CommandHelpAbout1.Key = "CommandHelpAbout";
            this.CommandHelpAbout1.Name = "CommandHelpAbout1";
            // 
            // CommandHelpOnlineHelp
            // 
            this.CommandHelpOnlineHelp.Key = "CommandHelpOnlineHelp";
            this.CommandHelpOnlineHelp.Name = "CommandHelpOnlineHelp";
            this.CommandHelpOnlineHelp.Text = "&Help";
            // 
            // CommandHelpAbout
            // 
            this.CommandHelpAbout.Key = "CommandHelpAbout";
            this.CommandHelpAbout.Name = "CommandHelpAbout";
            this.CommandHelpAbout.Text = "&About";
            // 
            // CommandFileClose
            // 
            this.CommandFileClose.Key = "CommandFileClose";
            this.CommandFileClose.Name = "CommandFileClose";
            this.CommandFileClose.Text = "&Close";
            // 
            // LeftRebar1
            // 
            this.LeftRebar1.CommandManager = this.uiCommandManager1;
            this.LeftRebar1.Dock = System.Windows.Forms.DockStyle.Left;
            this.LeftRebar1.Location = new System.Drawing.Point(0, 0);
            this.LeftRebar1.Name = "LeftRebar1";
            this.LeftRebar1.Size = new System.Drawing.Size(0, 0);
            // 
            // RightRebar1
            // 
            this.RightRebar1.CommandManager = this.uiCommandManager1;
            this.RightRebar1.Dock = System.Windows.Forms.DockStyle.Right;
            this.RightRebar1.Location = new System.Drawing.Point(0, 0);
            this.RightRebar1.Name = "RightRebar1";
            this.RightRebar1.Size = new System.Drawing.Size(0, 0);
            // 
            // TopRebar1
            // 
            this.TopRebar1.CommandBars.AddRange(new Janus.Windows.UI.CommandBars.UICommandBar[] {
            this.uiCommandBar1});
            this.TopRebar1.CommandManager = this.uiCommandManager1;
            this.TopRebar1.Controls.Add(this.uiCommandBar1);
            this.TopRebar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopRebar1.Location = new System.Drawing.Point(0, 0);
            this.TopRebar1.Name = "TopRebar1";
            this.TopRebar1.Size = new System.Drawing.Size(576, 26);
            // 
            // uiGroupBox3323
            // 
            this.uiGroupBox3323.BackgroundStyle = Janus.Windows.EditControls.BackgroundStyle.Panel;
            this.uiGroupBox3323.Controls.Add(this.btnDn);
            this.uiGroupBox3323.Controls.Add(this.btnUp);
            this.uiGroupBox3323.Controls.Add(this.btnRemove);
            this.uiGroupBox3323.Controls.Add(this.btnAdd);
            this.uiGroupBox3323.Controls.Add(this.label3);
            this.uiGroupBox3323.Controls.Add(this.editBoxID);
            this.uiGroupBox3323.Controls.Add(this.label2);
            this.uiGroupBox3323.Controls.Add(this.editBoxDescription);
            this.uiGroupBox3323.Controls.Add(this.gridEXXModelElements);
            this.uiGroupBox3323.Controls.Add(this.uiGroupBox1);
            this.uiGroupBox3323.Controls.Add(this.label1);
            this.uiGroupBox3323.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uiGroupBox3323.FrameStyle = Janus.Windows.EditControls.FrameStyle.None;
            this.uiGroupBox3323.Location = new System.Drawing.Point(0, 26);
            this.uiGroupBox3323.Name = "uiGroupBox3323";
            this.uiGroupBox3323.Size = new System.Drawing.Size(576, 374);
            this.uiGroupBox3323.TabIndex = 6;
            this.uiGroupBox3323.UseThemes = false;
            this.uiGroupBox3323.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.VS2005;
            // 
            // btnDn
            // 
            this.btnDn.Enabled = false;
            this.btnDn.HighlightActiveButton = false;
            this.btnDn.Location = new System.Drawing.Point(84, 342);
            this.btnDn.Name = "btnDn";
            this.btnDn.Size = new System.Drawing.Size(76, 23);
            this.btnDn.TabIndex = 13;
            this.btnDn.Text = "Move Down";
            this.btnDn.UseThemes = false;
            this.btnDn.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.btnDn.Click += new System.EventHandler(this.btnDn_Click);
            // 
            // btnUp
            // 
            this.btnUp.Enabled = false;
            this.btnUp.HighlightActiveButton = false;
            this.btnUp.Location = new System.Drawing.Point(84, 318);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(76, 23);
            this.btnUp.TabIndex = 12;
            this.btnUp.Text = "Move Up";
            this.btnUp.UseThemes = false;
            this.btnUp.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Enabled = false;
            this.btnRemove.HighlightActiveButton = false;
            this.btnRemove.Location = new System.Drawing.Point(8, 342);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(76, 23);
            this.btnRemove.TabIndex = 3;
            this.btnRemove.Text = "Remove";
            this.btnRemove.UseThemes = false;
            this.btnRemove.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Enabled = false;
            this.btnAdd.HighlightActiveButton = false;
            this.btnAdd.Location = new System.Drawing.Point(8, 318);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(76, 23);
            this.btnAdd.TabIndex = 2;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseThemes = false;
            this.btnAdd.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(22, 13);
            this.label3.TabIndex = 10;
            this.label3.Text = "ID:";
            // 
            // editBoxID
            // 
            this.editBoxID.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.None;
            this.editBoxID.Enabled = false;
            this.editBoxID.Location = new System.Drawing.Point(80, 16);
            this.editBoxID.Name = "editBoxID";
            this.editBoxID.Size = new System.Drawing.Size(162, 20);
            this.editBoxID.TabIndex = 0;
            this.editBoxID.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.editBoxID.VisualStyle = Janus.Windows.GridEX.VisualStyle.VS2005;
            this.editBoxID.TextChanged += new System.EventHandler(this.editBoxID_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "Description:";
            // 
            // editBoxDescription
            // 
            this.editBoxDescription.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.None;
            this.editBoxDescription.Enabled = false;
            this.editBoxDescription.Location = new System.Drawing.Point(80, 40);
            this.editBoxDescription.Multiline = true;
            this.editBoxDescription.Name = "editBoxDescription";
            this.editBoxDescription.Size = new System.Drawing.Size(464, 56);
            this.editBoxDescription.TabIndex = 1;
            this.editBoxDescription.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.editBoxDescription.VisualStyle = Janus.Windows.GridEX.VisualStyle.VS2005;
            this.editBoxDescription.TextChanged += new System.EventHandler(this.editBoxDescription_TextChanged);
            // 
            // gridEXXModelElements
            // 
            this.gridEXXModelElements.BackColor = System.Drawing.SystemColors.ControlLight;
            this.gridEXXModelElements.BlendColor = System.Drawing.SystemColors.ControlLight;
            this.gridEXXModelElements.ColumnAutoResize = true;
            this.gridEXXModelElements.ColumnHeaders = Janus.Windows.GridEX.InheritableBoolean.False;
            gridEXXModelElements_DesignTimeLayout.LayoutString = resources.GetString("gridEXXModelElements_DesignTimeLayout.LayoutString");
            this.gridEXXModelElements.DesignTimeLayout = gridEXXModelElements_DesignTimeLayout;
            this.gridEXXModelElements.Enabled = false;
            this.gridEXXModelElements.GridLines = Janus.Windows.GridEX.GridLines.None;
            this.gridEXXModelElements.GroupByBoxVisible = false;
            this.gridEXXModelElements.HideSelection = Janus.Windows.GridEX.HideSelection.HighlightInactive;
            this.gridEXXModelElements.Location = new System.Drawing.Point(8, 128);
            this.gridEXXModelElements.Name = "gridEXXModelElements";
            this.gridEXXModelElements.Size = new System.Drawing.Size(152, 186);
            this.gridEXXModelElements.TabIndex = 6;
            this.gridEXXModelElements.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
            this.gridEXXModelElements.VisualStyle = Janus.Windows.GridEX.VisualStyle.VS2005;
            this.gridEXXModelElements.SelectionChanged += new System.EventHandler(this.gridEXXModelElements_SelectionChanged);
            // 
            // uiGroupBox1
            // 
            this.uiGroupBox1.BackColor = System.Drawing.Color.Transparent;
            this.uiGroupBox1.Controls.Add(this.elementControl1);
            this.uiGroupBox1.Location = new System.Drawing.Point(168, 104);
            this.uiGroupBox1.Name = "uiGroupBox1";
            this.uiGroupBox1.Size = new System.Drawing.Size(400, 261);
            this.uiGroupBox1.TabIndex = 5;
            this.uiGroupBox1.Text = "Element Detail";
            this.uiGroupBox1.UseThemes = false;
            this.uiGroupBox1.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.VS2005;
            // 
            // elementControl1
            // 
            this.elementControl1.AutoSize = true;
            this.elementControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementControl1.Enabled = false;
            this.elementControl1.Location = new System.Drawing.Point(3, 16);
            this.elementControl1.Margin = new System.Windows.Forms.Padding(4);
            this.elementControl1.Name = "elementControl1";
            this.elementControl1.Size = new System.Drawing.Size(394, 242);
            this.elementControl1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(8, 104);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 16);
            this.label1.TabIndex = 11;
            this.label1.Text = "Elements:";
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // XModelEditorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(576, 400);
            this.Controls.Add(this.uiGroupBox3323);
            this.Controls.Add(this.TopRebar1);
            this.Font = new System.Drawing.Font("Tahoma", 8F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "XModelEditorForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "XModel Editor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.XModelEditorForm_FormClosing);
            this.Load += new System.EventHandler(this.XModelEditorForm_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.XModelEditorForm_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.uiCommandManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiCommandBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).EndInit();
            this.TopRebar1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox3323)).EndInit();
            this.uiGroupBox3323.ResumeLayout(false);
            this.uiGroupBox3323.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridEXXModelElements)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).EndInit();
            this.uiGroupBox1.ResumeLayout(false);
            this.uiGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
