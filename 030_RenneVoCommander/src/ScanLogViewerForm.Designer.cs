namespace RenneVo.Commander
{
    public partial class ScanLogViewerForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.BindingSource bindingSource1;
        private Janus.Windows.GridEX.GridEX gridEX1;
        private Janus.Windows.GridEX.GridEX gridEX2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.BindingSource bindingSource2;
        private Janus.Windows.EditControls.UICheckBox uiCheckBoxAutoSelect;
        private System.Windows.Forms.LinkLabel linkLabelCopyToClipboard;
        private Janus.Windows.EditControls.UICheckBox chkActionOnly;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Janus.Windows.GridEX.GridEXLayout gridEX1_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScanLogViewerForm));
            Janus.Windows.GridEX.GridEXLayout gridEX2_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.gridEX1 = new Janus.Windows.GridEX.GridEX();
            this.gridEX2 = new Janus.Windows.GridEX.GridEX();
            this.bindingSource2 = new System.Windows.Forms.BindingSource(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.uiCheckBoxAutoSelect = new Janus.Windows.EditControls.UICheckBox();
            this.linkLabelCopyToClipboard = new System.Windows.Forms.LinkLabel();
            this.chkActionOnly = new Janus.Windows.EditControls.UICheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridEX1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridEX2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource2)).BeginInit();
            this.SuspendLayout();
            // 
            // bindingSource1
            // 
            this.bindingSource1.DataSource = typeof(RenneVo.Commander.ScanLogViewerForm.LogItem);
            // 
            // gridEX1
            // 
            this.gridEX1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)); ;
            this.gridEX1.ColumnAutoResize = true;
            this.gridEX1.ColumnHeaders = Janus.Windows.GridEX.InheritableBoolean.False;
            this.gridEX1.DataSource = this.bindingSource1;
            gridEX1_DesignTimeLayout.LayoutString = resources.GetString("gridEX1_DesignTimeLayout.LayoutString");
            this.gridEX1.DesignTimeLayout = gridEX1_DesignTimeLayout;
            this.gridEX1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.gridEX1.GroupByBoxVisible = false;
            this.gridEX1.HideSelection = Janus.Windows.GridEX.HideSelection.WhenFocusLost;
            this.gridEX1.Location = new System.Drawing.Point(4, 25);
            this.gridEX1.Name = "gridEX1";
            this.gridEX1.Size = new System.Drawing.Size(215, 120);
            this.gridEX1.TabIndex = 5;
            this.gridEX1.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.gridEX1.LoadingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.gridEX1_LoadingRow);
            this.gridEX1.SelectionChanged += new System.EventHandler(this.gridEX1_SelectionChanged);
            this.gridEX1.Click += new System.EventHandler(this.gridEX1_Click);
            // 
            // gridEX2
            // 
            this.gridEX2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)); ;
            this.gridEX2.CellToolTip = Janus.Windows.GridEX.CellToolTip.Cell;
            this.gridEX2.ColumnAutoResize = true;
            this.gridEX2.ColumnHeaders = Janus.Windows.GridEX.InheritableBoolean.False;
            this.gridEX2.DataSource = this.bindingSource2;
            gridEX2_DesignTimeLayout.LayoutString = resources.GetString("gridEX2_DesignTimeLayout.LayoutString");
            this.gridEX2.DesignTimeLayout = gridEX2_DesignTimeLayout;
            this.gridEX2.Font = new System.Drawing.Font("Tahoma", 8F);
            this.gridEX2.GroupByBoxVisible = false;
            this.gridEX2.Location = new System.Drawing.Point(225, 25);
            this.gridEX2.Name = "gridEX2";
            this.gridEX2.Size = new System.Drawing.Size(406, 120);
            this.gridEX2.TabIndex = 9;
            this.gridEX2.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.gridEX2.FormattingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.gridEX2_FormattingRow);
            // 
            // bindingSource2
            // 
            this.bindingSource2.DataSource = typeof(RenneVo.Commander.ScanLogViewerForm.LogItemEntry);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Tahoma", 8F);
            this.label2.Location = new System.Drawing.Point(227, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(43, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "Details:";
            // 
            // uiCheckBoxAutoSelect
            // 
            this.uiCheckBoxAutoSelect.Location = new System.Drawing.Point(4, 2);
            this.uiCheckBoxAutoSelect.Name = "uiCheckBoxAutoSelect";
            this.uiCheckBoxAutoSelect.ShowFocusRectangle = false;
            this.uiCheckBoxAutoSelect.Size = new System.Drawing.Size(72, 17);
            this.uiCheckBoxAutoSelect.TabIndex = 12;
            this.uiCheckBoxAutoSelect.Text = "Auto-select";
            this.uiCheckBoxAutoSelect.UseThemes = false;
            this.uiCheckBoxAutoSelect.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // linkLabelCopyToClipboard
            // 
            this.linkLabelCopyToClipboard.AutoSize = true;
            this.linkLabelCopyToClipboard.Location = new System.Drawing.Point(529, 7);
            this.linkLabelCopyToClipboard.Name = "linkLabelCopyToClipboard";
            this.linkLabelCopyToClipboard.Size = new System.Drawing.Size(95, 13);
            this.linkLabelCopyToClipboard.TabIndex = 13;
            this.linkLabelCopyToClipboard.TabStop = true;
            this.linkLabelCopyToClipboard.Text = "Copy To Clipboard";
            this.linkLabelCopyToClipboard.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelCopyToClipboard_LinkClicked);
            // 
            // chkActionOnly
            // 
            this.chkActionOnly.Location = new System.Drawing.Point(82, 2);
            this.chkActionOnly.Name = "chkActionOnly";
            this.chkActionOnly.ShowFocusRectangle = false;
            this.chkActionOnly.Size = new System.Drawing.Size(72, 17);
            this.chkActionOnly.TabIndex = 14;
            this.chkActionOnly.Text = "Action Only";
            this.chkActionOnly.UseThemes = false;
            this.chkActionOnly.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.chkActionOnly.CheckedChanged += new System.EventHandler(this.chkActionOnly_CheckedChanged);
            // 
            // ScanLogViewerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(636, 150);
            this.Controls.Add(this.chkActionOnly);
            this.Controls.Add(this.linkLabelCopyToClipboard);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.gridEX2);
            this.Controls.Add(this.gridEX1);
            this.Controls.Add(this.uiCheckBoxAutoSelect);
            this.Font = new System.Drawing.Font("Tahoma", 8F);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ScanLogViewerForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Log Viewer";
            this.Activated += new System.EventHandler(this.ScanLogViewerForm_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ScannerLogViewerForm_FormClosing);
            this.Load += new System.EventHandler(this.ScannerLogViewerForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridEX1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridEX2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
