/*
 * Blocks mouse and keyboard input through global HookManager events while keeping the cursor
 * parked. Start subscribes the handlers, records the cursor position that Stop later restores, and
 * turns blocking on. Pause and Resume switch blocking off and on while the hooks stay attached. A
 * free zone, once set, lets the pointer move inside it and lets keys through. Ctrl+C typed while
 * blocking stops everything and calls the break handler given at construction.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WindowsHook;

namespace RenneVo.Core
{
	public class ParkingComponent
	{
		private bool _blockInput = false;
		private bool _isStarted = false;
		private EventHandler _breakDetectedHandler;
		private bool _hooked = false;
		private Rectangle _freeZone = Rectangle.Empty;
		/// <summary>
		/// Cursor position recorded by Start and put back by Stop.
		/// </summary>
		private Point _restorePoint = new Point();
		/// <summary>
		/// Captured on the first blocked mouse event after Pause or Stop, and then used by
		/// ReParkCursor to snap the pointer back; Point.Empty means nothing has been captured yet.
		/// </summary>
		public Point LastKnownCursorPosition = Point.Empty;

		public ParkingComponent(EventHandler breakDetectedHandler)
		{
			_breakDetectedHandler = breakDetectedHandler;
		}

		public bool IsBlocking
		{
			get
			{
				return _blockInput;
			}
		}

		public bool IsStarted
		{
			get
			{
				return _isStarted;
			}
		}

		public void Start()
		{
			Hook();
			_freeZone = Rectangle.Empty;
			_isStarted = true;
			_blockInput = true;
			ParkCursor();
		}

		/// <summary>
		/// Keys pass through when blocking is off or a free zone has been set.
		/// </summary>
		public void OnKeyUp(object sender, KeyEventArgs e)
		{
			e.Handled = _blockInput && !IsFreeZoneDefined;
		}

		public void OnKeyDown(object sender, KeyEventArgs e)
		{
			e.Handled = _blockInput && !IsFreeZoneDefined;
		}

		private bool IsFreeZoneDefined
		{
		    get { return _freeZone != Rectangle.Empty; }
		}

	    public void OnKeyPress(object sender, KeyPressEventArgs e)
		{
			//Don't block keypresses made by the macro engine!
			if (MacroEngine.IsExecuting)
			{
				return;
			}
			if (e.KeyChar == (char)3 && _blockInput)
			{
				// Ctrl+C pressed while blocking --> stop blocking
				this.Stop();
				// Stop has already unhooked and restored the cursor by the time this handler runs.
				if (_breakDetectedHandler != null)
				{
					_breakDetectedHandler(this, EventArgs.Empty);
				}
			}
			else
			{
				e.Handled = _blockInput && !IsFreeZoneDefined;
			}
		}

		public bool Hooked
		{
			get
			{
				return _hooked;
			}
			set
			{
				_hooked = value;
			}
		}

		private bool IsPositionInFreeZone(Point point)
		{
			if (_freeZone == Rectangle.Empty)
				return false;
			else
                return _freeZone.Contains(point);
		}

        public void SetFreeZone(Rectangle rect)
		{
			_freeZone = rect;
            // Centers the pointer in the zone using integer division so its moves start out
            // allowed. For example, the rectangle (100, 50, 40, 20) puts it at (120, 60).
            Cursor.Position = new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);
		}
        
		/// <summary>
		/// The cast requires the hooked event to supply MouseEventExtArgs, since Handled is set on
		/// that type.
		/// </summary>
		public void OnMouseActivity(object sender, MouseEventArgs e)
		{
			if (_blockInput)
			{
				if (!IsPositionInFreeZone(e.Location))
				{
					if (LastKnownCursorPosition == Point.Empty)
					{
						LastKnownCursorPosition = Cursor.Position;
					}
					MouseEventExtArgs mouseEvent = (MouseEventExtArgs)e;
					mouseEvent.Handled = true;
					// The pointer is snapped back only when no free zone exists; with a zone,
					// events outside it are swallowed but the pointer is not moved.
					if (_freeZone == Rectangle.Empty)
					{
						ReParkCursor();
					}
				}
			}
		}

		/// <summary>
		/// Clears the zone and the captured position so the next blocked event captures a fresh
		/// position; the hooks stay subscribed.
		/// </summary>
		public void Pause()
		{
			_freeZone = Rectangle.Empty;
			LastKnownCursorPosition = Point.Empty;
			_blockInput = false;
		}

		public void Resume()
		{
			_freeZone = Rectangle.Empty;
			_blockInput = true;
			ReParkCursor();
		}

		public void Stop()
		{
			_blockInput = false;
			Unhook();
			_freeZone = Rectangle.Empty;
			_isStarted = false;
			// Point.Empty doubles as "not recorded", so a cursor that was parked at (0,0) is not
			// restored.
			if (_restorePoint != Point.Empty)
			{
				Cursor.Position = _restorePoint;
			}
			LastKnownCursorPosition = Point.Empty;
		}

		private void Unhook()
		{
			HookManager.MouseDown -= new MouseEventHandler(OnMouseActivity);
			HookManager.MouseUp -= new MouseEventHandler(OnMouseActivity);
			HookManager.MouseMove -= new MouseEventHandler(OnMouseActivity);
			HookManager.MouseMoveExt -= new EventHandler<MouseEventExtArgs>(OnMouseActivity);
			HookManager.MouseWheel -= new MouseEventHandler(OnMouseActivity);
			HookManager.KeyPress -= new KeyPressEventHandler(OnKeyPress);
			HookManager.KeyDown -= new KeyEventHandler(OnKeyDown);
			HookManager.KeyUp -= new KeyEventHandler(OnKeyUp);
		}

		private void Hook()
		{
			HookManager.MouseDown += new MouseEventHandler(OnMouseActivity);
			HookManager.MouseUp += new MouseEventHandler(OnMouseActivity);
			HookManager.MouseMove += new MouseEventHandler(OnMouseActivity);
			HookManager.MouseMoveExt += new EventHandler<MouseEventExtArgs>(OnMouseActivity);
			HookManager.MouseWheel += new MouseEventHandler(OnMouseActivity);
			HookManager.KeyPress += new KeyPressEventHandler(OnKeyPress);
			HookManager.KeyDown += new KeyEventHandler(OnKeyDown);
			HookManager.KeyUp += new KeyEventHandler(OnKeyUp);
		}

		private void ParkCursor()
		{
			_restorePoint = Cursor.Position;
		}

		private void ReParkCursor()
		{
            // Skips the move when no position has been captured or the pointer is already there.
            if (LastKnownCursorPosition != Point.Empty && LastKnownCursorPosition != Cursor.Position)
            {
                Cursor.Position = LastKnownCursorPosition;
            }
        }
	}
}
