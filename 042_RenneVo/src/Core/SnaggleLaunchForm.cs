/*
 * Shows a modal, top-most dialog in which the user picks a snaggle operation and supplies a text
 * value for it, then returns that operation with its Value set. The value can be typed, taken from
 * the clipboard by button or by a 500 ms poll, read from the screen element under a dragged
 * crosshair, recognised from a selected screen zone, or picked from a history of recent values.
 * Each of these sources passes through CheckAutoGo, which runs Go at once when Auto Go mode is on.
 * Go cleans the text, stores it on the selected operation, adds it to the history and closes the
 * dialog with OK. The Auto Go flag and the history are kept in the current user's Snaggle registry
 * key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RenneVo.AccessibleObject;
using RenneVo.Logging;
using RenneVo.Core.Hilighting;
using RenneVo.Scripting.Actions;
using RenneVo.DMS;

namespace RenneVo.Core
{
	public class SnaggleLaunchForm : Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Timer timer1;
		private RenneVo.Core.Hilighting.HilighterDragControl hilighterDragControl1;
		private System.Windows.Forms.Button btnCrosshair;
		private System.Windows.Forms.Button btnClipboard;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ImageList imageList2;
		private System.Windows.Forms.ToolTip toolTip1;
		private Janus.Windows.EditControls.UIComboBox comboBox1;
		private Janus.Windows.GridEX.EditControls.EditBox textBox1;
		private Janus.Windows.UI.CommandBars.UIContextMenu uiContextMenu1;
		private Janus.Windows.UI.CommandBars.UICommandManager uiCommandManager1;
		private Janus.Windows.UI.CommandBars.UIRebar BottomRebar1;
		private Janus.Windows.UI.CommandBars.UICommand AutoGoCommand;
		private Janus.Windows.UI.CommandBars.UICommand GoCommand;
		private Janus.Windows.UI.CommandBars.UIRebar LeftRebar1;
		private Janus.Windows.UI.CommandBars.UIRebar RightRebar1;
		private Janus.Windows.UI.CommandBars.UIRebar TopRebar1;
		private Janus.Windows.EditControls.UIButton btnOK;
		private Janus.Windows.UI.CommandBars.UICommand Command01;
		private Janus.Windows.UI.CommandBars.UICommand Command11;
		private Janus.Windows.UI.CommandBars.UICommand TurnOnAutoGoCommand;
		private Janus.Windows.UI.CommandBars.UICommand TurnOffAutoGoCommand;
		private Janus.Windows.UI.CommandBars.UICommand TurnOnAutoGo1;
		private Janus.Windows.UI.CommandBars.UICommand TurnOffAutoGo1;
		private Janus.Windows.UI.CommandBars.UICommand HistoryCommand;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;

		/// <summary>
		/// Recoloured green or red for each newly hovered element in TrackQueryShow.
		/// </summary>
		private readonly HilightManager _hilightManager = new HilightManager( Color.Green, true, 10000 );
		private ZoneSelector z = new ZoneSelector();

		public SnaggleLaunchForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Starting as Cancel means only Go, which sets OK, makes the prompt return an
			// operation.
			this.DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Holds the dialog while PromptForSnaggleOperation shows it, and null once the dialog has
		/// closed.
		/// </summary>
		public static Form NowShowing { get; set; }

		public static SnaggleOperation PromptForSnaggleOperation( SnaggleInfo[] infos )
		{
			// Infos fills the combo and selects its first entry; AutoGo takes the saved flag, and
			// Init fills the history menu, all before the dialog is shown.
			using ( SnaggleLaunchForm f = new SnaggleLaunchForm() )
			{
				NowShowing = f;
				f.Icon = AssetManager.Current.Provider.GetSkinningIcon( "SnaggleIcon" );
				f.Infos = infos;
				f.AutoGo = GetAutoGo();
				f.Init();
				DialogResult dr = Animate.ShowDialogRight( f, 20 );
				NowShowing = null;
				if ( dr == DialogResult.Cancel )
				{
					return null;
				}
				else
				{
					// Go has already written the cleaned text into this operation's Value.
					return f.SelectedOperation;
				}
			}
		}

		public void Init()
		{
			// Rebuilds the text box's right-click menu from History, newest first; clicking an
			// entry fills the text box.
			contextMenuStrip1.Items.Clear();
			foreach ( string s in this.History )
			{
				contextMenuStrip1.Items.Add( s );
			}
		}

		public bool AutoGo
		{
			get
			{
				// Auto Go mode is stored only as the command key bound to the OK button;
				// CheckAutoGo tests the button text instead, which the setter keeps in step.
				if ( this.btnOK.AssociatedUICommand == this.AutoGoCommand.Key )
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			set
			{
				if ( value )
				{
					this.btnOK.AssociatedUICommand = this.AutoGoCommand.Key;
					this.btnOK.Text = this.AutoGoCommand.Text;
					this.textBox1.ReadOnly = true;
					this.textBox1.BackColor = SystemColors.Control;
				}
				else
				{
					this.btnOK.AssociatedUICommand = this.GoCommand.Key;
					this.btnOK.Text = this.GoCommand.Text;
					this.textBox1.ReadOnly = false;
					this.textBox1.BackColor = SystemColors.Window;
				}
				// These read the getter after the branch above, so each toggle shows only when it
				// leads to the opposite mode.
				this.TurnOffAutoGoCommand.Visible = ( AutoGo ? Janus.Windows.UI.InheritableBoolean.True : Janus.Windows.UI.InheritableBoolean.False );
				this.TurnOnAutoGoCommand.Visible = ( !AutoGo ? Janus.Windows.UI.InheritableBoolean.True : Janus.Windows.UI.InheritableBoolean.False );
				this.textBox1.Text = "";
			}
		}

		public static bool GetAutoGo()
		{
			// A missing key is created and seeded with AutoGo = False; an empty or absent value
			// also counts as false.
			Microsoft.Win32.RegistryKey key = RxRegistry.CurrentUser.OpenSubKey( "Snaggle", true );
			if ( key == null )
			{
				key = RxRegistry.CurrentUser.CreateSubKey( "Snaggle" );
				key.SetValue( "AutoGo", bool.FalseString );
				return false;
			}
			else
			{
				string value = ( string )key.GetValue( "AutoGo" );
				if ( string.IsNullOrEmpty( value ) )
				{
					return false;
				}
				else
				{
					return bool.Parse( value );
				}
			}
		}

		public static void SetAutoGoRegistry( bool value )
		{
			// Unlike GetAutoGo this never creates the key, so it throws unless GetAutoGo or the
			// history load created it first.
			Microsoft.Win32.RegistryKey key = RxRegistry.CurrentUser.OpenSubKey( "Snaggle", true );
			if ( key == null )
			{
				throw new Exception( "WTF100003" );
			}
			else
			{
				key.SetValue( "AutoGo", value.ToString() );
			}
		}

		public SnaggleOperation SelectedOperation
		{
			get
			{
				return ( SnaggleOperation )this.comboBox1.SelectedValue;
			}
		}

		private void hilighterDragControlWindow_TrackQueryShow( object sender, CancelEventArgs e )
		{
			// Runs while the crosshair is dragged: it finds the accessible element under the
			// cursor and only acts when that element's bounds differ from the last ones,
			// previewing its text and highlighting it green when it has text and red when it has
			// none.
			Point p = Cursor.Position;
			IAccessibleObject acc = GenericAccessibleObjectFactory.Default.AccessibleObjectFromPoint( p );

			if ( acc != null )
			{
				System.Drawing.Rectangle rect = acc.accLocation.Value;
				if ( rect != _currentRect )
				{
					string text = GetAccText( acc );
					if ( text != null )
					{
						this.textBox1.Text = text;
						_hilightManager.Color = Color.Green;
					}
					else
					{
						this.textBox1.Text = "";
						_hilightManager.Color = Color.Red;
					}
					_hilightManager.Hilight( rect, text, true );
					// Remembered so that TrackComplete can tell whether the drop ever landed on an
					// element.
					_hilightAcc = acc;
					_currentRect = rect;
				}
			}
			e.Cancel = true;
		}

		/// <summary>
		/// Prefers the element's value, falls back to its name, and returns null when both are null
		/// or empty; text longer than 50 characters keeps its first 50 plus "...", so 80 characters
		/// become 53.
		/// </summary>
		public string GetAccText( IAccessibleObject acc )
		{
			string text = null;
			string value = acc.accValue;
			if ( !string.IsNullOrEmpty( value ) )
			{
				text = value;
			}
			else
			{
				string name = acc.accName;
				if ( !string.IsNullOrEmpty( name ) )
				{
					text = name;
				}
			}
			if ( text == null )
			{
				return null;
			}
			else
			{
				if ( text.Length > 50 )
				{
					return text.Substring( 0, 50 ) + "...";
				}
				else
				{
					return text;
				}
			}
		}

		private void hilighterDragControlWindow_TrackComplete( object sender, EventArgs e )
		{
			// Clearing the flag lets the clipboard poll resume; a cancelled drag, or one that
			// never found an element, plays a sound and clears the text. The reset rectangle makes
			// the next drag highlight its first element even at the same bounds.
			this.HilightDragInProgress = false;
			_hilightManager.Hide();
			bool cancelled = false;
			if ( hilighterDragControl1.DragCancelled || _hilightAcc == null )
			{
				this.textBox1.Text = "";
				SoundManager.Current.PlayDoink();
				cancelled = true;
			}
			_hilightAcc = null;
			_currentRect = new System.Drawing.Rectangle();
			if ( !cancelled )
			{
				CheckAutoGo();
			}
		}

		private System.Drawing.Rectangle _currentRect;
		private RenneVo.AccessibleObject.IAccessibleObject _hilightAcc;

		public SnaggleInfo[] Infos
		{
			set
			{
				// Adds every operation of every info to the combo, in order, and then selects the
				// first.
				foreach ( SnaggleInfo info in value )
				{
					foreach ( SnaggleOperation op in info.Operations )
					{
						this.comboBox1.Items.Add( op );
					}
				}
				this.comboBox1.SelectedIndex = 0;
			}
		}

		public void Go()
		{
			// The same cleaned string is stored on the operation and pushed to the history.
			string text = Clean( this.textBox1.Text );
			this.SelectedOperation.Value = text;
			this.History.Push( text );
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		public string Clean( string s )
		{
			// CR is removed, LF becomes a space, and the ends are trimmed, so " a\r\nb " becomes
			// "a b".
			s = s.Replace( "\r", "" );
			s = s.Replace( "\n", " " );
			s = s.Trim();
			return s;
		}

		/// <summary>
		/// Null until the first tick, so the clipboard text present when the form opens is recorded
		/// but never copied in.
		/// </summary>
		private String _lastText = null;

		private void timer1_Tick( object sender, EventArgs e )
		{
			// Polling pauses during a crosshair drag, so a clipboard change cannot replace the
			// previewed text; if reading fails, t stays empty.
			if ( !this.HilightDragInProgress )
			{
				string  t = "";
				try
				{
					t = Clipboard.GetText();
				}
				catch
				{ }

				if ( t != this._lastText )
				{
					if ( this._lastText != null )
					{
						this.textBox1.Text = t;
						CheckAutoGo();
					}
					this._lastText = t;
				}
			}
		}

		private void hilighterDragControl1_TrackStarted( object sender, EventArgs e )
		{
			HilightDragInProgress = true;
		}

		public bool HilightDragInProgress { get; set; }

		public SnaggleHistory History
		{
			get
			{
				return _history;
			}
			set
			{
				_history = value;
			}
		}
		private SnaggleHistory _history = new SnaggleHistory();

		/// <summary>
		/// A most-recent-first list of at most ten values, loaded from the registry on construction
		/// and written back after each Push.
		/// </summary>
		public class SnaggleHistory : List<string>
		{
			public SnaggleHistory()
			{
				LoadFromRegistry();
			}

			/// <summary>
			/// A duplicate moves to the front: pushing b onto [a,b,c] gives [b,a,c]. An eleventh
			/// distinct item drops the entry at index 10.
			/// </summary>
			public void Push( string item )
			{
				if ( Contains( item ) )
				{
					Remove( item );
				}
				Insert( 0, item );
				if ( Count > 10 )
				{
					RemoveAt( 10 );
				}
				SaveToRegistry();
			}

			public void LoadFromRegistry()
			{
				Clear();
				Microsoft.Win32.RegistryKey key = RxRegistry.CurrentUser.OpenSubKey( "Snaggle", true );
				if ( key == null )
				{
					key = RxRegistry.CurrentUser.CreateSubKey( "Snaggle" );
					// Seeds an empty multi-string value so that the read below finds an array.
					key.SetValue( "History", new string[] { } );
				}
				string[] history = ( string[] )key.GetValue( "History" );
				if ( history != null )
				{
					foreach ( string item in ( string[] )key.GetValue( "History" ) )
					{
						Add( item );
					}
				}
			}

			public void SaveToRegistry()
			{
				// Throws instead of creating the key, which the constructor's load normally
				// creates.
				Microsoft.Win32.RegistryKey key = RxRegistry.CurrentUser.OpenSubKey( "Snaggle", true );
				if ( key == null )
				{
					// Don't localize this message. 
					throw new Exception( "WTF 39937" );
				}
				else
				{
					key.SetValue( "History", this.ToArray() );
				}
			}
		}

		private void btnClipboard_Click( object sender, EventArgs e )
		{
			try
			{
				this.textBox1.Text = Clipboard.GetText();
				this.textBox1.Focus();
				CheckAutoGo();
			}
			catch { }
		}

		private void btnCrosshair_Click( object sender, EventArgs e )
		{
			// Removing the handler first keeps ZoneClosed attached exactly once, however many
			// times the button is clicked; DoEvents lets the placeholder text paint before zone
			// selection starts.
			z.OnClosed -= ZoneClosed;
			z.OnClosed += ZoneClosed;
			this.textBox1.Text = "Selecting...";
			Application.DoEvents();
			z.CreateZone( this.Handle, false );
			this.textBox1.Focus();
		}

		private void ZoneClosed( object sender, EventArgs e )
		{
			// Recognises the text inside the chosen rectangle, after DoEvents paints "Working...",
			// then cleans it and hands it to Auto Go.
			Rectangle r = z.Location;
			this.textBox1.Text = "Working...";
			Application.DoEvents();
			string text = SCARAccessor.RecognizeText( r );
			this.textBox1.Text = Clean( text );
			CheckAutoGo();
		}

		public void CheckAutoGo()
		{
			// Matches the AutoGoCommand text that the AutoGo setter gives the button; the button
			// is disabled before Go closes the form.
			if ( this.btnOK.Text == "Auto Go" )
			{
				this.btnOK.Enabled = false;
				this.Go();
			}
		}

		private void uiCommandManager1_CommandClick( object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e )
		{
			this.textBox1.Focus();
			// Turning Auto Go on needs a Yes to the warning, and No leaves both the mode and the
			// registry unchanged; each toggle updates the form and then saves the flag.
			if ( e.Command.Key == this.TurnOnAutoGoCommand.Key )
			{
				DialogResult dr = SlideUpMessageBox.ShowMessage(
					"\"Auto Go\" feature will automatically click Go button when a value has been obtained by from a Field, Clipboard or Zone.  " +
					"Note:  you will not have the opportunity to confirm the value prior to running the snaggle.",
					MessageBoxButtons.YesNo,
					"Auto Go Setting Changed?",
					null,
					null,
					false,
					40 );
				if ( dr == DialogResult.No )
				{
					return;
				}
				AutoGo = true;
				SetAutoGoRegistry( true );
			}
			else if ( e.Command.Key == this.TurnOffAutoGoCommand.Key )
			{
				AutoGo = false;
				SetAutoGoRegistry( false );
			}
			else if ( e.Command.Key == this.GoCommand.Key )
			{
				Go();
			}
		}

		private void contextMenuStrip1_ItemClicked( object sender, ToolStripItemClickedEventArgs e )
		{
			// A history entry chosen from the menu is treated like any other value source.
			this.textBox1.Text = e.ClickedItem.Text;
			this.CheckAutoGo();
		}

		protected override void Dispose( bool disposing )
		{
			// components owns the timer, image lists, tooltip, menu strip and command manager, so
			// disposing it also stops the clipboard poll.
			if ( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// The timer is enabled here at 500 ms, so clipboard polling starts as soon as the form is
		/// built; btnOK gets no command binding until AutoGo is set.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( SnaggleLaunchForm ) );
			this.timer1 = new System.Windows.Forms.Timer( this.components );
			this.btnCrosshair = new System.Windows.Forms.Button();
			this.imageList1 = new System.Windows.Forms.ImageList( this.components );
			this.btnClipboard = new System.Windows.Forms.Button();
			this.imageList2 = new System.Windows.Forms.ImageList( this.components );
			this.toolTip1 = new System.Windows.Forms.ToolTip( this.components );
			this.hilighterDragControl1 = new RenneVo.Core.Hilighting.HilighterDragControl();
			this.comboBox1 = new Janus.Windows.EditControls.UIComboBox();
			this.textBox1 = new Janus.Windows.GridEX.EditControls.EditBox();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip( this.components );
			this.uiCommandManager1 = new Janus.Windows.UI.CommandBars.UICommandManager( this.components );
			this.BottomRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.AutoGoCommand = new Janus.Windows.UI.CommandBars.UICommand( "AutoGo" );
			this.GoCommand = new Janus.Windows.UI.CommandBars.UICommand( "Go" );
			this.TurnOnAutoGoCommand = new Janus.Windows.UI.CommandBars.UICommand( "TurnOnAutoGo" );
			this.TurnOffAutoGoCommand = new Janus.Windows.UI.CommandBars.UICommand( "TurnOffAutoGo" );
			this.HistoryCommand = new Janus.Windows.UI.CommandBars.UICommand( "HistoryCommand" );
			this.uiContextMenu1 = new Janus.Windows.UI.CommandBars.UIContextMenu();
			this.Command01 = new Janus.Windows.UI.CommandBars.UICommand( "AutoGo" );
			this.Command11 = new Janus.Windows.UI.CommandBars.UICommand( "Go" );
			this.TurnOnAutoGo1 = new Janus.Windows.UI.CommandBars.UICommand( "TurnOnAutoGo" );
			this.TurnOffAutoGo1 = new Janus.Windows.UI.CommandBars.UICommand( "TurnOffAutoGo" );
			this.LeftRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.RightRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.TopRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.btnOK = new Janus.Windows.EditControls.UIButton();
			( ( System.ComponentModel.ISupportInitialize )( this.uiCommandManager1 ) ).BeginInit();
			( ( System.ComponentModel.ISupportInitialize )( this.BottomRebar1 ) ).BeginInit();
			( ( System.ComponentModel.ISupportInitialize )( this.uiContextMenu1 ) ).BeginInit();
			( ( System.ComponentModel.ISupportInitialize )( this.LeftRebar1 ) ).BeginInit();
			( ( System.ComponentModel.ISupportInitialize )( this.RightRebar1 ) ).BeginInit();
			( ( System.ComponentModel.ISupportInitialize )( this.TopRebar1 ) ).BeginInit();
			this.SuspendLayout();
			// 
			// timer1
			// 
			this.timer1.Enabled = true;
			this.timer1.Interval = 500;
			this.timer1.Tick += new System.EventHandler( this.timer1_Tick );
			// 
			// btnCrosshair
			// 
			this.btnCrosshair.FlatAppearance.BorderSize = 0;
			this.btnCrosshair.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCrosshair.ImageIndex = 0;
			this.btnCrosshair.ImageList = this.imageList1;
			this.btnCrosshair.Location = new System.Drawing.Point( 94, 134 );
			this.btnCrosshair.Name = "btnCrosshair";
			this.btnCrosshair.Size = new System.Drawing.Size( 35, 32 );
			this.btnCrosshair.TabIndex = 14;
			this.btnCrosshair.TabStop = false;
			this.toolTip1.SetToolTip( this.btnCrosshair, "Click to select a zone for recognition" );
			this.btnCrosshair.UseVisualStyleBackColor = true;
			this.btnCrosshair.Click += new System.EventHandler( this.btnCrosshair_Click );
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ( ( System.Windows.Forms.ImageListStreamer )( resources.GetObject( "imageList1.ImageStream" ) ) );
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName( 0, "crosshair.png" );
			this.imageList1.Images.SetKeyName( 1, "clipboard.png" );
			this.imageList1.Images.SetKeyName( 2, "settings.png" );
			// 
			// btnClipboard
			// 
			this.btnClipboard.FlatAppearance.BorderSize = 0;
			this.btnClipboard.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnClipboard.ImageIndex = 1;
			this.btnClipboard.ImageList = this.imageList1;
			this.btnClipboard.Location = new System.Drawing.Point( 52, 134 );
			this.btnClipboard.Name = "btnClipboard";
			this.btnClipboard.Size = new System.Drawing.Size( 35, 32 );
			this.btnClipboard.TabIndex = 15;
			this.btnClipboard.TabStop = false;
			this.toolTip1.SetToolTip( this.btnClipboard, "Copy Clipboard Value" );
			this.btnClipboard.UseVisualStyleBackColor = true;
			this.btnClipboard.Click += new System.EventHandler( this.btnClipboard_Click );
			// 
			// imageList2
			// 
			this.imageList2.ImageStream = ( ( System.Windows.Forms.ImageListStreamer )( resources.GetObject( "imageList2.ImageStream" ) ) );
			this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList2.Images.SetKeyName( 0, "settings.png" );
			// 
			// hilighterDragControl1
			// 
			this.hilighterDragControl1.AllowDrop = true;
			this.hilighterDragControl1.BackColor = System.Drawing.Color.Transparent;
			this.hilighterDragControl1.HilightColor = System.Drawing.Color.Firebrick;
			this.hilighterDragControl1.Location = new System.Drawing.Point( 10, 135 );
			this.hilighterDragControl1.MessageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.hilighterDragControl1.MessageColor = System.Drawing.SystemColors.ControlText;
			this.hilighterDragControl1.MessageDragging = "Drop on target to select";
			this.hilighterDragControl1.MessageHover = "Drag to target to select";
			this.hilighterDragControl1.MessageNormal = "";
			this.hilighterDragControl1.MessageOffset = 0;
			this.hilighterDragControl1.Name = "hilighterDragControl1";
			this.hilighterDragControl1.Size = new System.Drawing.Size( 35, 32 );
			this.hilighterDragControl1.TabIndex = 8;
			this.toolTip1.SetToolTip( this.hilighterDragControl1, "Drag and drop on field" );
			this.hilighterDragControl1.TrackComplete += new System.EventHandler( this.hilighterDragControlWindow_TrackComplete );
			this.hilighterDragControl1.TrackStarted += new System.EventHandler( this.hilighterDragControl1_TrackStarted );
			this.hilighterDragControl1.TrackQueryShow += new System.ComponentModel.CancelEventHandler( this.hilighterDragControlWindow_TrackQueryShow );
			// 
			// comboBox1
			// 
			this.comboBox1.BorderStyle = Janus.Windows.UI.BorderStyle.Flat;
			this.comboBox1.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
			this.comboBox1.Location = new System.Drawing.Point( 11, 7 );
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size( 292, 22 );
			this.comboBox1.TabIndex = 18;
			this.comboBox1.UseThemes = false;
			this.comboBox1.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			// 
			// textBox1
			// 
			this.textBox1.ContextMenuStrip = this.contextMenuStrip1;
			this.textBox1.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.None;
			this.textBox1.Location = new System.Drawing.Point( 11, 36 );
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size( 292, 93 );
			this.textBox1.TabIndex = 19;
			this.textBox1.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.BackColor = System.Drawing.SystemColors.Window;
			this.contextMenuStrip1.MaximumSize = new System.Drawing.Size( 200, 0 );
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.ShowImageMargin = false;
			this.contextMenuStrip1.Size = new System.Drawing.Size( 36, 4 );
			this.contextMenuStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler( this.contextMenuStrip1_ItemClicked );
			// 
			// uiCommandManager1
			// 
			this.uiCommandManager1.BottomRebar = this.BottomRebar1;
			this.uiCommandManager1.Commands.AddRange( new Janus.Windows.UI.CommandBars.UICommand[] {
				this.AutoGoCommand,
				this.GoCommand,
				this.TurnOnAutoGoCommand,
				this.TurnOffAutoGoCommand,
				this.HistoryCommand} );
			this.uiCommandManager1.ContainerControl = this;
			this.uiCommandManager1.ContextMenus.AddRange( new Janus.Windows.UI.CommandBars.UIContextMenu[] {
				this.uiContextMenu1} );
			this.uiCommandManager1.Id = new System.Guid( "128abc66-d836-4233-abba-45920938e12d" );
			this.uiCommandManager1.LeftRebar = this.LeftRebar1;
			this.uiCommandManager1.RightRebar = this.RightRebar1;
			this.uiCommandManager1.TopRebar = this.TopRebar1;
			this.uiCommandManager1.UseThemes = false;
			this.uiCommandManager1.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.uiCommandManager1.CommandClick += new Janus.Windows.UI.CommandBars.CommandEventHandler( this.uiCommandManager1_CommandClick );
			// 
			// BottomRebar1
			// 
			this.BottomRebar1.CommandManager = this.uiCommandManager1;
			this.BottomRebar1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.BottomRebar1.Location = new System.Drawing.Point( 0, 178 );
			this.BottomRebar1.Name = "BottomRebar1";
			this.BottomRebar1.Size = new System.Drawing.Size( 315, 0 );
			// 
			// AutoGoCommand
			// 
			this.AutoGoCommand.Key = "AutoGo";
			this.AutoGoCommand.Name = "AutoGoCommand";
			this.AutoGoCommand.Text = "Auto Go";
			this.AutoGoCommand.Visible = Janus.Windows.UI.InheritableBoolean.False;
			// 
			// GoCommand
			// 
			this.GoCommand.Key = "Go";
			this.GoCommand.Name = "GoCommand";
			this.GoCommand.Text = "Go";
			this.GoCommand.Visible = Janus.Windows.UI.InheritableBoolean.False;
			// 
			// TurnOnAutoGoCommand
			// 
			this.TurnOnAutoGoCommand.Key = "TurnOnAutoGo";
			this.TurnOnAutoGoCommand.Name = "TurnOnAutoGoCommand";
			this.TurnOnAutoGoCommand.Text = "Turn On Auto-Go";
			// 
			// TurnOffAutoGoCommand
			// 
			this.TurnOffAutoGoCommand.Key = "TurnOffAutoGo";
			this.TurnOffAutoGoCommand.Name = "TurnOffAutoGoCommand";
			this.TurnOffAutoGoCommand.Text = "Turn Off Auto-Go";
			// 
			// HistoryCommand
			// 
			this.HistoryCommand.Key = "HistoryCommand";
			this.HistoryCommand.Name = "HistoryCommand";
			this.HistoryCommand.Text = "History";
			// 
			// uiContextMenu1
			// 
			this.uiContextMenu1.CommandManager = this.uiCommandManager1;
			this.uiContextMenu1.Commands.AddRange( new Janus.Windows.UI.CommandBars.UICommand[] {
				this.Command01,
				this.Command11,
				this.TurnOnAutoGo1,
				this.TurnOffAutoGo1} );
			this.uiContextMenu1.Key = "ContextMenu1";
			this.uiContextMenu1.UseThemes = Janus.Windows.UI.InheritableBoolean.False;
			this.uiContextMenu1.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
			// 
			// Command01
			// 
			this.Command01.Key = "AutoGo";
			this.Command01.Name = "Command01";
			// 
			// Command11
			// 
			this.Command11.Key = "Go";
			this.Command11.Name = "Command11";
			// 
			// TurnOnAutoGo1
			// 
			this.TurnOnAutoGo1.Key = "TurnOnAutoGo";
			this.TurnOnAutoGo1.Name = "TurnOnAutoGo1";
			// 
			// TurnOffAutoGo1
			// 
			this.TurnOffAutoGo1.Key = "TurnOffAutoGo";
			this.TurnOffAutoGo1.Name = "TurnOffAutoGo1";
			// 
			// LeftRebar1
			// 
			this.LeftRebar1.CommandManager = this.uiCommandManager1;
			this.LeftRebar1.Dock = System.Windows.Forms.DockStyle.Left;
			this.LeftRebar1.Location = new System.Drawing.Point( 0, 0 );
			this.LeftRebar1.Name = "LeftRebar1";
			this.LeftRebar1.Size = new System.Drawing.Size( 0, 178 );
			// 
			// RightRebar1
			// 
			this.RightRebar1.CommandManager = this.uiCommandManager1;
			this.RightRebar1.Dock = System.Windows.Forms.DockStyle.Right;
			this.RightRebar1.Location = new System.Drawing.Point( 315, 0 );
			this.RightRebar1.Name = "RightRebar1";
			this.RightRebar1.Size = new System.Drawing.Size( 0, 178 );
			// 
			// TopRebar1
			// 
			this.TopRebar1.CommandManager = this.uiCommandManager1;
			this.TopRebar1.Dock = System.Windows.Forms.DockStyle.Top;
			this.TopRebar1.Location = new System.Drawing.Point( 0, 0 );
			this.TopRebar1.Name = "TopRebar1";
			this.TopRebar1.Size = new System.Drawing.Size( 315, 0 );
			// 
			// btnOK
			// 
			this.btnOK.Appearance = Janus.Windows.UI.Appearance.Flat;
			this.btnOK.ButtonStyle = Janus.Windows.EditControls.ButtonStyle.SplitButton;
			this.btnOK.DropDownContextMenu = this.uiContextMenu1;
			this.btnOK.Font = new System.Drawing.Font( "Tahoma", 9F );
			this.btnOK.Location = new System.Drawing.Point( 220, 135 );
			this.btnOK.Name = "btnOK";
			this.btnOK.ShowFocusRectangle = false;
			this.btnOK.Size = new System.Drawing.Size( 83, 32 );
			this.btnOK.TabIndex = 26;
			this.btnOK.TabStop = false;
			this.btnOK.Text = "Go";
			this.btnOK.UseThemes = false;
			// 
			// SnaggleLaunchForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size( 315, 178 );
			this.Controls.Add( this.hilighterDragControl1 );
			this.Controls.Add( this.btnOK );
			this.Controls.Add( this.textBox1 );
			this.Controls.Add( this.comboBox1 );
			this.Controls.Add( this.btnClipboard );
			this.Controls.Add( this.btnCrosshair );
			this.Controls.Add( this.TopRebar1 );
			this.Font = new System.Drawing.Font( "Tahoma", 9F );
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SnaggleLaunchForm";
			this.Text = "Select Snaggle Operation";
			this.TopMost = true;
			( ( System.ComponentModel.ISupportInitialize )( this.uiCommandManager1 ) ).EndInit();
			( ( System.ComponentModel.ISupportInitialize )( this.BottomRebar1 ) ).EndInit();
			( ( System.ComponentModel.ISupportInitialize )( this.uiContextMenu1 ) ).EndInit();
			( ( System.ComponentModel.ISupportInitialize )( this.LeftRebar1 ) ).EndInit();
			( ( System.ComponentModel.ISupportInitialize )( this.RightRebar1 ) ).EndInit();
			( ( System.ComponentModel.ISupportInitialize )( this.TopRebar1 ) ).EndInit();
			this.ResumeLayout( false );
			this.PerformLayout();
		}
	}
}
