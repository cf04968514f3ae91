/*
 * Dialog that lets the user name a screen and pick a target window by dragging a control across
 * the desktop. A drag start records the visible top-level windows. While dragging, the window
 * under the cursor is walked up to one of those windows and its accessible bounds are highlighted.
 * On drop, its process name and title fill the text boxes. Edit wraps the whole exchange and
 * converts between the regex-escaped values held in ScreenInfo and the plain text shown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using RenneVo.Core;
using System.Drawing.Drawing2D;
using System.Text.RegularExpressions;
using RenneVo.AccessibleObject;
using RenneVo.Core.Hilighting;

namespace RenneVo.BlockEditor.ScreenDialogs
{
	public class SelectScreenEditor : System.Windows.Forms.Form
	{
		/// <summary>
		/// Draws the highlight around the window currently under the drag.
		/// </summary>
		readonly HilightManager _hilightManager = new HilightManager(Color.Firebrick, true, 750);
		/// <summary>
		/// Handles of the top-level visible windows captured when a drag starts; the hover walk
		/// stops at one of these.
		/// </summary>
		readonly System.Collections.Generic.List<IntPtr> _wins = new System.Collections.Generic.List<IntPtr>();
		Win32Window _foundWindow;
		/// <summary>
		/// Last bounds drawn, kept so that an unchanged rectangle is not drawn again on every
		/// hover.
		/// </summary>
		Rectangle _currentRect;
		Win32Window _hilightWindow;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtScreenName;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtTitleBar;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtProcessName;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private RenneVo.Core.Hilighting.TransparentHilighterDragControl hilighterDragControlWindow;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label5;

		public SelectScreenEditor()
		{
			InitializeComponent();
			this.hilighterDragControlWindow.TrackComplete += new System.EventHandler(hilighterDragControlWindow_TrackComplete);
			this.hilighterDragControlWindow.TrackStarted += new System.EventHandler(hilighterDragControlWindow_TrackStarted);
			this.hilighterDragControlWindow.TrackQueryShow += new System.ComponentModel.CancelEventHandler(hilighterDragControlWindow_TrackQueryShow);
		}

		/// <summary>
		/// Other forms are hidden while the dialog is open and restored in finally on every path.
		/// ExistingAppspace and ScreenBeingEdited are set first because assigning ScreenName fires
		/// editBoxName_TextChanged, which reads both through CheckForDups. Returns the updated
		/// ScreenInfo on OK, or null on cancel or error.
		/// </summary>
		public static ScreenInfo Edit(ScreenInfo screenInfo, Appspace existingAppspace, RegWin screenBeingEdited)
		{
			var control = new SelectScreenEditor();
			control.ExistingAppspace = existingAppspace;
			control.ScreenBeingEdited = screenBeingEdited;

			var vr = Utility.ChangeAllFormsVisibility(control, false);
			try
			{
				control.ScreenName = screenInfo.Name;
				control.TitleBarText = Regex.Unescape(screenInfo.TitleBarText);
				control.ProcessName = Regex.Unescape(screenInfo.ProcessName);
				control.TopMost = true;
				control.SetEnabledState();
				
				if (Animate.ShowDialogLeft(control, 1) == DialogResult.OK)
				{
					Application.DoEvents();
					screenInfo.Name = control.ScreenName;
					// Values are stored regex-escaped, the reverse of the Unescape done on load,
					// so a title a.b is saved as a\.b.
					screenInfo.TitleBarText = Regex.Escape(control.TitleBarText);
					screenInfo.ProcessName = Regex.Escape(control.ProcessName);
				}
				else
				{
					screenInfo = null;
				}
				control.Dispose(true);
				return screenInfo;
			}
			catch (Exception ex)
			{
				// The error is shown to the user and swallowed; execution then falls through to
				// return null.
				ExceptionForm.ShowException(ex);
				if (!control.IsDisposed)
					control.Close();
			}
			finally
			{
				vr.Restore();
			}

			return null;
		}

		/// <summary>
		/// Shows the drag control again and plays a sound if the drag was cancelled or highlighted
		/// nothing. It then copies the picked window's process name and title into the boxes.
		/// Clearing _hilightWindow and _currentRect lets the next drag highlight the same rectangle
		/// again.
		/// </summary>
		void hilighterDragControlWindow_TrackComplete(object sender, System.EventArgs e)
		{
			hilighterDragControlWindow.Visible = true;
			if (this.hilighterDragControlWindow.DragCancelled ||
				_hilightWindow == null)
			{
				SoundManager.Current.PlayDoink();
			}
			_foundWindow = this.hilighterDragControlWindow.DragCancelled ? null : _hilightWindow;
			_hilightWindow = null;

			_currentRect = Rectangle.Empty;

			if (_foundWindow != null)
			{
				txtProcessName.Text = _foundWindow.ProcessName;
				txtTitleBar.Text = _foundWindow.Text;
			}

			SetEnabledState();
		}
		
		/// <summary>
		/// Hides the drag control and pumps messages so it is gone before the window snapshot is
		/// taken.
		/// </summary>
		void hilighterDragControlWindow_TrackStarted(object sender, System.EventArgs e)
		{
			hilighterDragControlWindow.Visible = false;
			Application.DoEvents();
			_wins.Clear();
			foreach (var win in new Win32WindowScan().ScanForTopLevelVisibleWindows())
			{
				_wins.Add(win.HWnd);
			}
		}

		void hilighterDragControlWindow_TrackQueryShow(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!Utility.IsPointOverWindow(this.Handle, Cursor.Position.X, Cursor.Position.Y, true))
			{
				Win32Window winUnderMouse = new Win32Window(Utility.WindowFromPoint(Cursor.Position));
				// Climbs from the child window under the cursor towards its top level and stops at
				// the first handle in the drag-start snapshot. The walk is capped at 100 steps.
				for (int i = 0; i < 100; ++i)
				{
					if (winUnderMouse != null && !winUnderMouse.IsNull)
					{
						if (_wins.Contains(winUnderMouse.HWnd))
							break;
						winUnderMouse = winUnderMouse.Parent;
					}
				}


				// Highlights again only when the window changed and its accessible location is
				// non-empty and differs from the last rectangle drawn.
				if (winUnderMouse != null && winUnderMouse != _hilightWindow)
				{
					IAccessibleObject accessibleObject = GenericAccessibleObjectFactory.Default.AccessibleObjectFromWindow(winUnderMouse.HWnd);
					if (accessibleObject != null && accessibleObject.accLocation.HasValue)
					{
						if (accessibleObject.accLocation.Value != Rectangle.Empty)
						{
							Rectangle rect = accessibleObject.accLocation.Value;
							if (rect != _currentRect)
							{
								_hilightManager.Hilight(rect);
								_hilightWindow = winUnderMouse;
								_currentRect = rect;
							}
						}
					}
				}
			}

			e.Cancel = true;
		}

		void titleBar_TextChanged(object sender, EventArgs e)
		{
			SetEnabledState();
		}

		void processName_TextChanged(object sender, EventArgs e)
		{
			SetEnabledState();
		}

		bool _ignoreTextChange = false;

		/// <summary>
		/// A valid name is replaced by the first free variant from CheckForDups. Rewriting Text
		/// raises this handler again, and _ignoreTextChange makes that nested call return at once
		/// and clear itself, while the outer call still runs SetEnabledState.
		/// </summary>
		private void editBoxName_TextChanged(object sender, EventArgs e)
		{
			if (_ignoreTextChange)
			{
				_ignoreTextChange = false;
				return;
			}

			if (IsNameValid(txtScreenName.Text))
			{
				string name = CheckForDups(txtScreenName.Text);
				if (name != txtScreenName.Text)
				{
					_ignoreTextChange = true;
					txtScreenName.Text = name;
				}
			}
			SetEnabledState();
		}

		bool IsNameValid(string name)
		{
			return Validator.IsValidCSNamespace(name);
		}

		/// <summary>
		/// Tries id, then id2, id3 and so on up to id9999, and returns the first candidate that is
		/// either unused or the ID of the screen being edited. For example, with Main and Main2
		/// used by other screens, Main yields Main3; if every candidate is used, id9999 is
		/// returned.
		/// </summary>
		string CheckForDups(string id)
		{
			string newValue = "";
			for (int iCount = 1; iCount < 10000; iCount++)
			{
				newValue = string.Format("{0}{1}", id, iCount == 1 ? "" : iCount.ToString());

				if ((ExistingAppspace.RegWins.ContainsKey(newValue) && newValue == ScreenBeingEdited.ID)
					|| (!(ExistingAppspace.RegWins.ContainsKey(newValue) && newValue != ScreenBeingEdited.ID)
						&& !ExistingAppspace.RegWins.ContainsKey(newValue)))
					break;
			}

			id = newValue;
			return id;
		}



		public string ScreenName
		{
			get { return txtScreenName.Text; }
			set { txtScreenName.Text = value; }
		}

		public string TitleBarText
		{
			get { return txtTitleBar.Text; }
			set { txtTitleBar.Text = value; }
		}

		public string ProcessName
		{
			get { return txtProcessName.Text; }
			set { txtProcessName.Text = value; }
		}

		public Appspace ExistingAppspace { get; set; }
		public RegWin ScreenBeingEdited { get; set; }

		/// <summary>
		/// OK is enabled only when the name is valid and all three boxes are non-empty. A disabled
		/// button is drawn with alpha 125 instead of 255.
		/// </summary>
		void SetEnabledState()
		{
			var nameIsValid = IsNameValid(txtScreenName.Text);
			var nameIsNotEmpty = !string.IsNullOrEmpty(txtScreenName.Text);
			var titleNotEmpty = !string.IsNullOrEmpty(txtTitleBar.Text);
			var procNotEmpty = !string.IsNullOrEmpty(txtProcessName.Text);
			var enabled = nameIsValid && nameIsNotEmpty && titleNotEmpty && procNotEmpty;
			this.btnOk.Enabled = enabled;

			if (enabled)
			{
				btnOk.BackColor = Color.FromArgb(255, 62, 142, 222);  // enabled color
				btnOk.Cursor = Cursors.Hand;
			}
			else
			{
				btnOk.BackColor = Color.FromArgb(125, 62, 142, 222);  // disabled color
				btnOk.Cursor = Cursors.Default;
			}
		}



		private void SelectScreenEditor_Load(object sender, EventArgs e)
		{
			this.Activate();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. btnOk and btnCancel carry DialogResult values and are the accept and
		/// cancel buttons, so a click, Enter or Escape closes the dialog with OK or Cancel.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectScreenEditor));
			this.label1 = new System.Windows.Forms.Label();
			this.txtScreenName = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtTitleBar = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtProcessName = new System.Windows.Forms.TextBox();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.hilighterDragControlWindow = new RenneVo.Core.Hilighting.TransparentHilighterDragControl();
			this.label5 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(12, 35);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(52, 21);
			this.label1.TabIndex = 0;
			this.label1.Text = "Name";
			// 
			// txtScreenName
			// 
			this.txtScreenName.Location = new System.Drawing.Point(12, 59);
			this.txtScreenName.Name = "txtScreenName";
			this.txtScreenName.Size = new System.Drawing.Size(185, 29);
			this.txtScreenName.TabIndex = 0;
			this.txtScreenName.TextChanged += new System.EventHandler(this.editBoxName_TextChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new System.Drawing.Point(12, 194);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(92, 21);
			this.label2.TabIndex = 0;
			this.label2.Text = "TitleBar Text";
			// 
			// txtTitleBar
			// 
			this.txtTitleBar.Location = new System.Drawing.Point(12, 218);
			this.txtTitleBar.Name = "txtTitleBar";
			this.txtTitleBar.Size = new System.Drawing.Size(185, 29);
			this.txtTitleBar.TabIndex = 1;
			this.txtTitleBar.TextChanged += new System.EventHandler(this.titleBar_TextChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label3.Location = new System.Drawing.Point(12, 250);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(109, 21);
			this.label3.TabIndex = 0;
			this.label3.Text = "Process Name";
			// 
			// txtProcessName
			// 
			this.txtProcessName.Location = new System.Drawing.Point(12, 274);
			this.txtProcessName.Name = "txtProcessName";
			this.txtProcessName.Size = new System.Drawing.Size(185, 29);
			this.txtProcessName.TabIndex = 1;
			this.txtProcessName.TextChanged += new System.EventHandler(this.processName_TextChanged);
			// 
			// btnOk
			// 
			this.btnOk.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(142)))), ((int)(((byte)(222)))));
			this.btnOk.Cursor = System.Windows.Forms.Cursors.Default;
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnOk.ForeColor = System.Drawing.Color.White;
			this.btnOk.Location = new System.Drawing.Point(12, 392);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(90, 35);
			this.btnOk.TabIndex = 2;
			this.btnOk.Text = "OK";
			this.btnOk.UseVisualStyleBackColor = false;
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(142)))), ((int)(((byte)(222)))));
			this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCancel.ForeColor = System.Drawing.Color.White;
			this.btnCancel.Location = new System.Drawing.Point(107, 392);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(90, 35);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = false;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label4.Location = new System.Drawing.Point(8, 93);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(182, 42);
			this.label4.TabIndex = 0;
			this.label4.Text = "Grab and drop the target\r\nonto your application";
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox1.Image = global::RenneVo.BlockEditor.Properties.Resources.kllogo;
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(209, 29);
			this.pictureBox1.TabIndex = 5;
			this.pictureBox1.TabStop = false;
			// 
			// hilighterDragControlWindow
			// 
			this.hilighterDragControlWindow.AllowDrop = true;
			this.hilighterDragControlWindow.BackColor = System.Drawing.Color.Transparent;
			this.hilighterDragControlWindow.Cursor = System.Windows.Forms.Cursors.Hand;
			this.hilighterDragControlWindow.HilightColor = System.Drawing.Color.Firebrick;
			this.hilighterDragControlWindow.Image = ((System.Drawing.Image)(resources.GetObject("hilighterDragControlWindow.Image")));
			this.hilighterDragControlWindow.Location = new System.Drawing.Point(44, 138);
			this.hilighterDragControlWindow.Name = "hilighterDragControlWindow";
			this.hilighterDragControlWindow.Size = new System.Drawing.Size(108, 40);
			this.hilighterDragControlWindow.TabIndex = 4;
			this.hilighterDragControlWindow.Text = "transparentHilighterDragControl1";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label5.Location = new System.Drawing.Point(8, 306);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(206, 63);
			this.label5.TabIndex = 6;
			this.label5.Text = "Wildcards are automatically \r\nadded to the start and end\r\nof these values. ";
			// 
			// SelectScreenEditor
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoSize = true;
			this.BackColor = System.Drawing.Color.White;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(209, 435);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.hilighterDragControlWindow);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.txtProcessName);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtTitleBar);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtScreenName);
			this.Controls.Add(this.label1);
			this.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(225, 400);
			this.Name = "SelectScreenEditor";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Select Screen";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.SelectScreenEditor_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
