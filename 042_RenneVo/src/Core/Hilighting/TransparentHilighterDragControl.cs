/*
 * A WinForms control that shows an icon. The user drags the icon out with the left mouse button to
 * pick an accessible object on screen. A left press arms a one-shot MouseMove handler, which calls
 * PerformDrag. PerformDrag resets the per-drag fields and runs a blocking DoDragDrop loop. During
 * that loop, GiveFeedback and QueryContinueDrag keep the custom cursor in place and record an
 * Escape or cancel. HilightCurrentNode takes a point, resolves the accessible object there (or its
 * parent while Ctrl is held), asks TrackQueryShow subscribers whether to show it, and creates or
 * moves a single HilighterSingle outline, storing the object in _currentAcc. When the loop ends,
 * PerformDrag turns _currentAcc and _dragCancelled into SelectedAccessibleObject, closes the
 * outline and raises TrackComplete.
 */
using System;

namespace RenneVo.Core.Hilighting
{
	/// <summary>
	/// Creates a hilighter/drag and drop control.
	/// </summary>
	public class TransparentHilighterDragControl : TransparentPictureBox
	{
		/// <summary>
		/// True only while DoDragDrop is blocking; IsBusy exposes it, and MouseEnter/MouseLeave
		/// skip their icon swaps while it is set.
		/// </summary>
		private bool _dragInProgress;
		/// <summary>
		/// Gets or sets the hilighter color.
		/// </summary>
		public System.Drawing.Color HilightColor
		{
			get { return _hilightColor; }
			set
			{
				// Assigning Color.Empty resets the colour to Firebrick, so HilightColor never
				// holds Empty.
				_hilightColor = (value != System.Drawing.Color.Empty) ? value : System.Drawing.Color.Firebrick;
			}
		}
		private System.Drawing.Color _hilightColor = System.Drawing.Color.Firebrick;
		private System.Windows.Forms.Cursor _dragCursor;
		private bool _dragCancelled;
		private RenneVo.AccessibleObject.IAccessibleObject _onDeckAcc;
		private RenneVo.AccessibleObject.IAccessibleObject _currentAcc;
		private System.Drawing.Rectangle _onDeckRect;
		private System.Drawing.Rectangle _nowShowingRect;
		private System.Drawing.Rectangle _hoverRect;
		private string _nowShowingRole;
		private HilighterSingle _currentHilighter;
		private RenneVo.AccessibleObject.IAccessibleObject _selectedAccessibleObject;
		private RenneVo.AccessibleObject.IAccessibleObject _queryAccessibleObject;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList imageList1;
		
		/// <summary>
		/// Event that is triggered when the tracking is complete.
		/// </summary>
		public event EventHandler TrackComplete;
		/// <summary>
		/// Event that is triggered when the tracking is started.
		/// </summary>
		public event EventHandler TrackStarted;
		/// <summary>
		/// Event that is triggered to ask whether the hilighter should be shown or not.
		/// </summary>
		public event System.ComponentModel.CancelEventHandler TrackQueryShow;
		/// <summary>
		/// Event that is triggered when the first hilight occurs.
		/// </summary>
		public event EventHandler TrackFirstHilight;
		
		/// <summary>
		/// Gets the drag cursor.
		/// </summary>
		public System.Windows.Forms.Cursor DragCursor
		{
			get
			{
				if (_dragCursor == null)
				{
					// Built lazily from image index 1, the same icon that MouseEnter shows, and
					// cached so every later call returns the same Cursor instance that the
					// equality checks compare against.
					_dragCursor = new System.Windows.Forms.Cursor(new System.Drawing.Bitmap(imageList1.Images[1]).GetHicon());
				}
				return _dragCursor;
			}
		}
		
		/// <summary>
		/// Intializes a new instance of the <see cref="TransparentHilighterDragControl"/> class.
		/// </summary>
		public TransparentHilighterDragControl()
		{
			InitializeComponent();
			
			Image = imageList1.Images[0];
			
			SetStyle(System.Windows.Forms.ControlStyles.SupportsTransparentBackColor, true);
			BackColor = System.Drawing.Color.Transparent;
		}
		
		private void picDragTarget_GiveFeedback(object sender, System.Windows.Forms.GiveFeedbackEventArgs e)
		{
			// Disabling the default cursors keeps the system drop cursors from replacing
			// DragCursor during the drag.
			e.UseDefaultCursors = false;
			System.Windows.Forms.Cursor.Current = DragCursor;
		}
		
		private void picDragTarget_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button != System.Windows.Forms.MouseButtons.Left)
			{
				return;
			}
			// The press only subscribes to MouseMove, so a drag starts on the first move after a
			// left press, not on the press itself.
			MouseMove += picDragTarget_MouseMove;
		}
		
		private void picDragTarget_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The handler unsubscribes itself first, so it runs once per press; if the button is
			// already released, no drag starts.
			MouseMove -= picDragTarget_MouseMove;
			
			if (e.Button != System.Windows.Forms.MouseButtons.Left)
			{
				return;
			}
			
			PerformDrag();
		}
		
		/// <summary>
		/// Gets a value indicating whether the dragging is in progress.
		/// </summary>
		public bool IsBusy
		{
			get { return _dragInProgress; }
		}
		
		private void PerformDrag()
		{
			// Clears every per-drag field, so a hilight or selection left over from an earlier
			// drag cannot leak into this one.
			_currentAcc = null;
			_currentHilighter = null;
			_hoverRect = System.Drawing.Rectangle.Empty;
			_nowShowingRect = System.Drawing.Rectangle.Empty;
			_nowShowingRole = null;
			_onDeckAcc = null;
			_onDeckRect = System.Drawing.Rectangle.Empty;
			_selectedAccessibleObject = null;
			_dragCancelled = false;
			
			// Hides the icon while dragging, so it looks as if it was picked up.
			Image = null;
			Refresh();
			
			if (!(System.Windows.Forms.Cursor.Current == DragCursor))
			{
				System.Windows.Forms.Cursor.Current = DragCursor;
			}
			
			// These handlers are attached only for the length of this drag and are removed right
			// after DoDragDrop returns.
			GiveFeedback += picDragTarget_GiveFeedback;
			QueryContinueDrag += picDragTarget_QueryContinueDrag;
			
			// Lets the repaint and the cursor change be processed before DoDragDrop blocks the
			// caller.
			System.Windows.Forms.Application.DoEvents();
			
			OnStarted();
			
			_dragInProgress = true;
			// Blocks until the drop or the cancel; the control itself is the drag data, offered
			// with the Copy effect.
			DoDragDrop(this, System.Windows.Forms.DragDropEffects.Copy);
			
			GiveFeedback -= picDragTarget_GiveFeedback;
			QueryContinueDrag -= picDragTarget_QueryContinueDrag;
			
			_dragInProgress = false;
			
			Image = imageList1.Images[0];
			System.Windows.Forms.Application.DoEvents();
			
			// If Escape was pressed, the selection is null even when something was hilighted;
			// otherwise it is the last object HilightCurrentNode showed, or null if none was
			// shown.
			_selectedAccessibleObject = (_dragCancelled ? null : _currentAcc);
			
			if (_currentHilighter != null)
			{
				_currentHilighter.Close();
			}
			
			// Raised after the selection is set, so TrackComplete handlers can read
			// SelectedAccessibleObject and DragCancelled.
			OnComplete();
		}
		
		/// <summary>
		/// Gets a value indicating whether the drag was cancelled.
		/// </summary>
		public bool DragCancelled
		{
			get { return _dragCancelled; }
		}
		
		private void picDragTarget_QueryContinueDrag(object sender, System.Windows.Forms.QueryContinueDragEventArgs e)
		{
			// A drop leaves the action unchanged so the drag can end normally.
			if (e.Action == System.Windows.Forms.DragAction.Drop)
			{
				return;
			}
			
			// Either an Escape press or a Cancel action is turned into Cancel and recorded in
			// _dragCancelled, which PerformDrag reads afterwards.
			if (e.Action == System.Windows.Forms.DragAction.Cancel || e.EscapePressed)
			{
				e.Action = System.Windows.Forms.DragAction.Cancel;
				
				_dragCancelled = true;
				
				return;
			}
			
			if (!(System.Windows.Forms.Cursor.Current == DragCursor))
			{
				System.Windows.Forms.Cursor.Current = DragCursor;
			}
			
			// Raises TrackQueryShow with fresh arguments; the Cancel result is not read here.
			var ev = new System.ComponentModel.CancelEventArgs();
			if (TrackQueryShow != null)
			{
				TrackQueryShow(this, ev);
			}
		}
		
		/// <summary>
		/// Gets the selected accessible object.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public RenneVo.AccessibleObject.IAccessibleObject SelectedAccessibleObject
		{
			get { return _selectedAccessibleObject; }
		}
		
		/// <summary>
		/// Gets the query accessible object.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public RenneVo.AccessibleObject.IAccessibleObject QueryAccessibleObject
		{
			get { return _queryAccessibleObject; }
		}
		
		private void HilightCurrentNode(System.Drawing.Point onDeckPoint)
		{
			// With Ctrl held, the target moves up to the parent of the object under the point; if
			// either lookup gives null, the current hilight is left as it is.
			if ((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Control) != 0)
			{
				_onDeckAcc = RenneVo.AccessibleObject.GenericAccessibleObjectFactory.Default.AccessibleObjectFromPoint(onDeckPoint);
				if (_onDeckAcc == null)
				{
					return;
				}
				_onDeckAcc = _onDeckAcc.NavigateParent();
				if (_onDeckAcc == null)
				{
					return;
				}
			}
			else
			{
				_onDeckAcc = RenneVo.AccessibleObject.GenericAccessibleObjectFactory.Default.AccessibleObjectFromPoint(onDeckPoint);
				if (_onDeckAcc == null)
				{
					return;
				}
			}
			
			// A null location or an empty rectangle returns without touching the current outline
			// or _currentAcc.
			var r = _onDeckAcc.accLocation;
			if (r == null)
			{
				return;
			}
			
			_onDeckRect = r.Value;
			
			if (_onDeckRect == System.Drawing.Rectangle.Empty)
			{
				return;
			}
			
			var currentRole = System.Enum.GetName(typeof(System.Windows.Forms.AccessibleRole), _onDeckAcc.accRole);
			
			// Same rectangle and role while the outline is still open: nothing to redraw.
			if (_onDeckRect == _nowShowingRect && currentRole == _nowShowingRole && _currentHilighter != null && !_currentHilighter.Closed)
			{
				return;
			}
			
			// Example: the role matches the one shown but the rectangle moves to a new R. The
			// first call closes the outline, clears _currentAcc and stores R in _hoverRect. A
			// second call at R skips this branch and goes on to the query.
			if (_onDeckRect != _hoverRect && currentRole == _nowShowingRole)
			{
				_hoverRect = _onDeckRect;
				
				if (_currentHilighter != null)
				{
					_currentHilighter.Close();
				}
				_currentAcc = null;
				
				return;
			}
			
			_queryAccessibleObject = _onDeckAcc;
			// True means do not show; with no TrackQueryShow subscriber OnQueryShow returns true,
			// so no outline is ever shown.
			var queryCancelled = OnQueryShow();
			
			if (queryCancelled)
			{
				if (_currentHilighter != null)
				{
					_currentHilighter.Close();
				}
				_currentAcc = null;
				return;
			}
			
			_nowShowingRect = _onDeckRect;
			_nowShowingRole = currentRole;
			
			var rect = _nowShowingRect;
			
			// The first outline raises TrackFirstHilight and creates the HilighterSingle; later
			// hilights reuse it through Move.
			if (_currentHilighter == null)
			{
				OnFirstHilight();
				
				_currentHilighter = new HilighterSingle(rect, _hilightColor, currentRole, true, true, 10000d);
			}
			else
			{
				_currentHilighter.Move(rect, currentRole);
			}
			
			// Set only once an outline is actually shown, so only a displayed object can become
			// SelectedAccessibleObject.
			_currentAcc = _onDeckAcc;
		}
		
		private void HilighterDragControl_EnabledChanged(object sender, EventArgs e)
		{
			if (Enabled)
			{
				Image = imageList1.Images[0];
			}
			else
			{
				// The disabled look passes a saturation of 0.0 to Utility.SaturateImage for the
				// idle icon.
				Image = Utility.SaturateImage(imageList1.Images[0], 0.0f);
			}
		}
		
		/// <summary>
		/// Handles the completion of the tracking.
		/// </summary>
		public void OnComplete()
		{
			if (TrackComplete != null)
			{
				TrackComplete(this, EventArgs.Empty);
			}
		}
		
		/// <summary>
		/// Handles when the first hilight occurs.
		/// </summary>
		public void OnFirstHilight()
		{
			if (TrackFirstHilight != null)
			{
				TrackFirstHilight(this, EventArgs.Empty);
			}
		}
		
		/// <summary>
		/// Determines whether the hilighter should be shown or not.
		/// </summary>
		/// <returns>True if the hilighter should NOT be shown.</returns>
		public bool OnQueryShow()
		{
			// Returns the subscribers' Cancel value, or true when there is no subscriber.
			bool ret;
			var ev = new System.ComponentModel.CancelEventArgs();
			if (TrackQueryShow != null)
			{
				TrackQueryShow(this, ev);
				ret = ev.Cancel;
			}
			else
			{
				ret = true;
			}
			
			return ret;
		}
		
		/// <summary>
		/// Handles the start of the tracking.
		/// </summary>
		public void OnStarted()
		{
			if (TrackStarted != null)
			{
				TrackStarted(this, EventArgs.Empty);
			}
		}
		
		private void picDragTarget_MouseEnter(object sender, EventArgs e)
		{
			// The hover icon is swapped in only while the control is enabled and no drag is
			// running, so it does not fight the hidden image during a drag.
			if (Enabled && !_dragInProgress)
			{
				Image = imageList1.Images[1];
			}
		}
		
		private void picDragTarget_MouseLeave(object sender, EventArgs e)
		{
			if (Enabled && !_dragInProgress)
			{
				Image = imageList1.Images[0];
			}
		}
		
		/// <summary>
		/// Disposes of the resources (other than memory) used by the <see cref="TransparentHilighterDragControl"/>.
		/// </summary>
		/// <param name="disposing">True to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			// components owns imageList1, so disposing it also releases the icons.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			
			base.Dispose(disposing);
		}
		
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TransparentHilighterDragControl));
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "SniperIcon.ico");
			this.imageList1.Images.SetKeyName(1, "SniperIconHover.ico");
			this.imageList1.Images.SetKeyName(2, "GreenHilighterIcon.ico");
			// 
			// TransparentHilighterDragControl
			// 
			this.AllowDrop = true;
			this.Name = "TransparentHilighterDragControl";
			this.Size = new System.Drawing.Size(108, 40);
			this.EnabledChanged += new System.EventHandler(this.HilighterDragControl_EnabledChanged);
			this.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.picDragTarget_QueryContinueDrag);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picDragTarget_MouseDown);
			this.MouseEnter += new System.EventHandler(this.picDragTarget_MouseEnter);
			this.MouseLeave += new System.EventHandler(this.picDragTarget_MouseLeave);
			this.ResumeLayout(false);
		}
	}
}
