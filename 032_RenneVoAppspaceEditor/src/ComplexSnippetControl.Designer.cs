namespace RenneVo.AppspaceEditor
{
	partial class ComplexSnippetControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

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

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			Janus.Windows.GridEX.GridEXLayout gridEX1_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ComplexSnippetControl));
			this.gridEX1 = new Janus.Windows.GridEX.GridEX();
			this.label1 = new System.Windows.Forms.Label();
			this.linkLabelAdd = new System.Windows.Forms.LinkLabel();
			this.linkLabelRemove = new System.Windows.Forms.LinkLabel();
			this.linkLabelHilight = new System.Windows.Forms.LinkLabel();
			((System.ComponentModel.ISupportInitialize)(this.gridEX1)).BeginInit();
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
			this.gridEX1.HideSelection = Janus.Windows.GridEX.HideSelection.Highlight;
			this.gridEX1.Location = new System.Drawing.Point(0, 20);
			this.gridEX1.Name = "gridEX1";
			this.gridEX1.Size = new System.Drawing.Size(179, 69);
			this.gridEX1.TabIndex = 0;
			this.gridEX1.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
			this.gridEX1.SelectionChanged += new System.EventHandler(this.gridEX1_SelectionChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(0, 4);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(114, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "Participating Snippets:";
			// 
			// linkLabelAdd
			// 
			this.linkLabelAdd.AutoSize = true;
			this.linkLabelAdd.Location = new System.Drawing.Point(3, 92);
			this.linkLabelAdd.Name = "linkLabelAdd";
			this.linkLabelAdd.Size = new System.Drawing.Size(26, 13);
			this.linkLabelAdd.TabIndex = 2;
			this.linkLabelAdd.TabStop = true;
			this.linkLabelAdd.Text = "Add";
			this.linkLabelAdd.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelAdd_LinkClicked);
			// 
			// linkLabelRemove
			// 
			this.linkLabelRemove.AutoSize = true;
			this.linkLabelRemove.Enabled = false;
			this.linkLabelRemove.Location = new System.Drawing.Point(28, 92);
			this.linkLabelRemove.Name = "linkLabelRemove";
			this.linkLabelRemove.Size = new System.Drawing.Size(46, 13);
			this.linkLabelRemove.TabIndex = 3;
			this.linkLabelRemove.TabStop = true;
			this.linkLabelRemove.Text = "Remove";
			this.linkLabelRemove.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelRemove_LinkClicked);
			// 
			// linkLabelHilight
			// 
			this.linkLabelHilight.AutoSize = true;
			this.linkLabelHilight.Enabled = false;
			this.linkLabelHilight.Location = new System.Drawing.Point(73, 92);
			this.linkLabelHilight.Name = "linkLabelHilight";
			this.linkLabelHilight.Size = new System.Drawing.Size(36, 13);
			this.linkLabelHilight.TabIndex = 4;
			this.linkLabelHilight.TabStop = true;
			this.linkLabelHilight.Text = "Hilight";
			this.linkLabelHilight.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelHilight_LinkClicked);
			// 
			// ComplexSnippetControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoSize = true;
			this.Controls.Add(this.gridEX1);
			this.Controls.Add(this.linkLabelRemove);
			this.Controls.Add(this.linkLabelAdd);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.linkLabelHilight);
			this.Font = new System.Drawing.Font("Tahoma", 8F);
			this.Name = "ComplexSnippetControl";
			this.Size = new System.Drawing.Size(197, 109);
			((System.ComponentModel.ISupportInitialize)(this.gridEX1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private Janus.Windows.GridEX.GridEX gridEX1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.LinkLabel linkLabelAdd;
		private System.Windows.Forms.LinkLabel linkLabelRemove;
		private System.Windows.Forms.LinkLabel linkLabelHilight;
	}
}
