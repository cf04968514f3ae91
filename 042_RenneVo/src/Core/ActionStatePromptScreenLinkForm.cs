/*
 * Shows a modal tool window where the user drags a crosshair onto an on-screen element, and
 * returns a ScreenLink built from that element. PromptUser sets up the form, pauses the engine
 * while the dialog is open, and returns the selection only when the dialog ends with OK. During a
 * drag, TrackQueryShow cancels highlighting when the cursor is outside the registered window or
 * when the validator rejects the element's accessible properties. On drop, TrackComplete builds a
 * NodeLink under the window's root. On success it stores SelectedScreenLink and enables Continue;
 * on failure it shows a red error.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using RenneVo.AccessibleObject;
using RenneVo.Scripting.Actions;
using RenneVo.Scripting.Connectors;

namespace RenneVo.Core
{
	public class ActionStatePromptScreenLinkForm : System.Windows.Forms.Form
	{
		public string Header
		{
			set { Text = value; }
		}
		/// <summary>
		/// Returns null for Abort, Escape or any other non-OK result; Continue carries
		/// DialogResult.OK and starts disabled, so OK needs a successful drop first.
		/// </summary>
		public static ScreenLink PromptUser( ActionEngine engine, RegWinInfo rwi, string heading, string message, ScreenLinkValidator validator )
		{
			ActionStatePromptScreenLinkForm f = new ActionStatePromptScreenLinkForm();
			f.Header 		= heading;
			f.Validator		= validator;
			f.RegWinInfo	= rwi;
			f.ShowMessage( message );

			// The engine receives the form's client rectangle, and Resume follows the dialog, so
			// the pause spans only the prompt.
			engine.Pause(false, false, f.ClientRectangle );

			DialogResult result = Animate.ShowDialogRight( f, 0 );

	        engine.Resume();

			Application.DoEvents();

			if( result == DialogResult.OK )
			{
				return f.SelectedScreenLink;
			}
			else
			{
				return null;
			}

		}

		#region Windows Form Designer generated code

		private ActionStatePromptScreenLinkForm( ) : base()
		{
			InitializeComponent();

		}
		private void ShowErrorMessage( string message )
		{
			lblMessage.ForeColor = Color.Red;
			lblMessage.Text = message;
		}
		private void ShowMessage( string message )
		{
			lblMessage.ForeColor = Color.Blue;
			lblMessage.Text = message;
		}
		private void ShowSuccessMessage( string message )
		{
			lblMessage.ForeColor = Color.DarkGreen;
			lblMessage.Text = message;
		}
		ScreenLinkValidator _validator = null;
		public ScreenLinkValidator Validator
		{
			get{ return _validator;}
			set{ _validator=value;}
		}						
		ScreenLink _selectedScreenLink = null;
		public ScreenLink SelectedScreenLink
		{
			get{ return _selectedScreenLink;}
			set{ _selectedScreenLink = value;}
		}
		RegWinInfo _regWinInfo = null;
		RegWinInfo RegWinInfo
		{
			get{ return _regWinInfo;}
			set{ _regWinInfo=value;}
		}
		
		private void hilighterDragControl1_TrackQueryShow(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Elements outside the registered window are rejected before the validator runs, so
			// the validator only sees that window's elements.
			if( !Utility.IsPointOverWindow( RegWinInfo.GetRegWin().Window.HWnd, Cursor.Position.X, Cursor.Position.Y, true ) )
			{
				e.Cancel = true;
				return;
			}
			
			IAccessibleObject ao = hilighterDragControl1.QueryAccessibleObject;
			
			ScreenLinkValidatorProperties p = new ScreenLinkValidatorProperties();

			// Null text properties become empty strings, so the validator never receives null
			// text; Role and State are passed unchanged.
			p.Role					= ao.accRole;
			p.Name					= ao.accName			??"";
			p.Value					= ao.accValue			??"";
			p.Description			= ao.accDescription		??"";
			p.Action				= ao.accDefaultAction	??"";
			p.State					= ao.accState;

			bool validRegExp;

			// Validator must be non-null here; PromptUser sets it from its argument.
			if( this.Validator( p ) )
			{
				validRegExp = true;
			}
			else
			{
				validRegExp = false;
			}
			
			e.Cancel = !validRegExp;
		}
		private void hilighterDragControl1_TrackComplete(object sender, System.EventArgs e)
		{
			// A drop that selected nothing leaves any earlier selection and the Continue button's
			// state as they were.
			if( hilighterDragControl1.SelectedAccessibleObject == null )
				return;

			RegWin rw = RegWinInfo.GetRegWin();

			NodeLink rootNodeLink = rw.GetRootNodeLink();
			NodeLink newNode;

			try
			{
				newNode = NodeLink.Create
					(
								hilighterDragControl1.SelectedAccessibleObject
							,	rootNodeLink
							,	"Root"
							,	false
							,	rw.ResolveAnchor
							,	rw
					);
			}	
			catch( Exception exc )
			{
				// On failure, SelectedScreenLink keeps any earlier selection and Continue is not
				// disabled again.
				SoundManager.Current.PlayDoink();
				ShowErrorMessage( "Cannot create screenlink #2: " + exc.Message );
				return;
			}
			
			SoundManager.Current.PlayOK();
			ShowSuccessMessage( "Valid Selection" );
			
			this.SelectedScreenLink = new ScreenLink( newNode, rw );

			// Continue is also the AcceptButton, so Enter confirms once a selection exists.
			btnContinue.Enabled = true;
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.btnContinue = new Janus.Windows.EditControls.UIButton();
			this.btnAbort = new Janus.Windows.EditControls.UIButton();
			this.lblMessage = new System.Windows.Forms.Label();
			this._deferredProcessingTimer = new System.Windows.Forms.Timer( this.components );
			this.label1 = new System.Windows.Forms.Label();
			this.hilighterDragControl1 = new RenneVo.Core.Hilighting.HilighterDragControl();
			this.uiGroupBox1 = new Janus.Windows.EditControls.UIGroupBox();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).BeginInit();
			this.uiGroupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnContinue
			// 
			this.btnContinue.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.btnContinue.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnContinue.Enabled = false;
			this.btnContinue.HighlightActiveButton = false;
			this.btnContinue.Location = new System.Drawing.Point( 214, 14 );
			this.btnContinue.Name = "btnContinue";
			this.btnContinue.Size = new System.Drawing.Size( 71, 23 );
			this.btnContinue.TabIndex = 1;
			this.btnContinue.Text = "Continue";
			this.btnContinue.UseThemes = false;
			this.btnContinue.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
			// 
			// btnAbort
			// 
			this.btnAbort.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.btnAbort.DialogResult = System.Windows.Forms.DialogResult.Abort;
			this.btnAbort.HighlightActiveButton = false;
			this.btnAbort.Location = new System.Drawing.Point( 292, 15 );
			this.btnAbort.Name = "btnAbort";
			this.btnAbort.Size = new System.Drawing.Size( 72, 23 );
			this.btnAbort.TabIndex = 2;
			this.btnAbort.Text = "Abort";
			this.btnAbort.UseThemes = false;
			this.btnAbort.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
			// 
			// lblMessage
			// 
			this.lblMessage.AutoEllipsis = true;
			this.lblMessage.ForeColor = System.Drawing.Color.DarkGreen;
			this.lblMessage.Location = new System.Drawing.Point( 115, 57 );
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size( 250, 30 );
			this.lblMessage.TabIndex = 3;
			// 
			// _deferredProcessingTimer
			// 
			this._deferredProcessingTimer.Interval = 150;
			// 
			// label1
			// 
			this.label1.AutoEllipsis = true;
			this.label1.Location = new System.Drawing.Point( 114, 10 );
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size( 250, 40 );
			this.label1.TabIndex = 4;
			this.label1.Text = "Drag the crosshair icon to the left and drop it on target screen element to selec" +
    "t.  To cancel the drag, use escape key.";
			// 
			// hilighterDragControl1
			// 
			this.hilighterDragControl1.AllowDrop = true;
			this.hilighterDragControl1.HilightColor = System.Drawing.Color.Firebrick;
			this.hilighterDragControl1.Location = new System.Drawing.Point( 12, 10 );
			this.hilighterDragControl1.MessageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.hilighterDragControl1.MessageColor = System.Drawing.SystemColors.ControlText;
			this.hilighterDragControl1.MessageDragging = "Drop on target to select";
			this.hilighterDragControl1.MessageHover = "Drag to target to select";
			this.hilighterDragControl1.MessageNormal = "Crosshair Selector";
			this.hilighterDragControl1.MessageOffset = 0;
			this.hilighterDragControl1.Name = "hilighterDragControl1";
            this.hilighterDragControl1.Size = new System.Drawing.Size( 90, 40 );
			this.hilighterDragControl1.TabIndex = 5;
			this.hilighterDragControl1.TrackComplete += new System.EventHandler( this.hilighterDragControl1_TrackComplete );
			this.hilighterDragControl1.TrackQueryShow += new System.ComponentModel.CancelEventHandler( this.hilighterDragControl1_TrackQueryShow );
			// 
			// uiGroupBox1
			// 
			this.uiGroupBox1.Controls.Add( this.btnAbort );
			this.uiGroupBox1.Controls.Add( this.btnContinue );
			this.uiGroupBox1.FrameStyle = Janus.Windows.EditControls.FrameStyle.Top;
			this.uiGroupBox1.Location = new System.Drawing.Point( -7, 84 );
			this.uiGroupBox1.Name = "uiGroupBox1";
			this.uiGroupBox1.Size = new System.Drawing.Size( 376, 46 );
			this.uiGroupBox1.TabIndex = 6;
			// 
			// ActionStatePromptScreenLinkForm
			// 
			this.AcceptButton = this.btnContinue;
			this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoSize = true;
			this.CancelButton = this.btnAbort;
			this.ClientSize = new System.Drawing.Size( 369, 127 );
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Controls.Add( this.uiGroupBox1 );
			this.Controls.Add( this.hilighterDragControl1 );
			this.Controls.Add( this.label1 );
			this.Controls.Add( this.lblMessage );
			this.Font = new System.Drawing.Font( "Tahoma", 8F );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MinimumSize = new System.Drawing.Size( 365, 148 );
			this.Name = "ActionStatePromptScreenLinkForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "#####";
			this.TopMost = true;
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).EndInit();
			this.uiGroupBox1.ResumeLayout( false );
			this.ResumeLayout( false );

		}
		#endregion

		private Janus.Windows.EditControls.UIButton btnContinue;
		private Janus.Windows.EditControls.UIButton btnAbort;
		private System.Windows.Forms.Label lblMessage;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Timer _deferredProcessingTimer;
		private System.Windows.Forms.Label label1;
		private Hilighting.HilighterDragControl hilighterDragControl1;
		private Janus.Windows.EditControls.UIGroupBox uiGroupBox1;
	}
}
