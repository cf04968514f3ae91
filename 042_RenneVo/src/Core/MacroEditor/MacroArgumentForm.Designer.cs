using Janus.Windows.GridEX;

namespace RenneVo.Core.MacroEditor
{
    partial class MacroArgumentForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Janus.Windows.GridEX.GridEX gridEX1;
        private Janus.Windows.EditControls.UIButton btnCancel;
        private Janus.Windows.EditControls.UIButton btnOK;
        private Janus.Windows.EditControls.UICheckBox uiCheckBoxDontSupply;
        private System.Windows.Forms.Label label1;
        private Janus.Windows.EditControls.UICheckBox uiCheckBoxCtrl;
        private Janus.Windows.EditControls.UICheckBox uiCheckBoxShift;
        private Janus.Windows.EditControls.UICheckBox uiCheckBoxAlt;
    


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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Janus.Windows.GridEX.GridEXLayout gridEX1_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (MacroArgumentForm));
            this.gridEX1 = new Janus.Windows.GridEX.GridEX();
            this.btnCancel = new Janus.Windows.EditControls.UIButton();
            this.btnOK = new Janus.Windows.EditControls.UIButton();
            this.uiCheckBoxDontSupply = new Janus.Windows.EditControls.UICheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.uiCheckBoxCtrl = new Janus.Windows.EditControls.UICheckBox();
            this.uiCheckBoxShift = new Janus.Windows.EditControls.UICheckBox();
            this.uiCheckBoxAlt = new Janus.Windows.EditControls.UICheckBox();
            ((System.ComponentModel.ISupportInitialize) (this.gridEX1)).BeginInit();
            this.SuspendLayout();
            gridEX1_DesignTimeLayout.LayoutString =
                resources.GetString("gridEX1_DesignTimeLayout.LayoutString");
            this.gridEX1.ColumnAutoResize = true;
            this.gridEX1.DesignTimeLayout = gridEX1_DesignTimeLayout;
            this.gridEX1.GridLines = Janus.Windows.GridEX.GridLines.Both;
            this.gridEX1.GroupByBoxVisible = false;
            this.gridEX1.HideSelection = Janus.Windows.GridEX.HideSelection.HighlightInactive;
            this.gridEX1.Location = new System.Drawing.Point(10, 29);
            this.gridEX1.Name = "gridEX1";
            this.gridEX1.Size = new System.Drawing.Size(282, 94);
            this.gridEX1.TabIndex = 2;
            this.gridEX1.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            this.gridEX1.LoadingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.gridEX1_LoadingRow);
            this.gridEX1.ColumnButtonClick += new Janus.Windows.GridEX.ColumnActionEventHandler(this.gridEX1_ColumnButtonClick);
            this.gridEX1.DropDown += new Janus.Windows.GridEX.ColumnActionEventHandler(this.gridEX1_DropDown);
            this.gridEX1.SelectionChanged += new System.EventHandler(this.gridEX1_SelectionChanged);
            this.gridEX1.LayoutLoad += new System.EventHandler(this.gridEX1_LayoutLoad);
            this.gridEX1.EnabledChanged += new System.EventHandler(this.gridEX1_EnabledChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.HighlightActiveButton = false;
            this.btnCancel.Location = new System.Drawing.Point(217, 140);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.ShowFocusRectangle = false;
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseThemes = false;
            this.btnCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.HighlightActiveButton = false;
            this.btnOK.Location = new System.Drawing.Point(136, 140);
            this.btnOK.Name = "btnOK";
            this.btnOK.ShowFocusRectangle = false;
            this.btnOK.Size = new System.Drawing.Size(75, 28);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.UseThemes = false;
            this.btnOK.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // uiCheckBoxDontSupply
            // 
            this.uiCheckBoxDontSupply.Location = new System.Drawing.Point(12, 3);
            this.uiCheckBoxDontSupply.Name = "uiCheckBoxDontSupply";
            this.uiCheckBoxDontSupply.ShowFocusRectangle = false;
            this.uiCheckBoxDontSupply.Size = new System.Drawing.Size(158, 24);
            this.uiCheckBoxDontSupply.TabIndex = 6;
            this.uiCheckBoxDontSupply.Text = "No arguments (use defaults)";
            this.uiCheckBoxDontSupply.UseThemes = false;
            this.uiCheckBoxDontSupply.VisualStyle = Janus.Windows.UI.VisualStyle.Windows7;
            this.uiCheckBoxDontSupply.CheckedChanged += new System.EventHandler(this.uiCheckBoxDontSupply_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 123);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(279, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "* For argument description, hover mouse over argument";
            // 
            // uiCheckBoxCtrl
            // 
            this.uiCheckBoxCtrl.Location = new System.Drawing.Point(174, 6);
            this.uiCheckBoxCtrl.Name = "uiCheckBoxCtrl";
            this.uiCheckBoxCtrl.ShowFocusRectangle = false;
            this.uiCheckBoxCtrl.Size = new System.Drawing.Size(45, 17);
            this.uiCheckBoxCtrl.TabIndex = 8;
            this.uiCheckBoxCtrl.Text = "Ctrl";
            this.uiCheckBoxCtrl.UseThemes = false;
            this.uiCheckBoxCtrl.VisualStyle = Janus.Windows.UI.VisualStyle.Windows7;
            // 
            // uiCheckBoxShift
            // 
            this.uiCheckBoxShift.Location = new System.Drawing.Point(250, 5);
            this.uiCheckBoxShift.Name = "uiCheckBoxShift";
            this.uiCheckBoxShift.ShowFocusRectangle = false;
            this.uiCheckBoxShift.Size = new System.Drawing.Size(52, 19);
            this.uiCheckBoxShift.TabIndex = 9;
            this.uiCheckBoxShift.Text = "Shift";
            this.uiCheckBoxShift.UseThemes = false;
            this.uiCheckBoxShift.VisualStyle = Janus.Windows.UI.VisualStyle.Windows7;
            // 
            // uiCheckBoxAlt
            // 
            this.uiCheckBoxAlt.Location = new System.Drawing.Point(214, 6);
            this.uiCheckBoxAlt.Name = "uiCheckBoxAlt";
            this.uiCheckBoxAlt.ShowFocusRectangle = false;
            this.uiCheckBoxAlt.Size = new System.Drawing.Size(42, 17);
            this.uiCheckBoxAlt.TabIndex = 10;
            this.uiCheckBoxAlt.Text = "Alt";
            this.uiCheckBoxAlt.UseThemes = false;
            this.uiCheckBoxAlt.VisualStyle = Janus.Windows.UI.VisualStyle.Windows7;
            // 
            // MacroArgumentForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(309, 186);
            this.Controls.Add(this.uiCheckBoxDontSupply);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.gridEX1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.uiCheckBoxShift);
            this.Controls.Add(this.uiCheckBoxAlt);
            this.Controls.Add(this.uiCheckBoxCtrl);
            this.Font = new System.Drawing.Font("Tahoma", 8F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MacroArgumentForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Enter Command Arguments";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize) (this.gridEX1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
