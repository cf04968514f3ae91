/*
 * Hosts a caller-supplied user control in a borderless dialog with a custom title bar, and ties
 * the dialog's outcome to an ActionEngine run. PromptUser builds a second instance, sizes it
 * around the control, pauses the engine and shows it modally off-screen; Load runs the control's
 * optional ActionUIInit method and starts a 250 ms timer that then moves the form into place. The
 * close button does not close the form: it enters an abort state with a Yes/No prompt and a dark
 * overlay, and only Yes ends the dialog with Abort, which makes PromptUser abort the engine before
 * resuming it.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Runtime.InteropServices;
using System.Drawing;

namespace RenneVo.Core
{
	public partial class CustomForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Control _customControl = null;
		private string _header = null;

		private Form _fadedForm = null;
		
		/// <summary>
		/// Static, so it is shared by every instance; PromptUser overwrites it on each call.
		/// </summary>
		private static ActionEngine _engine = null;

		[DllImport("user32.dll")]
		public static extern int SendMessage(
			IntPtr hWnd,      // handle to destination window 
			int Msg,       // message 
			int wParam,    // first message parameter 
			int lParam);    // second message parameter 


		/// <summary>
		/// Sent together with HT_CAPTION so Windows treats a press on the label as a press on a
		/// caption bar, letting this borderless form be dragged.
		/// </summary>
		public const int WM_NCLBUTTONDOWN = 0xA1;
		public const int HT_CAPTION = 0x2;

		[DllImport("user32.dll")]
		public static extern bool ReleaseCapture();



		internal CustomForm()
		{
			InitializeComponent();
		}

		
		/// <summary>
		/// Builds and shows a new form rather than using this one; the outer instance only lends
		/// its title bar height to the size. Example: a 200x100 control with the 18-pixel title bar
		/// gives a 208x123 form.
		/// </summary>
		public DialogResult PromptUser( ActionEngine engine, System.Windows.Forms.UserControl c, string heading, bool pauseAll, bool topMost )
		{
			_engine = engine;
			CustomForm form = new CustomForm( );
            form.Header = heading;
            form.TopMost = topMost;

            form.Size = new Size(c.Width + 8, c.Height + panelTitlebar.Height + 5);

            c.Location = new Point( 0, 0 );
            c.AutoScaleMode = AutoScaleMode.Dpi;
			form.CustomControl = c;
			form.BackColor = ControlPaint.LightLight( form.panelTitlebar.BackColor );

            form.Hide( );
            // The engine is paused before the dialog opens, with the bounds the form will occupy
            // once positioned, and every return path below calls Resume to match.
            engine.Pause( pauseAll, pauseAll, Animate.CalculateDestinationBounds( form, 0 ) );

			try
			{
				form.AutoScaleMode = AutoScaleMode.Dpi;
				form.StartPosition = FormStartPosition.Manual;
				// Starts off-screen; timer1_Tick later moves it to its real spot, so the first
				// paint is not seen in the wrong place.
				form.Location = new Point( -5000, -5000 );

				DialogResult d = form.ShowDialog( );

				if( d == DialogResult.Abort )
				{
					_engine.AbortNow( );
				}
				
				engine.Resume( );
				Application.DoEvents( );
				return d;
			}
			catch( Exception ex )
			{
				// Any exception is logged and treated as an abort, and the caller receives Cancel
				// instead of the exception.
				if( form.IsDisposed == false )
				{
					form.Close( );
				}

				engine.AddToLog( ex.ToString( ) , false, false );
				engine.AbortNow( );
				engine.Resume( );

				return DialogResult.Cancel;
			}
		}

        public Control CustomControl
        {
            set
            {
                value.Location = new Point( 0, 0 );
                
                _customControl = value;
                panelControl.Controls.Add( _customControl );
            }
        }

        public string Header
        {
            set
            {
                _header = value;

                lblTitlebar.Text = value;
                Text = value;
            }
        }

		private void picClose_MouseEnter(object sender, EventArgs e)
		{
            picClose.Image = Utility.SaturateImage( Properties.Resources.CloseButtonHot, 2F );
		}

		private void picClose_MouseLeave(object sender, EventArgs e)
		{
			picClose.Image = Properties.Resources.CloseButtonNormal;
		}

		private void picClose_Click(object sender, EventArgs e)
		{
			AbortStateOn( );
		}

		private void linkLabelAbortYes_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			Abort( );
		}

		private void linkLabelAbortNo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			AbortStateOff( );
		}

		/// <summary>
		/// Setting DialogResult on a modal form ends ShowDialog; the Abort value is what makes
		/// PromptUser call AbortNow.
		/// </summary>
		public void Abort( )
		{
			DialogResult = DialogResult.Abort;
			Close( );
			Application.DoEvents( );
		}


		/// <summary>
		/// Replaces the title with a confirmation question and hides the close button so the Yes/No
		/// links take its place, then dims the body below the title bar.
		/// </summary>
		public void AbortStateOn( )
		{
			lblTitlebar.Text = "Abort execution of this action?";
			lblTitlebar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			panelYesNo.Visible = true;
			picClose.Visible = false;
			FadeForm( );
		}
		
		/// <summary>
		/// The overlay form doubles as the flag: the form is in abort state exactly while
		/// _fadedForm exists.
		/// </summary>
		public bool IsAbortState
		{
			get 
			{
				return _fadedForm != null;
			}
		}

		public void AbortStateOff( )
		{
			// Does nothing when not in abort state, so title bar presses and the No link are
			// harmless at other times.
			if( IsAbortState )
			{
				panelYesNo.Visible = false;
				UnFadeForm( );
				picClose.Visible = true;
				lblTitlebar.Text = _header;
				lblTitlebar.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			}
		}

		public void FadeForm( )
		{
			_fadedForm = new Form();
			_fadedForm.BackColor = Color.Black;
			_fadedForm.ShowInTaskbar = false;
			_fadedForm.FormBorderStyle = FormBorderStyle.None;
			_fadedForm.StartPosition = FormStartPosition.Manual;

			// Covers everything below the title bar, leaving the Yes/No links uncovered and
			// clickable.
			_fadedForm.Size = new Size( Width, Height - panelTitlebar.Height );
			_fadedForm.Left = Left;
			_fadedForm.Top = Top + panelTitlebar.Height;

			_fadedForm.TopMost = true;
			_fadedForm.Opacity = .6;
			// A click on the dimmed area cancels the abort prompt rather than reaching the hidden
			// control.
			_fadedForm.Click += new EventHandler(DisabledClickHandler);

			_fadedForm.Show( );

			// Owned forms stay above their owner and close with it.
			AddOwnedForm( _fadedForm );
		}

		private void DisabledClickHandler(object sender, EventArgs e)
		{
			AbortStateOff( );
		}


		public void UnFadeForm( )
		{
			if( _fadedForm != null )
			{
				_fadedForm.Close( );
				_fadedForm = null;
			}
		}


		private void picClose_MouseDown(object sender, MouseEventArgs e)
		{
            picClose.Image = Utility.SaturateImage( picClose.Image, 2F );
		}

		private void lblTitlebar_MouseDown( object sender, MouseEventArgs e )
		{
			// Any press on the title cancels a pending abort prompt before a possible drag.
			AbortStateOff( );

			if( e.Button == MouseButtons.Left )
			{
				// The mouse capture taken by the label must be released first, or the caption
				// message would not start a move.
				ReleaseCapture( );
				SendMessage( Handle , WM_NCLBUTTONDOWN , HT_CAPTION , 0 );
			}
		}

		private void panelControl_MouseClick(object sender, MouseEventArgs e)
		{
		
		}

		private void CustomForm_Load(object sender, EventArgs e)
		{
			Activate( );
			
			// call the control's init method if one exists
			foreach( MethodInfo m in _customControl.GetType( ).GetMethods( ) )
			{
				// Matched by name, a void return type and no parameters, so controls opt in
				// without sharing an interface; each matching public method is called.
				if( m.Name == "ActionUIInit" && m.ReturnType == typeof( void ) && m.GetParameters( ).Length == 0 )
				{
					try
					{
						m.Invoke( _customControl, new object[ 0 ] );
					}
					catch( Exception ex )
					{
						Close( );
						throw ex;
					}
				}
			}

			// The window briefly becomes visible before the window is moved into position.  
			// So, we start a timer to position it shortly after it becomes visible.
			timer1.Start( );
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			timer1.Stop( );
			// Reads the form's current size to place it, so this runs only after layout has given
			// the form its final size.
			Location = Animate.CalculateDestinationPoint( this , 0 );
			Activate( );

			if( TopMost )
			{
				// Switching TopMost off and on again re-applies the flag once the form is placed.
				TopMost = false;
				TopMost = true;
			}

			Activate( );
		}
	}
}
