namespace RenneVo.AppspaceEditor
{
    partial class MsaaSelectorControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.uiComboBoxAnchor = new Janus.Windows.EditControls.UIComboBox();
			this.lblRole = new System.Windows.Forms.Label();
			this.linkLabelHilightAnchor = new System.Windows.Forms.LinkLabel();
			this.linkLabelHilightBasicPath = new System.Windows.Forms.LinkLabel();
			this.panelBasic = new System.Windows.Forms.Panel();
			this.hilighterDragControl1 = new RenneVo.Core.Hilighting.HilighterDragControl();
			this.lblAltRect = new System.Windows.Forms.Label();
			this.linkLabelAdvanced = new System.Windows.Forms.LinkLabel();
			this.panelBasic.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolTip1
			// 
			this.toolTip1.AutoPopDelay = 60000;
			this.toolTip1.InitialDelay = 1000;
			this.toolTip1.ReshowDelay = 500;
			// 
			// uiComboBoxAnchor
			// 
			this.uiComboBoxAnchor.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
			this.uiComboBoxAnchor.Location = new System.Drawing.Point(0, 0);
			this.uiComboBoxAnchor.Name = "uiComboBoxAnchor";
			this.uiComboBoxAnchor.Size = new System.Drawing.Size(198, 20);
			this.uiComboBoxAnchor.TabIndex = 0;
			this.uiComboBoxAnchor.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.uiComboBoxAnchor.SelectedValueChanged += new System.EventHandler(this.uiComboBoxAnchor_SelectedValueChanged);
			// 
			// lblRole
			// 
			this.lblRole.BackColor = System.Drawing.SystemColors.ControlDark;
			this.lblRole.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblRole.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.lblRole.ForeColor = System.Drawing.Color.White;
			this.lblRole.Location = new System.Drawing.Point(9, 4);
			this.lblRole.Name = "lblRole";
			this.lblRole.Size = new System.Drawing.Size(201, 18);
			this.lblRole.TabIndex = 0;
			this.lblRole.Text = "None";
			this.lblRole.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblRole.DoubleClick += new System.EventHandler(this.lblRole_DoubleClick);
			// 
			// linkLabelHilightAnchor
			// 
			this.linkLabelHilightAnchor.AutoSize = true;
			this.linkLabelHilightAnchor.Location = new System.Drawing.Point(134, 25);
			this.linkLabelHilightAnchor.Name = "linkLabelHilightAnchor";
			this.linkLabelHilightAnchor.Size = new System.Drawing.Size(73, 13);
			this.linkLabelHilightAnchor.TabIndex = 2;
			this.linkLabelHilightAnchor.TabStop = true;
			this.linkLabelHilightAnchor.Text = "Hilight Anchor";
			this.linkLabelHilightAnchor.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelHilightAnchor_LinkClicked);
			// 
			// linkLabelHilightBasicPath
			// 
			this.linkLabelHilightBasicPath.AutoSize = true;
			this.linkLabelHilightBasicPath.Location = new System.Drawing.Point(143, 48);
			this.linkLabelHilightBasicPath.Name = "linkLabelHilightBasicPath";
			this.linkLabelHilightBasicPath.Size = new System.Drawing.Size(64, 13);
			this.linkLabelHilightBasicPath.TabIndex = 3;
			this.linkLabelHilightBasicPath.TabStop = true;
			this.linkLabelHilightBasicPath.Text = "Hilight Node";
			this.linkLabelHilightBasicPath.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelHilightBasicPath_LinkClicked);
			// 
			// panelBasic
			// 
			this.panelBasic.Controls.Add(this.hilighterDragControl1);
			this.panelBasic.Controls.Add(this.lblRole);
			this.panelBasic.Controls.Add(this.linkLabelHilightBasicPath);
			this.panelBasic.Controls.Add(this.linkLabelHilightAnchor);
			this.panelBasic.Controls.Add(this.lblAltRect);
			this.panelBasic.Location = new System.Drawing.Point(-11, 20);
			this.panelBasic.Name = "panelBasic";
			this.panelBasic.Size = new System.Drawing.Size(212, 90);
			this.panelBasic.TabIndex = 1;
			// 
			// hilighterDragControl1
			// 
			this.hilighterDragControl1.AllowDrop = true;
			this.hilighterDragControl1.BackColor = System.Drawing.Color.Transparent;
			this.hilighterDragControl1.HilightColor = System.Drawing.Color.Firebrick;
			this.hilighterDragControl1.Location = new System.Drawing.Point(9, 24);
			this.hilighterDragControl1.MessageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.hilighterDragControl1.MessageColor = System.Drawing.SystemColors.ControlText;
			this.hilighterDragControl1.MessageDragging = "Drop on target to select";
			this.hilighterDragControl1.MessageHover = "Drag to target to select";
			this.hilighterDragControl1.MessageNormal = "Crosshair Selector";
			this.hilighterDragControl1.MessageOffset = 0;
			this.hilighterDragControl1.Name = "hilighterDragControl1";
			this.hilighterDragControl1.Size = new System.Drawing.Size(110, 40);
			this.hilighterDragControl1.TabIndex = 5;
			this.hilighterDragControl1.TrackComplete += new System.EventHandler(this.hilighterDragControl1_TrackComplete);
			this.hilighterDragControl1.TrackStarted += new System.EventHandler(this.hilighterDragControl1_TrackStarted);
			this.hilighterDragControl1.TrackQueryShow += new System.ComponentModel.CancelEventHandler(this.hilighterDragControl1_TrackQueryShow);
			this.hilighterDragControl1.TrackConfirm += new System.ComponentModel.CancelEventHandler(this.hilighterDragControl1_TrackConfirm);
			this.hilighterDragControl1.TrackFirstHilight += new System.EventHandler(this.hilighterDragControl1_TrackFirstHilight);
			// 
			// lblAltRect
			// 
			this.lblAltRect.AutoSize = true;
			this.lblAltRect.ForeColor = System.Drawing.Color.Blue;
			this.lblAltRect.Location = new System.Drawing.Point(134, 50);
			this.lblAltRect.Name = "lblAltRect";
			this.lblAltRect.Size = new System.Drawing.Size(13, 13);
			this.lblAltRect.TabIndex = 4;
			this.lblAltRect.Text = "*";
			// 
			// linkLabelAdvanced
			// 
			this.linkLabelAdvanced.AutoSize = true;
			this.linkLabelAdvanced.Location = new System.Drawing.Point(0, 90);
			this.linkLabelAdvanced.Name = "linkLabelAdvanced";
			this.linkLabelAdvanced.Size = new System.Drawing.Size(115, 13);
			this.linkLabelAdvanced.TabIndex = 11;
			this.linkLabelAdvanced.TabStop = true;
			this.linkLabelAdvanced.Text = "Advanced Path Editing";
			this.linkLabelAdvanced.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelAdvanced_LinkClicked);
			// 
			// MsaaSelectorControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoSize = true;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.linkLabelAdvanced);
			this.Controls.Add(this.panelBasic);
			this.Controls.Add(this.uiComboBoxAnchor);
			this.Font = new System.Drawing.Font("Tahoma", 8F);
			this.Name = "MsaaSelectorControl";
			this.Size = new System.Drawing.Size(204, 113);
			this.panelBasic.ResumeLayout(false);
			this.panelBasic.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
        }

        
		#endregion
    }
}
