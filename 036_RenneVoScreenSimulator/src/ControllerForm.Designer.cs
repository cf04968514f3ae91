using System.ComponentModel;
using System.Windows.Forms;
using Janus.Windows.UI.CommandBars;
    
#pragma warning disable 0114

#pragma warning disable 0108

#pragma warning disable 0108

namespace RenneVo.ScreenSimulator
{
    partial class ControllerForm
    {
        #pragma warning disable 0169
        #pragma warning restore 0169

        /// Required designer variable.
        private IContainer components = null;
        private PropertyGrid propertyGrid1;
        private UICommandManager uiCommandManager1;
        private UIRebar BottomRebar1;
        private UICommand CommandAddField;
        private UIRebar LeftRebar1;
        private UIRebar RightRebar1;
        private UIRebar TopRebar1;
        private UICommand CommandCopy1;
        private UICommandBar uiCommandBar1;
        private UICommand CommandFile1;
        private UICommand CommandAction1;
        private UICommandBar uiCommandBar2;
        private UICommand CommandNew2;
        private UICommand CommandOpen2;
        private UICommand CommandSave2;
        private UICommand Separator3;
        private UICommand CommandAddField2;
        private UICommand CommandDeleteField2;
        private UICommand Separator4;
        private UICommand CommandRun1;
        private UICommand Separator5;
        private UICommand CommandCombo1;
        private UICommand CommandCopyField1;
        private UICommand CommandCopyField;
        private UICommand CommandCombo;
        private UICommand CommandNew;
        private UICommand CommandOpen;
        private UICommand CommandSave;
        private UICommand CommandSaveAs;
        private UICommand CommandDeleteField;
        private UICommand CommandRun;
        private UICommand CommandFile;
        private UICommand CommandNew1;
        private UICommand CommandOpen1;
        private UICommand Separator1;
        private UICommand CommandSave1;
        private UICommand CommandSaveAs1;
        private UICommand Separator2;
        private UICommand CommandRun2;
        private UICommand Separator6;
        private UICommand CommandExit1;
        private UICommand CommandExit;
        private ImageList imageList1;
        private UICommand CommandAddNav;
        private UICommand CommandAddNav3;
        private UICommand CommandAction;
        private UICommand CommandAddField1;
        private UICommand CommandAddNav1;
        private UICommand CommandCopyField2;
        private UICommand CommandDeleteField1;

        /// Clean up any resources being used.
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// Required method for Designer support - do not modify
        /// with the code editor.
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControllerForm));
            propertyGrid1 = new PropertyGrid();
            uiCommandManager1 = new UICommandManager(this.components);
            this.BottomRebar1 = new UIRebar();
            uiCommandBar1 = new UICommandBar();
            CommandFile1 = new UICommand("CommandFile");
            CommandAction1 = new UICommand("CommandAction");
            uiCommandBar2 = new UICommandBar();
            CommandNew2 = new UICommand("CommandNew");
            CommandOpen2 = new UICommand("CommandOpen");
            CommandSave2 = new UICommand("CommandSave");
            Separator3 = new UICommand("Separator");
            CommandAddField2 = new UICommand("CommandAddField");
            CommandAddNav3 = new UICommand("CommandAddNav");
            CommandDeleteField2 = new UICommand("CommandDeleteField");
            CommandCopyField1 = new UICommand("CommandCopyField");
            Separator4 = new UICommand("Separator");
            CommandRun1 = new UICommand("CommandRun");
            Separator5 = new UICommand("Separator");
            CommandCombo1 = new UICommand("CommandCombo");
            this.imageList1 = new ImageList(this.components);
            this.CommandAddField = new UICommand("CommandAddField");
            this.CommandNew = new UICommand("CommandNew");
            this.CommandOpen = new UICommand("CommandOpen");
            this.CommandSave = new UICommand("CommandSave");
            this.CommandSaveAs = new UICommand("CommandSaveAs");
            this.CommandDeleteField = new UICommand("CommandDeleteField");
            this.CommandRun = new UICommand("CommandRun");
            this.CommandCombo = new UICommand("CommandCombo");
            this.CommandFile = new UICommand("CommandFile");
            this.CommandNew1 = new UICommand("CommandNew");
            this.CommandOpen1 = new UICommand("CommandOpen");
            this.Separator1 = new UICommand("Separator");
            this.CommandSave1 = new UICommand("CommandSave");
            this.CommandSaveAs1 = new UICommand("CommandSaveAs");
            this.Separator2 = new UICommand("Separator");
            this.CommandRun2 = new UICommand("CommandRun");
            this.Separator6 = new UICommand("Separator");
            this.CommandExit1 = new UICommand("CommandExit");
            this.CommandExit = new UICommand("CommandExit");
            this.CommandCopyField = new UICommand("CommandCopyField");
            this.CommandAddNav = new UICommand("CommandAddNav");
            this.CommandAction = new UICommand("CommandAction");
            this.CommandAddField1 = new UICommand("CommandAddField");
            this.CommandAddNav1 = new UICommand("CommandAddNav");
            this.CommandCopyField2 = new UICommand("CommandCopyField");
            this.CommandDeleteField1 = new UICommand("CommandDeleteField");
            this.LeftRebar1 = new UIRebar();
            this.RightRebar1 = new UIRebar();
            this.TopRebar1 = new UIRebar();
            ((System.ComponentModel.ISupportInitialize)(this.uiCommandManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(uiCommandBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(uiCommandBar2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).BeginInit();
            this.TopRebar1.SuspendLayout();
            this.SuspendLayout();
            
            propertyGrid1.BackColor = System.Drawing.SystemColors.Control;
            propertyGrid1.Dock = DockStyle.Fill;
            propertyGrid1.Location = new System.Drawing.Point(1, 57);
            propertyGrid1.Name = "propertyGrid1";
            propertyGrid1.Size = new System.Drawing.Size(342, 260);
            propertyGrid1.TabIndex = 0;
            propertyGrid1.ToolbarVisible = false;
            
            uiCommandManager1.BottomRebar = this.BottomRebar1;
            uiCommandManager1.CommandBars.AddRange(new UICommandBar[] {
            uiCommandBar1,
            uiCommandBar2});
            uiCommandManager1.Commands.AddRange(new UICommand[] {
            this.CommandAddField,
            this.CommandNew,
            this.CommandOpen,
            this.CommandSave,
            this.CommandSaveAs,
            this.CommandDeleteField,
            this.CommandRun,
            this.CommandCombo,
            this.CommandFile,
            this.CommandExit,
            this.CommandCopyField,
            this.CommandAddNav,
            this.CommandAction});
            uiCommandManager1.ContainerControl = this;
            uiCommandManager1.Id = new System.Guid("0960d2c3-a211-4b7f-acee-0ca1657cf098");
            uiCommandManager1.ImageList = this.imageList1;
            uiCommandManager1.LeftRebar = this.LeftRebar1;
            uiCommandManager1.RightRebar = this.RightRebar1;
            uiCommandManager1.TopRebar = this.TopRebar1;
            uiCommandManager1.UseThemes = false;
            uiCommandManager1.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            uiCommandManager1.CommandClick += new CommandEventHandler(uiCommandManager1_CommandClick);
            
            this.BottomRebar1.CommandManager = uiCommandManager1;
            this.BottomRebar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.BottomRebar1.Location = new System.Drawing.Point(1, 297);
            this.BottomRebar1.Name = "BottomRebar1";
            this.BottomRebar1.Size = new System.Drawing.Size(322, 0);
            
            uiCommandBar1.AllowClose = Janus.Windows.UI.InheritableBoolean.False;
            uiCommandBar1.AllowCustomize = Janus.Windows.UI.InheritableBoolean.False;
            uiCommandBar1.AllowMerge = Janus.Windows.UI.InheritableBoolean.False;
            uiCommandBar1.CommandBarType = CommandBarType.Menu;
            uiCommandBar1.CommandManager = uiCommandManager1;
            uiCommandBar1.Commands.AddRange(new UICommand[] {
            CommandFile1,
            CommandAction1});
            uiCommandBar1.FullRow = true;
            uiCommandBar1.Key = "CommandBar1";
            uiCommandBar1.Location = new System.Drawing.Point(0, 0);
            uiCommandBar1.Name = "uiCommandBar1";
            uiCommandBar1.RowIndex = 0;
            uiCommandBar1.ShowAddRemoveButton = Janus.Windows.UI.InheritableBoolean.False;
            uiCommandBar1.ShowCustomizeButton = Janus.Windows.UI.InheritableBoolean.False;
            uiCommandBar1.ShowToolTips = Janus.Windows.UI.InheritableBoolean.True;
            uiCommandBar1.Size = new System.Drawing.Size(342, 28);
            uiCommandBar1.Text = "CommandBar1";
            uiCommandBar1.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            uiCommandBar1.Wrappable = Janus.Windows.UI.InheritableBoolean.False;
            
            CommandFile1.Key = "CommandFile";
            CommandFile1.Name = "CommandFile1";
            
            CommandAction1.Key = "CommandAction";
            CommandAction1.Name = "CommandAction1";
            
            uiCommandBar2.AllowClose = Janus.Windows.UI.InheritableBoolean.False;
            uiCommandBar2.AllowCustomize = Janus.Windows.UI.InheritableBoolean.False;
            uiCommandBar2.AllowMerge = Janus.Windows.UI.InheritableBoolean.False;
            uiCommandBar2.CommandManager = uiCommandManager1;
            uiCommandBar2.Commands.AddRange(new UICommand[] {
            CommandNew2,
            CommandOpen2,
            CommandSave2,
            Separator3,
            CommandAddField2,
            CommandAddNav3,
            CommandDeleteField2,
            CommandCopyField1,
            Separator4,
            CommandRun1,
            Separator5,
            CommandCombo1});
            uiCommandBar2.FullRow = true;
            uiCommandBar2.ImageList = this.imageList1;
            uiCommandBar2.Key = "CommandBar2";
            uiCommandBar2.LargeImageList = this.imageList1;
            uiCommandBar2.Location = new System.Drawing.Point(0, 28);
            uiCommandBar2.Name = "uiCommandBar2";
            uiCommandBar2.RowIndex = 1;
            uiCommandBar2.ShowAddRemoveButton = Janus.Windows.UI.InheritableBoolean.False;
            uiCommandBar2.ShowCustomizeButton = Janus.Windows.UI.InheritableBoolean.False;
            uiCommandBar2.ShowToolTips = Janus.Windows.UI.InheritableBoolean.True;
            uiCommandBar2.Size = new System.Drawing.Size(342, 28);
            uiCommandBar2.Text = "CommandBar2";
            uiCommandBar2.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            uiCommandBar2.Wrappable = Janus.Windows.UI.InheritableBoolean.False;
            
            CommandNew2.Key = "CommandNew";
            CommandNew2.Name = "CommandNew2";
            
            CommandOpen2.Key = "CommandOpen";
            CommandOpen2.Name = "CommandOpen2";
            
            CommandSave2.Key = "CommandSave";
            CommandSave2.Name = "CommandSave2";
            
            Separator3.CommandType = CommandType.Separator;
            Separator3.Key = "Separator";
            Separator3.Name = "Separator3";
            
            CommandAddField2.Key = "CommandAddField";
            CommandAddField2.Name = "CommandAddField2";
            
            CommandAddNav3.Key = "CommandAddNav";
            CommandAddNav3.Name = "CommandAddNav3";
            
            CommandDeleteField2.Key = "CommandDeleteField";
            CommandDeleteField2.Name = "CommandDeleteField2";
            
            CommandCopyField1.Key = "CommandCopyField";
            CommandCopyField1.Name = "CommandCopyField1";
            
            Separator4.CommandType = CommandType.Separator;
            Separator4.Key = "Separator";
            Separator4.Name = "Separator4";
            
            CommandRun1.Key = "CommandRun";
            CommandRun1.Name = "CommandRun1";
            
            Separator5.CommandType = CommandType.Separator;
            Separator5.Key = "Separator";
            Separator5.Name = "Separator5";
            
            CommandCombo1.Key = "CommandCombo";
            CommandCombo1.Name = "CommandCombo1";
            
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Run.png");
            this.imageList1.Images.SetKeyName(1, "DeleteField.ico");
            this.imageList1.Images.SetKeyName(2, "AddField.ico");
            this.imageList1.Images.SetKeyName(3, "CopyField.ico");
            this.imageList1.Images.SetKeyName(4, "FileSave.ico");
            this.imageList1.Images.SetKeyName(5, "FileNew.ico");
            this.imageList1.Images.SetKeyName(6, "FileOpen.ico");
            this.imageList1.Images.SetKeyName(7, "AddField.PNG");
            this.imageList1.Images.SetKeyName(8, "Open.png");
            this.imageList1.Images.SetKeyName(9, "Copy_a_Field.png");
            this.imageList1.Images.SetKeyName(10, "Run.png");
            this.imageList1.Images.SetKeyName(11, "Copy_a_Field.png");
            this.imageList1.Images.SetKeyName(12, "Save.png");
            this.imageList1.Images.SetKeyName(13, "New.png");
            this.imageList1.Images.SetKeyName(14, "Add_a_-Field.png");
            this.imageList1.Images.SetKeyName(15, "Delete_a_Field.png");
            this.imageList1.Images.SetKeyName(16, "AddField.ico");
            this.imageList1.Images.SetKeyName(17, "DeleteField.ico");
            this.imageList1.Images.SetKeyName(18, "CopyField.ico");
            this.imageList1.Images.SetKeyName(19, "CopyField.ico");
            this.imageList1.Images.SetKeyName(20, "AddNav.ico");
            this.imageList1.Images.SetKeyName(21, "AddField.ico");
            
            this.CommandAddField.CommandStyle = CommandStyle.ImageOnly;
            this.CommandAddField.ImageIndex = 21;
            this.CommandAddField.Key = "CommandAddField";
            this.CommandAddField.Name = "CommandAddField";
            this.CommandAddField.Text = "Add &Field";
            this.CommandAddField.ToolTipText = "Add Field To Screen";
            
            this.CommandNew.CommandStyle = CommandStyle.ImageOnly;
            this.CommandNew.ImageIndex = 5;
            this.CommandNew.Key = "CommandNew";
            this.CommandNew.Name = "CommandNew";
            this.CommandNew.Text = "&New";
            this.CommandNew.ToolTipText = "New";
            
            this.CommandOpen.CommandStyle = CommandStyle.ImageOnly;
            this.CommandOpen.ImageIndex = 6;
            this.CommandOpen.Key = "CommandOpen";
            this.CommandOpen.Name = "CommandOpen";
            this.CommandOpen.Text = "&Open";
            this.CommandOpen.ToolTipText = "Open";
            
            this.CommandSave.CommandStyle = CommandStyle.ImageOnly;
            this.CommandSave.ImageIndex = 4;
            this.CommandSave.Key = "CommandSave";
            this.CommandSave.Name = "CommandSave";
            this.CommandSave.Text = "&Save";
            this.CommandSave.ToolTipText = "Save";
            
            this.CommandSaveAs.CommandStyle = CommandStyle.ImageOnly;
            this.CommandSaveAs.Key = "CommandSaveAs";
            this.CommandSaveAs.Name = "CommandSaveAs";
            this.CommandSaveAs.Text = "Save &As";
            this.CommandSaveAs.ToolTipText = "Save As";
            
            this.CommandDeleteField.CommandStyle = CommandStyle.ImageOnly;
            this.CommandDeleteField.ImageIndex = 1;
            this.CommandDeleteField.Key = "CommandDeleteField";
            this.CommandDeleteField.Name = "CommandDeleteField";
            this.CommandDeleteField.Text = "&Delete";
            this.CommandDeleteField.ToolTipText = "Delete selected field";
            
            this.CommandRun.CommandStyle = CommandStyle.ImageOnly;
            this.CommandRun.ImageIndex = 0;
            this.CommandRun.Key = "CommandRun";
            this.CommandRun.Name = "CommandRun";
            this.CommandRun.Shortcut = System.Windows.Forms.Shortcut.F5;
            this.CommandRun.Text = "Run Simulation";
            this.CommandRun.ToolTipText = "Run this Simulation";
            
            this.CommandCombo.AllowCustomizeCommands = Janus.Windows.UI.InheritableBoolean.False;
            this.CommandCombo.CommandType = CommandType.Control;
            this.CommandCombo.ControlWidth = 120;
            this.CommandCombo.IsEditableControl = Janus.Windows.UI.InheritableBoolean.True;
            this.CommandCombo.Key = "CommandCombo";
            this.CommandCombo.Name = "CommandCombo";
            this.CommandCombo.ToolTipText = "Select screen or field to edit properties";
            
            this.CommandFile.Commands.AddRange(new UICommand[] {
            this.CommandNew1,
            this.CommandOpen1,
            this.Separator1,
            this.CommandSave1,
            this.CommandSaveAs1,
            this.Separator2,
            this.CommandRun2,
            this.Separator6,
            this.CommandExit1});
            this.CommandFile.Key = "CommandFile";
            this.CommandFile.Name = "CommandFile";
            this.CommandFile.Text = "&File";
            
            this.CommandNew1.Key = "CommandNew";
            this.CommandNew1.Name = "CommandNew1";
            
            this.CommandOpen1.Key = "CommandOpen";
            this.CommandOpen1.Name = "CommandOpen1";
            
            this.Separator1.CommandType = CommandType.Separator;
            this.Separator1.Key = "Separator";
            this.Separator1.Name = "Separator1";
            
            this.CommandSave1.Key = "CommandSave";
            this.CommandSave1.Name = "CommandSave1";
            
            this.CommandSaveAs1.Key = "CommandSaveAs";
            this.CommandSaveAs1.Name = "CommandSaveAs1";
            
            this.Separator2.CommandType = CommandType.Separator;
            this.Separator2.Key = "Separator";
            this.Separator2.Name = "Separator2";
            
            this.CommandRun2.Key = "CommandRun";
            this.CommandRun2.Name = "CommandRun2";
            
            this.Separator6.CommandType = CommandType.Separator;
            this.Separator6.Key = "Separator";
            this.Separator6.Name = "Separator6";
            
            this.CommandExit1.Key = "CommandExit";
            this.CommandExit1.Name = "CommandExit1";
            
            this.CommandExit.Key = "CommandExit";
            this.CommandExit.Name = "CommandExit";
            this.CommandExit.Text = "E&xit";
            
            this.CommandCopyField.CommandStyle = CommandStyle.ImageOnly;
            this.CommandCopyField.ImageIndex = 3;
            this.CommandCopyField.Key = "CommandCopyField";
            this.CommandCopyField.Name = "CommandCopyField";
            this.CommandCopyField.Text = "&Copy";
            this.CommandCopyField.ToolTipText = "Copy selected field";
            
            this.CommandAddNav.CommandStyle = CommandStyle.ImageOnly;
            this.CommandAddNav.ImageIndex = 20;
            this.CommandAddNav.Key = "CommandAddNav";
            this.CommandAddNav.Name = "CommandAddNav";
            this.CommandAddNav.Text = "Add &Nav";
            this.CommandAddNav.ToolTipText = "Add Nav To Screen";
            
            this.CommandAction.Commands.AddRange(new UICommand[] {
            this.CommandAddField1,
            this.CommandAddNav1,
            this.CommandCopyField2,
            this.CommandDeleteField1});
            this.CommandAction.Key = "CommandAction";
            this.CommandAction.Name = "CommandAction";
            this.CommandAction.Text = "&Action";
            
            this.CommandAddField1.Key = "CommandAddField";
            this.CommandAddField1.Name = "CommandAddField1";
            
            this.CommandAddNav1.Key = "CommandAddNav";
            this.CommandAddNav1.Name = "CommandAddNav1";
            
            this.CommandCopyField2.Key = "CommandCopyField";
            this.CommandCopyField2.Name = "CommandCopyField2";
            
            this.CommandDeleteField1.Key = "CommandDeleteField";
            this.CommandDeleteField1.Name = "CommandDeleteField1";
            
            this.LeftRebar1.CommandManager = uiCommandManager1;
            this.LeftRebar1.Dock = DockStyle.Left;
            this.LeftRebar1.Location = new System.Drawing.Point(1, 57);
            this.LeftRebar1.Name = "LeftRebar1";
            this.LeftRebar1.Size = new System.Drawing.Size(0, 240);
            
            this.RightRebar1.CommandManager = uiCommandManager1;
            this.RightRebar1.Dock = System.Windows.Forms.DockStyle.Right;
            this.RightRebar1.Location = new System.Drawing.Point(323, 57);
            this.RightRebar1.Name = "RightRebar1";
            this.RightRebar1.Size = new System.Drawing.Size(0, 240);
            
            this.TopRebar1.CommandBars.AddRange(new UICommandBar[] {
            uiCommandBar1,
            uiCommandBar2});
            this.TopRebar1.CommandManager = uiCommandManager1;
            this.TopRebar1.Controls.Add(uiCommandBar1);
            this.TopRebar1.Controls.Add(uiCommandBar2);
            this.TopRebar1.Dock = DockStyle.Top;
            this.TopRebar1.Location = new System.Drawing.Point(1, 1);
            this.TopRebar1.Name = "TopRebar1";
            this.TopRebar1.Size = new System.Drawing.Size(342, 56);
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(344, 318);
            this.Controls.Add(propertyGrid1);
            this.Controls.Add(TopRebar1);
            this.Font = new System.Drawing.Font("Tahoma", 8F);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(-5000, -5000);
            this.MaximizeBox = false;
            this.Name = "ControllerForm";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Screen Simulation Designer";
            this.Load += new System.EventHandler(this.PropertiesForm_Load);
            this.Move += new System.EventHandler(this.PropertiesForm_Move);
            ((System.ComponentModel.ISupportInitialize)(this.uiCommandManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(uiCommandBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(uiCommandBar2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).EndInit();
            this.TopRebar1.ResumeLayout(false);
            this.ResumeLayout(false);
            }

        #endregion
    }
}
