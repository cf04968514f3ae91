/*
 * Shows a modal prompt after a pasted value fails its readback check, so the user can confirm or
 * correct the field before more pastes run. Prompt builds the form from a Snippet, shows the
 * intended value and the value read back through Extract, hides every other visible form, and
 * returns true only when the dialog closes with OK. On load the form brings the bound RegWin
 * forward, hilights the field the snippet's path links to, and pulses its background with the
 * timer. The links let the user hilight the field again or retry the paste before choosing
 * Continue or Cancel.
 */
#region NAMESPACES

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using RenneVo.Core.Hilighting;
using RenneVo.DMS;

#endregion NAMESPACES

namespace RenneVo.Core
{
    /// <summary>
    /// All paste operations require a readback to assure the value was set. 
    /// This dialog allows the user to correct values before cascading errors occur.
    /// </summary>
	public class PasteConfirmPromptForm : System.Windows.Forms.Form
	{
        private readonly HilightManager _hilightManager = new HilightManager();
        private RegWin _regWin;
        private Snippet _snippet;
		/// <summary>
		/// Counts ticks of the current flicker run and is reset to zero when the run ends, so a
		/// later Flicker starts again from the beginning.
		/// </summary>
		private int _flickerCount;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private Janus.Windows.EditControls.UIGroupBox uiGroupBox1;
		private Janus.Windows.EditControls.UIButton btnCancel;
		private System.Windows.Forms.Timer timer1;
		private Janus.Windows.EditControls.UIButton btnPause;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.PictureBox pictureBox1;
		private Janus.Windows.GridEX.EditControls.EditBox editBox1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.LinkLabel linkLabelHilight;
        private System.Windows.Forms.LinkLabel linkLabelRetryPaste;
        private System.Windows.Forms.Label lblReadbackValue;

        /// <summary>
        /// A prompt used to verify the outcome of an assignment operation.
        /// </summary>
		public PasteConfirmPromptForm()
		{
			InitializeComponent();
			Text = AssetManager.Current.ProductSuiteDevShortName + " Needs Your Help";
		}

        /// <summary>
        /// Returns the RegWin associated with the snippet.
        /// </summary>
        public RegWin RegWin
        {
            get { return _regWin; }
            set { _regWin = value; }
        }

        /// <summary>
        /// Returns the snippet used in the assignment.
        /// </summary>
        public Snippet Snippet
        {
            get { return _snippet; }
            set { _snippet = value; }
        }

        /// <summary>
        /// A prompt used to verify the outcome of an assignment operation.
        /// </summary>
        /// <param name="snippet">Snippet used in the assignment.</param>
        /// <param name="value">Value of the assignment.</param>
        public static bool Prompt(Snippet snippet, string value)
		{
            var form = new PasteConfirmPromptForm
            {
                RegWin = snippet.BoundToRegWin,
                Snippet = snippet,
            };

		    form.editBox1.Text = value;

		    // Overrides the designer's TopMost = true: the prompt stays on top only when options
		    // exist and ask for it.
		    form.TopMost = CommanderOptions.Current != null && CommanderOptions.Current.StayOnTop;

            string expected;
		    // Extract fills expected with the value now read from the field, which is shown beside
		    // the intended value.
		    snippet.Extract( out expected );
            form.lblReadbackValue.Text = string.Format( "The readback value was \"{0}\"", expected );
            
            // Taken before the dialog is shown, so the prompt itself is not in the list.
            var hiddenForms = HideOtherForms();
            
            // Continue carries DialogResult.OK and gives true; Cancel or closing the window any
            // other way gives false. Both paths show the hidden forms again.
            if (Animate.ShowDialogRight( form, 20 ) == DialogResult.OK)
            {
                ResetOtherForms( hiddenForms );
                return true;
            }
                
            ResetOtherForms( hiddenForms );
            return false;
        }

		private void PasteConfirmPromptForm_Load(object sender, System.EventArgs e)
		{
            RegWin.BringToFront();
            Hilight();
            Flicker();
			SoundManager.Current.PlayDoink();
		}

        private void Hilight()
        {
            // If the snippet's path has no link in the RegWin, nothing is hilighted and the method
            // returns quietly.
            var link = RegWin.GetNodeLink( Snippet.Path, null, true, null, false );
            if (link == null) return;
		    _hilightManager.Hilight( link.Location, editBox1.Text );
		}

        private static Form[] HideOtherForms()
        {
            var hiddenForms = new List<Form>();
            foreach (Form form in Application.OpenForms)
            {
                // Only forms visible now are hidden and recorded, so forms that were already
                // hidden stay hidden after ResetOtherForms.
                if (!form.Visible) continue;
                form.Visible = false;
                hiddenForms.Add( form );
            }
            return hiddenForms.ToArray();
        }

        private static void ResetOtherForms( IEnumerable<Form> hiddenForms )
        {
            foreach (Form form in hiddenForms)
            {
                if (form.Visible) continue;
                form.Visible = true;
            }
        }

		private void Cancel()
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void Continue()
		{
		}

		private void Flicker()
		{
			timer1.Start();
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			_flickerCount ++;

			// Cycles Control, ControlLight and ControlLightLight: tick 1 gives ControlLight, tick
			// 2 gives ControlLightLight, tick 3 gives Control, and so on.
			if (_flickerCount % 3 == 0)
			{
				BackColor = SystemColors.Control;
			}
			else if (_flickerCount % 3 == 1)
			{
				BackColor = SystemColors.ControlLight;
			}
			else if (_flickerCount % 3 == 2)
			{
				BackColor = SystemColors.ControlLightLight;
			}

		    System.Windows.Forms.Application.DoEvents();

		    // At the 120 ms interval a run lasts 15 ticks, about 1.8 seconds. Because 15 % 3 == 0,
		    // the form ends on its normal Control color.
		    if (_flickerCount < 15)
		    {
		        timer1.Start();
		        return;
		    }
		    
            _flickerCount = 0;
            timer1.Stop();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Cancel();
		}

		/// <summary>
		/// The dialog closes with OK because btnPause's DialogResult is OK.
		/// </summary>
		private void btnPause_Click(object sender, System.EventArgs e)
		{
			Continue();
		}

		private void linkLabelHilight_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			Hilight();
		}

        private void linkLabelRetryPaste_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
        {
            RetryPaste();
        }

        private void RetryPaste()
        {
            // Pastes the edit box value again through the snippet. The dialog stays open, so the
            // user still chooses Continue or Cancel.
            Snippet.Paste( editBox1.Text );
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if (disposing && components != null)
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
            components = new System.ComponentModel.Container();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            uiGroupBox1 = new Janus.Windows.EditControls.UIGroupBox();
            label3 = new System.Windows.Forms.Label();
            btnPause = new Janus.Windows.EditControls.UIButton();
            btnCancel = new Janus.Windows.EditControls.UIButton();
            timer1 = new System.Windows.Forms.Timer(components);
            pictureBox1 = new System.Windows.Forms.PictureBox();
            editBox1 = new Janus.Windows.GridEX.EditControls.EditBox();
            linkLabelHilight = new System.Windows.Forms.LinkLabel();
            linkLabelRetryPaste = new System.Windows.Forms.LinkLabel();
            lblReadbackValue = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(uiGroupBox1)).BeginInit();
            uiGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
            SuspendLayout();
            // 
            // label1
            // 
            label1.Font = new Font("Tahoma", 8F);
            label1.Location = new System.Drawing.Point(120, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(231, 36);
            label1.TabIndex = 0;
            label1.Text = "Paste confirmation failed.  Please confirm that the hilighted field is set to the following:";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new Font("Tahoma", 8F);
            label2.Location = new System.Drawing.Point(10, 16);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(169, 13);
            label2.TabIndex = 2;
            label2.Text = "Cancel to cancel remaining pastes";
            // 
            // uiGroupBox1
            // 
            uiGroupBox1.Controls.Add(label3);
            uiGroupBox1.Controls.Add(btnPause);
            uiGroupBox1.Controls.Add(btnCancel);
            uiGroupBox1.Controls.Add(label2);
            uiGroupBox1.FrameStyle = Janus.Windows.EditControls.FrameStyle.Top;
            uiGroupBox1.Location = new System.Drawing.Point(5, 121);
            uiGroupBox1.Name = "uiGroupBox1";
            uiGroupBox1.Size = new System.Drawing.Size(352, 56);
            uiGroupBox1.TabIndex = 3;
            uiGroupBox1.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new Font("Tahoma", 8F);
            label3.Location = new System.Drawing.Point(10, 34);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(212, 13);
            label3.TabIndex = 5;
            label3.Text = "Continue to proceed with remaining pastes";
            // 
            // btnPause
            // 
            btnPause.DialogResult = DialogResult.OK;
            btnPause.HighlightActiveButton = false;
            btnPause.Location = new System.Drawing.Point(229, 18);
            btnPause.Name = "btnPause";
            btnPause.ShowFocusRectangle = false;
            btnPause.Size = new System.Drawing.Size(56, 23);
            btnPause.TabIndex = 4;
            btnPause.Text = "Continue";
            btnPause.UseThemes = false;
            btnPause.VisualStyle = Janus.Windows.UI.VisualStyle.OfficeXP;
            btnPause.Click += btnPause_Click;
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.HighlightActiveButton = false;
            btnCancel.Location = new System.Drawing.Point(290, 18);
            btnCancel.Name = "btnCancel";
            btnCancel.ShowFocusRectangle = false;
            btnCancel.Size = new System.Drawing.Size(56, 23);
            btnCancel.TabIndex = 3;
            btnCancel.Text = "Cancel";
            btnCancel.UseThemes = false;
            btnCancel.VisualStyle = Janus.Windows.UI.VisualStyle.OfficeXP;
            btnCancel.Click += btnCancel_Click;
            // 
            // timer1
            // 
            timer1.Interval = 120;
            timer1.Tick += timer1_Tick;
            // 
            // pictureBox1
            // 
            pictureBox1.Image = Properties.Resources.PasteConfirm;
            pictureBox1.Location = new System.Drawing.Point(5, 5);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(110, 110);
            pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            pictureBox1.TabIndex = 4;
            pictureBox1.TabStop = false;
            // 
            // editBox1
            // 
            editBox1.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.BorderOnly;
            editBox1.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            editBox1.Location = new System.Drawing.Point(122, 38);
            editBox1.Multiline = true;
            editBox1.Name = "editBox1";
            editBox1.ReadOnly = true;
            editBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            editBox1.Size = new System.Drawing.Size(211, 36);
            editBox1.TabIndex = 5;
            editBox1.Text = "12/24/1999";
            editBox1.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            // 
            // linkLabelHilight
            // 
            linkLabelHilight.AutoSize = true;
            linkLabelHilight.BackColor = SystemColors.Control;
            linkLabelHilight.Location = new System.Drawing.Point(284, 105);
            linkLabelHilight.Name = "linkLabelHilight";
            linkLabelHilight.Size = new System.Drawing.Size(73, 13);
            linkLabelHilight.TabIndex = 6;
            linkLabelHilight.TabStop = true;
            linkLabelHilight.Text = "Click to Hilight";
            linkLabelHilight.LinkClicked += linkLabelHilight_LinkClicked;
            // 
            // linkLabelRetryPaste
            // 
            linkLabelRetryPaste.AutoSize = true;
            linkLabelRetryPaste.BackColor = SystemColors.Control;
            linkLabelRetryPaste.Location = new System.Drawing.Point(218, 105);
            linkLabelRetryPaste.Name = "linkLabelRetryPaste";
            linkLabelRetryPaste.Size = new System.Drawing.Size(64, 13);
            linkLabelRetryPaste.TabIndex = 7;
            linkLabelRetryPaste.TabStop = true;
            linkLabelRetryPaste.Text = "Retry Paste";
            linkLabelRetryPaste.LinkClicked += linkLabelRetryPaste_LinkClicked;
            // 
            // lblReadbackValue
            // 
            lblReadbackValue.AutoEllipsis = true;
            lblReadbackValue.Font = new Font("Tahoma", 8F);
            lblReadbackValue.Location = new System.Drawing.Point(121, 77);
            lblReadbackValue.Name = "lblReadbackValue";
            lblReadbackValue.Size = new System.Drawing.Size(231, 28);
            lblReadbackValue.TabIndex = 8;
            lblReadbackValue.Text = "The readback value was \"TEST\".";
            // 
            // PasteConfirmPromptForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            AutoSize = true;
            BackColor = SystemColors.Control;
            ClientSize = new System.Drawing.Size(369, 181);
            MaximizeBox = false;
            MinimizeBox = false;
            Controls.Add(lblReadbackValue);
            Controls.Add(linkLabelRetryPaste);
            Controls.Add(linkLabelHilight);
            Controls.Add(editBox1);
            Controls.Add(pictureBox1);
            Controls.Add(label1);
            Controls.Add(uiGroupBox1);
            Font = new Font("Tahoma", 8F);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "PasteConfirmPromptForm";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            Text = "We Need Your Help!";
            TopMost = true;
            Load += PasteConfirmPromptForm_Load;
            ((System.ComponentModel.ISupportInitialize)(uiGroupBox1)).EndInit();
            uiGroupBox1.ResumeLayout( false );
            uiGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
            ResumeLayout( false );
            PerformLayout();

        }
		#endregion
	}
}
