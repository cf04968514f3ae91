/*
 * A borderless, always-on-top dialog that asks the user to pick one entry from a grid of choices.
 * PromptUser creates the form and fills it from a ChoiceDefinition. It pauses the engine, shows
 * the form through Animate, resumes the engine and returns the picked IChoice or null. The close
 * image switches the form into an abort-confirm state: the title bar asks Yes/No and a translucent
 * black owned form covers everything below it. Yes closes with DialogResult.Abort, which makes
 * PromptUser call AbortNow. No, a click on the overlay or a press on the title bar restores the
 * normal state.
 */
using System;
using Janus.Windows.GridEX;
using System.Drawing;
using System.Windows.Forms;
using RenneVo.Scripting.Actions;

namespace RenneVo.Core
{
	using RenneVo.Core.Properties;

	public class ChoiceForm : Form
	{
		private string _header;
		/// <summary>
		/// Stays null until a positive VisibleRows value is set; until then the getter falls back
		/// to the number of choices.
		/// </summary>
		private int? _visibleRows;

		/// <summary>
		/// Used with ReleaseCapture in lblTitlebar_MouseDown. Sending WM_NCLBUTTONDOWN with
		/// HT_CAPTION makes Windows treat the press as a caption drag, so the borderless form can
		/// still be moved.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll")]
		public static extern int SendMessage(System.IntPtr hWnd, int Msg, int wParam, int lParam);

		[System.Runtime.InteropServices.DllImport("user32.dll")]
		public static extern bool ReleaseCapture();

		public const int WM_NCLBUTTONDOWN = 0xA1;

		public const int HT_CAPTION = 0x2;

		
		/// <summary>
		/// Each StringHolder pairs a choice caption with its IChoice in Tag. SelectedChoice and
		/// gridEX1_SelectionChanged cast Tag back to IChoice.
		/// </summary>
		StringHolderCollection _coll = new StringHolderCollection();
		
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.PictureBox pictureBox1;
		private Janus.Windows.GridEX.GridEX gridEX1;
		private System.Windows.Forms.Panel panelStatus;
		private System.Windows.Forms.Panel panelGrid;
		private System.Windows.Forms.Panel panelDescription;
		private System.Windows.Forms.Panel panelOuter;
		private System.Windows.Forms.Panel panelTitlebar;
		private System.Windows.Forms.Label lblTitlebar;
		private System.Windows.Forms.PictureBox picClose;
		private System.Windows.Forms.LinkLabel linkLabelAbortNo;
		private System.Windows.Forms.LinkLabel linkLabelAbortYes;
		private System.Windows.Forms.Panel panelYesNo;
		private System.Windows.Forms.Label lblStatusMessage;
		private System.Windows.Forms.Timer timer1;


		/// <summary>
		/// Static, so it holds the engine from the most recent PromptUser call.
		/// </summary>
		static ActionEngine _engine;

		public static IChoice PromptUser(ActionEngine engine, ChoiceDefinition choiceDefinition)
		{
			_engine = engine;
			ChoiceForm dlg = new ChoiceForm();

			dlg.Header = choiceDefinition.Heading;
			dlg.Description = choiceDefinition.Description;
			dlg.SetChoices(choiceDefinition.Choices, choiceDefinition.SelectedChoice);
			dlg.TopMost = true;
			dlg.BackColor = ControlPaint.LightLight(dlg.panelTitlebar.BackColor);
			// Hiding the panel removes the description band from the layout.
			if(string.IsNullOrEmpty(choiceDefinition.Description))
			{
				dlg.panelDescription.Visible = false;
			}
			dlg.gridEX1.RootTable.RowHeight = 20;
			// VisibleRows must come after Description and SetChoices, because its setter reads
			// lblDescription.Text and _coll.Count to compute the height.
			dlg.OverallWidth = choiceDefinition.OverallWidth;
			dlg.VisibleRows = choiceDefinition.VisibleRows;
			dlg.Hide();

			// The engine is paused before the dialog appears, and Resume runs whatever the result
			// is.
			engine.Pause(choiceDefinition.ParkingPause, choiceDefinition.ScreenCurtainPause, Animate.CalculateDestinationBounds(dlg, 0));

			DialogResult result = Animate.ShowDialogRight(dlg, 0);
			// AbortNow runs before Resume.
			if(result == DialogResult.Abort)
			{
				_engine.AbortNow();
			}
			engine.Resume();
			Application.DoEvents();
			if(result == DialogResult.OK)
			{
				return dlg.SelectedChoice;
			}
			else
			{
				return null;
			}
		}

		private ChoiceForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			gridEX1.RootTable.RowHeight = 20;
		}



		public string Header
		{
			set
			{
				_header = value;
				lblTitlebar.Text = value;
				this.Text = value;
			}
		}
		public string Description
		{
			set
			{
				string newText = value;
				if(!string.IsNullOrEmpty(newText))
				{
					// Collapsing CRLF to LF first keeps existing pairs from being doubled. For
					// example "a\r\nb\nc" becomes "a\nb\nc" and then "a\r\nb\r\nc".
					newText = newText.Replace("\r\n", "\n");
					newText = newText.Replace("\n", "\r\n");
				}
				lblDescription.Text = newText;
			}
		}
		public void SetChoices(IChoice[] choices, IChoice selectedChoice)
		{
			foreach(IChoice choice in choices)
			{
				_coll.Add(new StringHolder(choice.GetCaption(), choice));
			}
			gridEX1.SetDataBinding(_coll, null);
			// Three or fewer choices keep fixed 20-pixel rows; with more choices the row height is
			// set to -1.
			gridEX1.RootTable.RowHeight = (choices.Length <= 3) ? 20 : -1;

		}
		public int OverallWidth
		{
			get
			{
				return this.Width;
			}
			set
			{
				// Zero or negative widths are ignored, so the designer width stays.
				if(value > 0)
				{
					this.Width = value;
				}

			}
		}
		public int VisibleRows
		{
			get
			{
				if(_visibleRows.HasValue)
				{
					return _visibleRows.Value;
				}
				else
				{
					return _coll.Count;
				}
			}
			set
			{
				// A non-positive value leaves _visibleRows unchanged, but the height is still
				// recomputed. With the designer sizes, a description and 5 rows, the height is
				// 18+50+8+100+4+8+22+3 = 213.
				if(value > 0)
				{
					_visibleRows = value;
				}
				this.Height = panelTitlebar.Height + 
					(string.IsNullOrEmpty(lblDescription.Text) ?
						0 : panelDescription.Height) +
					panelGrid.Padding.Top +
					(20 * (this.VisibleRows)) +
					4 +
					panelGrid.Padding.Bottom +
					panelStatus.Height +
					panelOuter.Padding.Bottom;
			}
		}
		public IChoice SelectedChoice
		{
			get
			{
				// Assumes the grid has a current row.
				return (IChoice)((StringHolder)gridEX1.GetRow().DataRow).Tag;
			}
		}

		private void gridEX1_SelectionChanged(object sender, System.EventArgs e)
		{
			GridEXRow row = gridEX1.GetRow();
			if(row != null)
			{
				// Any exception from OnSelected is discarded, so it never leaves this handler.
				try
				{
					((IChoice)((StringHolder)row.DataRow).Tag).OnSelected();
				}
				catch
				{}
			}
		}
		private void gridEX1_RowDoubleClick(object sender, RowActionEventArgs e)
		{
			Continue();
		}

		private void Continue()
		{
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void ActionStateUserChoiceForm_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Enter (char 13) confirms the current row. KeyPreview lets the form see the key
			// first, and the grid's EnterKeyBehavior is None.
			if(e.KeyChar == (char)13)
			{
				Continue();
			}
		}

		private void picClose_MouseEnter(object sender, System.EventArgs e)
		{
			picClose.Image = Utility.SaturateImage(RenneVo.Core.Properties.Resources.CloseButtonHot, 2.0F);
		}

		private void picClose_MouseLeave(object sender, System.EventArgs e)
		{
			picClose.Image = RenneVo.Core.Properties.Resources.CloseButtonNormal;
		}

		private void picClose_Click(object sender, System.EventArgs e)
		{
			this.AbortStateOn();
		}

		private void linkLabelAbortYes_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			this.Abort();
		}

		private void linkLabelAbortNo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			this.AbortStateOff();
		}

		public void Abort()
		{
			// DialogResult.Abort is what makes PromptUser call AbortNow.
			this.DialogResult = DialogResult.Abort;
			this.Close();
			Application.DoEvents();
		}
		public void AbortStateOn()
		{
			// The right-aligned prompt sits beside the Yes/No links, which take the place of the
			// close image.
			this.lblTitlebar.Text = "Abort execution of this action?";
			this.lblTitlebar.TextAlign = ContentAlignment.MiddleRight;
			this.panelYesNo.Visible = true;
			this.picClose.Visible = false;
			this.FadeForm();
		}

		public bool IsAbortState
		{
			get
			{
				// The abort state is defined only by whether the overlay exists, so UnFadeForm is
				// what ends it.
				return _fadedForm != null;
			}
		}
		public void AbortStateOff()
		{
			// The guard makes extra calls harmless outside the abort state, such as the one on
			// every title bar press.
			if(this.IsAbortState)
			{
				this.panelYesNo.Visible = false;
				this.UnFadeForm();
				this.picClose.Visible = true;
				this.lblTitlebar.Text = _header;
				this.lblTitlebar.TextAlign = ContentAlignment.MiddleLeft;
			}
		}

		Form _fadedForm;
		public void FadeForm()
		{

			// The overlay starts below the title bar so the Yes/No links stay clickable. It is
			// owned and top-most, so it stays above this form.
			_fadedForm = new Form();
			_fadedForm.BackColor = Color.Black;
			_fadedForm.ShowInTaskbar = false;
			_fadedForm.FormBorderStyle = FormBorderStyle.None;
			_fadedForm.StartPosition = FormStartPosition.Manual;
			_fadedForm.Size = new Size(this.Width, this.Height - panelTitlebar.Height);
			_fadedForm.Left = this.Left;
			_fadedForm.Top = this.Top + panelTitlebar.Height;
			_fadedForm.TopMost = true;
			_fadedForm.Opacity = .6;
			_fadedForm.Click += new EventHandler(DisabledClickHandler);
			
			_fadedForm.Show();
			AddOwnedForm(_fadedForm);
		}
		void DisabledClickHandler(object sender, EventArgs e)
		{
			AbortStateOff();
		}

		public void UnFadeForm()
		{
			if(_fadedForm != null)
			{
				_fadedForm.Close();
				_fadedForm = null;
			}
		}

		
		private void picClose_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Pressing applies a second saturation pass on top of the hot image set on MouseEnter.
			picClose.Image = Utility.SaturateImage(picClose.Image, 2.0F);
		}

		private void lblTitlebar_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Any press on the title bar cancels a pending abort prompt before a drag can start.
			AbortStateOff();
			
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
		}

		private void ChoiceForm_Load(object sender, System.EventArgs e)
		{
			this.TopMost = true;
			this.Activate();
			// timer1 fires once after 1000 ms, re-activates the form and stops itself.
			this.timer1.Start();
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			timer1.Stop();
			this.Activate();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChoiceForm));
			Janus.Windows.GridEX.GridEXLayout gridEX1_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
			this.lblDescription = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.gridEX1 = new Janus.Windows.GridEX.GridEX();
			this.panelStatus = new System.Windows.Forms.Panel();
			this.lblStatusMessage = new System.Windows.Forms.Label();
			this.panelGrid = new System.Windows.Forms.Panel();
			this.panelDescription = new System.Windows.Forms.Panel();
			this.panelOuter = new System.Windows.Forms.Panel();
			this.panelTitlebar = new System.Windows.Forms.Panel();
			this.lblTitlebar = new System.Windows.Forms.Label();
			this.panelYesNo = new System.Windows.Forms.Panel();
			this.linkLabelAbortYes = new System.Windows.Forms.LinkLabel();
			this.linkLabelAbortNo = new System.Windows.Forms.LinkLabel();
			this.picClose = new System.Windows.Forms.PictureBox();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridEX1)).BeginInit();
			this.panelStatus.SuspendLayout();
			this.panelGrid.SuspendLayout();
			this.panelDescription.SuspendLayout();
			this.panelOuter.SuspendLayout();
			this.panelTitlebar.SuspendLayout();
			this.panelYesNo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picClose)).BeginInit();
			this.SuspendLayout();
			// 
			// lblDescription
			// 
			this.lblDescription.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.lblDescription.AutoEllipsis = true;
			this.lblDescription.Location = new System.Drawing.Point(52, 5);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(228, 45);
			this.lblDescription.TabIndex = 0;
			this.lblDescription.Text = resources.GetString("lblDescription.Text");
			this.lblDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(7, 2);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(46, 48);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 1;
			this.pictureBox1.TabStop = false;
			// 
			// gridEX1
			// 
			this.gridEX1.CellToolTip = Janus.Windows.GridEX.CellToolTip.TruncatedText;
			this.gridEX1.ColumnAutoResize = true;
			this.gridEX1.ColumnHeaders = Janus.Windows.GridEX.InheritableBoolean.False;
			gridEX1_DesignTimeLayout.LayoutString = resources.GetString("gridEX1_DesignTimeLayout.LayoutString");
			this.gridEX1.DesignTimeLayout = gridEX1_DesignTimeLayout;
			this.gridEX1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridEX1.EnterKeyBehavior = Janus.Windows.GridEX.EnterKeyBehavior.None;
			this.gridEX1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gridEX1.GridLines = Janus.Windows.GridEX.GridLines.None;
			this.gridEX1.GroupByBoxVisible = false;
			this.gridEX1.HideSelection = Janus.Windows.GridEX.HideSelection.Highlight;
			this.gridEX1.Location = new System.Drawing.Point(8, 8);
			this.gridEX1.Name = "gridEX1";
			this.gridEX1.SelectedFormatStyle.BackColor = System.Drawing.Color.MidnightBlue;
			this.gridEX1.SelectedFormatStyle.ForeColor = System.Drawing.Color.White;
			this.gridEX1.SelectedInactiveFormatStyle.BackColor = System.Drawing.Color.MidnightBlue;
			this.gridEX1.SelectedInactiveFormatStyle.ForeColor = System.Drawing.Color.White;
			this.gridEX1.Size = new System.Drawing.Size(276, 89);
			this.gridEX1.TabIndex = 0;
			this.gridEX1.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
			this.gridEX1.RowDoubleClick += new Janus.Windows.GridEX.RowActionEventHandler(this.gridEX1_RowDoubleClick);
			this.gridEX1.SelectionChanged += new System.EventHandler(this.gridEX1_SelectionChanged);
			// 
			// panelStatus
			// 
			this.panelStatus.BackColor = System.Drawing.SystemColors.Control;
			this.panelStatus.Controls.Add(this.lblStatusMessage);
			this.panelStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelStatus.Location = new System.Drawing.Point(3, 173);
			this.panelStatus.Name = "panelStatus";
			this.panelStatus.Size = new System.Drawing.Size(292, 22);
			this.panelStatus.TabIndex = 1;
			// 
			// lblStatusMessage
			// 
			this.lblStatusMessage.Location = new System.Drawing.Point(3, 1);
			this.lblStatusMessage.Name = "lblStatusMessage";
			this.lblStatusMessage.Size = new System.Drawing.Size(259, 20);
			this.lblStatusMessage.TabIndex = 0;
			this.lblStatusMessage.Text = "* Double-click to select";
			this.lblStatusMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelGrid
			// 
			this.panelGrid.BackColor = System.Drawing.SystemColors.Control;
			this.panelGrid.Controls.Add(this.gridEX1);
			this.panelGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelGrid.Location = new System.Drawing.Point(3, 68);
			this.panelGrid.Name = "panelGrid";
			this.panelGrid.Padding = new System.Windows.Forms.Padding(8);
			this.panelGrid.Size = new System.Drawing.Size(292, 105);
			this.panelGrid.TabIndex = 0;
			// 
			// panelDescription
			// 
			this.panelDescription.BackColor = System.Drawing.SystemColors.Control;
			this.panelDescription.Controls.Add(this.lblDescription);
			this.panelDescription.Controls.Add(this.pictureBox1);
			this.panelDescription.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelDescription.Location = new System.Drawing.Point(3, 18);
			this.panelDescription.Name = "panelDescription";
			this.panelDescription.Size = new System.Drawing.Size(292, 50);
			this.panelDescription.TabIndex = 2;
			// 
			// panelOuter
			// 
			this.panelOuter.BackColor = System.Drawing.Color.MidnightBlue;
			this.panelOuter.Controls.Add(this.panelGrid);
			this.panelOuter.Controls.Add(this.panelStatus);
			this.panelOuter.Controls.Add(this.panelDescription);
			this.panelOuter.Controls.Add(this.panelTitlebar);
			this.panelOuter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelOuter.Location = new System.Drawing.Point(1, 1);
			this.panelOuter.Name = "panelOuter";
			this.panelOuter.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
			this.panelOuter.Size = new System.Drawing.Size(298, 198);
			this.panelOuter.TabIndex = 2;
			// 
			// panelTitlebar
			// 
			this.panelTitlebar.BackColor = System.Drawing.Color.MidnightBlue;
			this.panelTitlebar.Controls.Add(this.lblTitlebar);
			this.panelTitlebar.Controls.Add(this.panelYesNo);
			this.panelTitlebar.Controls.Add(this.picClose);
			this.panelTitlebar.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTitlebar.ForeColor = System.Drawing.Color.White;
			this.panelTitlebar.Location = new System.Drawing.Point(3, 0);
			this.panelTitlebar.Name = "panelTitlebar";
			this.panelTitlebar.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.panelTitlebar.Size = new System.Drawing.Size(292, 18);
			this.panelTitlebar.TabIndex = 0;
			// 
			// lblTitlebar
			// 
			this.lblTitlebar.AutoEllipsis = true;
			this.lblTitlebar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblTitlebar.Location = new System.Drawing.Point(3, 0);
			this.lblTitlebar.Name = "lblTitlebar";
			this.lblTitlebar.Size = new System.Drawing.Size(224, 18);
			this.lblTitlebar.TabIndex = 0;
			this.lblTitlebar.Text = "####";
			this.lblTitlebar.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblTitlebar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblTitlebar_MouseDown);
			// 
			// panelYesNo
			// 
			this.panelYesNo.Controls.Add(this.linkLabelAbortYes);
			this.panelYesNo.Controls.Add(this.linkLabelAbortNo);
			this.panelYesNo.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelYesNo.Location = new System.Drawing.Point(227, 0);
			this.panelYesNo.Name = "panelYesNo";
			this.panelYesNo.Size = new System.Drawing.Size(47, 18);
			this.panelYesNo.TabIndex = 3;
			this.panelYesNo.Visible = false;
			// 
			// linkLabelAbortYes
			// 
			this.linkLabelAbortYes.AutoSize = true;
			this.linkLabelAbortYes.LinkColor = System.Drawing.Color.White;
			this.linkLabelAbortYes.Location = new System.Drawing.Point(3, 2);
			this.linkLabelAbortYes.Name = "linkLabelAbortYes";
			this.linkLabelAbortYes.Size = new System.Drawing.Size(24, 13);
			this.linkLabelAbortYes.TabIndex = 1;
			this.linkLabelAbortYes.TabStop = true;
			this.linkLabelAbortYes.Text = "Yes";
			this.linkLabelAbortYes.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.linkLabelAbortYes.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelAbortYes_LinkClicked);
			// 
			// linkLabelAbortNo
			// 
			this.linkLabelAbortNo.AutoSize = true;
			this.linkLabelAbortNo.LinkColor = System.Drawing.Color.White;
			this.linkLabelAbortNo.Location = new System.Drawing.Point(27, 2);
			this.linkLabelAbortNo.Name = "linkLabelAbortNo";
			this.linkLabelAbortNo.Size = new System.Drawing.Size(20, 13);
			this.linkLabelAbortNo.TabIndex = 2;
			this.linkLabelAbortNo.TabStop = true;
			this.linkLabelAbortNo.Text = "No";
			this.linkLabelAbortNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.linkLabelAbortNo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelAbortNo_LinkClicked);
			// 
			// picClose
			// 
			this.picClose.Dock = System.Windows.Forms.DockStyle.Right;
			this.picClose.Image = RenneVo.Core.Properties.Resources.CloseButtonNormal;
			this.picClose.Location = new System.Drawing.Point(274, 0);
			this.picClose.Name = "picClose";
			this.picClose.Size = new System.Drawing.Size(18, 18);
			this.picClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.picClose.TabIndex = 1;
			this.picClose.TabStop = false;
			this.picClose.Click += new System.EventHandler(this.picClose_Click);
			this.picClose.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picClose_MouseDown);
			this.picClose.MouseEnter += new System.EventHandler(this.picClose_MouseEnter);
			this.picClose.MouseLeave += new System.EventHandler(this.picClose_MouseLeave);
			// 
			// timer1
			// 
			this.timer1.Interval = 1000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// ChoiceForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoSize = true;
			this.ClientSize = new System.Drawing.Size(300, 200);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Controls.Add(this.panelOuter);
			this.Font = new System.Drawing.Font("Tahoma", 8F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.KeyPreview = true;
			this.MinimumSize = new System.Drawing.Size(180, 160);
			this.Name = "ChoiceForm";
			this.Padding = new System.Windows.Forms.Padding(1);
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "#####";
			this.Load += new System.EventHandler(this.ChoiceForm_Load);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ActionStateUserChoiceForm_KeyPress);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridEX1)).EndInit();
			this.panelStatus.ResumeLayout(false);
			this.panelGrid.ResumeLayout(false);
			this.panelDescription.ResumeLayout(false);
			this.panelOuter.ResumeLayout(false);
			this.panelTitlebar.ResumeLayout(false);
			this.panelYesNo.ResumeLayout(false);
			this.panelYesNo.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picClose)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
