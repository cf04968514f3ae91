/*
 * Asks the user to drag a crosshair onto a node in a RegWin's window and returns that node's
 * upper-left coordinate. Prompt hides every visible form and shows this dialog. It returns Point
 * only when the dialog ends with OK; any other close returns Point.Empty. The drag control drives
 * the rest: TrackStarted brings the RegWin forward, TrackQueryShow suppresses the hilight outside
 * the RegWin's window, and TrackComplete stores the point and closes with OK.
 */
#region NAMESPACES

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

#endregion NAMESPACES

namespace RenneVo.Core
{
	public class PixelOffsetPromptForm : System.Windows.Forms.Form
	{
		private int _flickerCount;
		private System.Windows.Forms.Label label1;
		private Janus.Windows.EditControls.UIGroupBox uiGroupBox1;
		private Janus.Windows.EditControls.UIButton btnCancel;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private RenneVo.Core.Hilighting.HilighterDragControl hilighterDragControl1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public PixelOffsetPromptForm()
		{
			InitializeComponent();
			this.Text = AssetManager.Current.ProductSuiteDevShortName + " Needs Your Help";
		}
        /// <summary>
        /// Holds the selected node's upper-left corner, written by TrackComplete just before the
        /// dialog closes with OK.
        /// </summary>
        private System.Drawing.Point _point;

        public System.Drawing.Point Point
        {
            get { return _point; }
            set { _point = value; }
        }

        private RegWin _regWin;

        public RegWin RegWin
        {
            get { return _regWin; }
            set { _regWin = value; }
        }

        public static System.Drawing.Point Prompt( RegWin regWin )
		{
			PixelOffsetPromptForm form = new PixelOffsetPromptForm();
            form.RegWin = regWin;
			
            // Collected before the dialog is shown, so this prompt is not among them. Forms hidden
            // earlier stay hidden afterward, because only these are shown again.
            Form[] hiddenForms = HideOtherForms();
            if (Animate.ShowDialogRight(form, 20) == DialogResult.OK)
            {
                ResetOtherForms(hiddenForms);
                return form.Point;
            }
            ResetOtherForms(hiddenForms);
            // Cancel, or closing the window any other way, returns Point.Empty.
            return Point.Empty;
		}

		private void MarkerPromptForm_Load(object sender, System.EventArgs e)
		{
			RegWin.BringToFront();
			SoundManager.Current.PlayPrompt();
		}

		private void BeginTrack()
		{
			Flicker();
		}

        private static Form[] HideOtherForms()
        {
            List<Form> hiddenForms = new List<Form>();
            foreach (Form form in Application.OpenForms)
            {
                if (!form.Visible) continue;
                form.Visible = false;
                hiddenForms.Add(form);
            }
            return hiddenForms.ToArray();
        }

        private static void ResetOtherForms(IEnumerable<Form> hiddenForms)
        {
            foreach (Form form in hiddenForms)
            {
                if (form.Visible) continue;
                form.Visible = true;
            }
        }

		private void MakeDingSound()
		{
			SoundManager.Current.PlayDing();
		}

		private void Cancel()
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void Flicker()
		{
			timer1.Start();
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			_flickerCount ++;

			// Ticks 1, 2 and 3 give ControlLight, ControlLightLight and Control. After tick 15,
			// about 1.8 s at the 120 ms interval, the count resets and the form rests on Control,
			// since 15 % 3 == 0.
			if (_flickerCount % 3 == 0)
			{
				this.BackColor = SystemColors.Control;
			}
			else if (_flickerCount % 3 == 1)
			{
				this.BackColor = SystemColors.ControlLight;
			}
			else if (_flickerCount % 3 == 2)
			{
				this.BackColor = SystemColors.ControlLightLight;
			}

            Application.DoEvents();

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

		private void hilighterDragControl1_TrackQueryShow(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Cancelling keeps the drag control from showing its hilight while the cursor is
			// outside the RegWin's window, so the hilight appears only over that window.
			if (!Utility.IsPointOverWindow(_regWin.Window.hWnd, System.Windows.Forms.Cursor.Position.X, System.Windows.Forms.Cursor.Position.Y, true))
			{
				e.Cancel = true;
				return;
			}
		}

		private void hilighterDragControl1_TrackComplete(object sender, System.EventArgs e)
		{
			RenneVo.AccessibleObject.IAccessibleObject ao = hilighterDragControl1.SelectedAccessibleObject;
			// With no object selected at the drop, the form stays open and the user can drag again
			// or cancel.
			if (ao != null)
			{
				// Only the left and top of the object's location are kept, giving its upper-left
				// corner.
				this.Point = new Point(ao.accLocation.Value.Left, ao.accLocation.Value.Top);
				this.MakeDingSound();
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}

		private void hilighterDragControl1_TrackStarted(object sender, System.EventArgs e)
		{
			// Brings the target window forward as the drag begins, so its nodes are in view to
			// drop on.
			_regWin.BringToFront();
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
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.uiGroupBox1 = new Janus.Windows.EditControls.UIGroupBox();
            this.btnCancel = new Janus.Windows.EditControls.UIButton();
            this.timer1 = new System.Windows.Forms.Timer( this.components );
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.hilighterDragControl1 = new RenneVo.Core.Hilighting.HilighterDragControl();
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).BeginInit();
            this.uiGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font( "Tahoma", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.label1.Location = new System.Drawing.Point( 120, 6 );
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size( 222, 53 );
            this.label1.TabIndex = 0;
            this.label1.Text = "Drag the crosshairs below and drop on the \'Jump\' node.  This node\'s upper left coor" +
                "dinate will be used to calcluate the x and y offset.";
            // 
            // uiGroupBox1
            // 
            this.uiGroupBox1.Controls.Add( this.btnCancel );
            this.uiGroupBox1.FrameStyle = Janus.Windows.EditControls.FrameStyle.Top;
            this.uiGroupBox1.Location = new System.Drawing.Point( 2, 113 );
            this.uiGroupBox1.Name = "uiGroupBox1";
            this.uiGroupBox1.Size = new System.Drawing.Size( 335, 42 );
            this.uiGroupBox1.TabIndex = 3;
            this.uiGroupBox1.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.HighlightActiveButton = false;
            this.btnCancel.Location = new System.Drawing.Point( 275, 13 );
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.ShowFocusRectangle = false;
            this.btnCancel.Size = new System.Drawing.Size( 56, 23 );
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseThemes = false;
            this.btnCancel.VisualStyle = Janus.Windows.UI.VisualStyle.OfficeXP;
            this.btnCancel.Click += new System.EventHandler( this.btnCancel_Click );
            // 
            // timer1
            // 
            this.timer1.Interval = 120;
            this.timer1.Tick += new System.EventHandler( this.timer1_Tick );
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::RenneVo.Core.Properties.Resources.MarkerPrompt;
            this.pictureBox1.Location = new System.Drawing.Point( 5, 5 );
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size( 110, 110 );
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            // 
            // hilighterDragControl1
            // 
            this.hilighterDragControl1.AllowDrop = true;
            this.hilighterDragControl1.HilightColor = System.Drawing.Color.Firebrick;
            this.hilighterDragControl1.Location = new System.Drawing.Point( 121, 67 );
            this.hilighterDragControl1.MessageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.hilighterDragControl1.MessageColor = System.Drawing.SystemColors.ControlText;
            this.hilighterDragControl1.MessageDragging = "Drop on target to select";
            this.hilighterDragControl1.MessageHover = "Drag to target to select";
            this.hilighterDragControl1.MessageNormal = "Crosshair Selector";
            this.hilighterDragControl1.MessageOffset = 0;
            this.hilighterDragControl1.Name = "hilighterDragControl1";
            this.hilighterDragControl1.Size = new System.Drawing.Size( 120, 40 );
            this.hilighterDragControl1.TabIndex = 5;
            this.hilighterDragControl1.TrackStarted += new System.EventHandler( this.hilighterDragControl1_TrackStarted );
            this.hilighterDragControl1.TrackComplete += new System.EventHandler( this.hilighterDragControl1_TrackComplete );
            this.hilighterDragControl1.TrackQueryShow += new System.ComponentModel.CancelEventHandler( this.hilighterDragControl1_TrackQueryShow );
            // 
            // PixelOffsetPromptForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size( 347, 156 );
            this.Controls.Add( this.hilighterDragControl1 );
            this.Controls.Add( this.pictureBox1 );
            this.Controls.Add( this.label1 );
            this.Controls.Add( this.uiGroupBox1 );
            this.Font = new System.Drawing.Font( "Tahoma", 8F );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PixelOffsetPromptForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "We Need Your Help!";
            this.TopMost = true;
            this.Load += new System.EventHandler( this.MarkerPromptForm_Load );
            ( (System.ComponentModel.ISupportInitialize)( this.uiGroupBox1 ) ).EndInit();
            this.uiGroupBox1.ResumeLayout( false );
            ( (System.ComponentModel.ISupportInitialize)( this.pictureBox1 ) ).EndInit();
            this.ResumeLayout( false );
            this.PerformLayout();

        }
        #endregion
    }
}
