using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace LorveNor.UI.Input
{
	/// <summary>
	/// Mouse hook over the windows of this application, fed by the application hook.
	/// </summary>
	[
	DefaultEvent("MouseEvent")
	]
	public class MtMouseAppHook : LorveNor.UI.Input.MtHook
	{
		private const int WM_MOUSEMOVE = 0x200;
		private const int WM_MOUSEWHEEL = 0x20A;
		private const int MK_LBUTTON = 0x1;
		private const int MK_RBUTTON = 0x2;
		private const int MK_SHIFT = 0x4;
		private const int MK_CONTROL = 0x8;
		private const int MK_MBUTTON = 0x10;
		private const int MK_XBUTTON1 = 0x20;
		private const int MK_XBUTTON2 = 0x40;

		/// <summary>
		/// The buttons of WM_LBUTTONDOWN to WM_MBUTTONDBLCLK, three messages (down, up, double
		/// click) each.
		/// </summary>
		private static readonly MouseButtons[] s_MessageButtons = { MouseButtons.Left, MouseButtons.Right, MouseButtons.Middle };

		private LorveNor.UI.Input.MtMouseEventArgs m_MouseEventArgs;
		private LorveNor.UI.Input.MtMouseEventTypes m_EventTypes = LorveNor.UI.Input.MtMouseEventTypes.All;

		// Click detection
		private MouseButtons m_LastClickButton;
		private DateTime m_LastClickTime;
		private Point m_LastClickPosition;

		/// <summary>
		/// Uses the shared current application hook.
		/// </summary>
		public MtMouseAppHook()
			: this(null)
		{
		}

		public MtMouseAppHook(LorveNor.UI.Input.MtAppHook appHook)
		{
			this.CreateAppHook(appHook);
		}

		[Category("Mouse"), Description("Catch-all event occurs when any mouse event is raised.")]
		public event LorveNor.UI.Input.MtMouseEventHandler MouseEvent;
		[Category("Mouse"), Description("Occurs when a mouse event occurs. If this hook is multithreaded, use this event to suppress the event, if desired.")]
		public event LorveNor.UI.Input.MtMouseEventHandler MouseEventCheck;
		[Category("Mouse"), Description("Occurs when a mouse button is pressed down.")]
		public event LorveNor.UI.Input.MtMouseEventHandler MouseDown;
		[Category("Mouse"), Description("Occurs when a mouse button is released.")]
		public event LorveNor.UI.Input.MtMouseEventHandler MouseUp;
		[Category("Mouse"), Description("Occurs when the mouse moves.")]
		public event LorveNor.UI.Input.MtMouseEventHandler MouseMove;
		[Category("Mouse"), Description("Occurs when a mouse button is clicked.")]
		public event LorveNor.UI.Input.MtMouseEventHandler MouseClick;
		[Category("Mouse"), Description("Occurs when a mouse button is double clicked.")]
		public event LorveNor.UI.Input.MtMouseEventHandler MouseDoubleClick;
		[Category("Mouse"), Description("Occurs when the mouse wheel turns.")]
		public event LorveNor.UI.Input.MtMouseEventHandler MouseWheel;

		[
		Category("Behavior"),
		Description("Sets which type of mouse events this hook will raise."),
		DefaultValue(LorveNor.UI.Input.MtMouseEventTypes.All),
		Editor(typeof(LorveNor.UI.Input.MtFlagsUIEditor), typeof(UITypeEditor))
		]
		public LorveNor.UI.Input.MtMouseEventTypes EnabledEventTypes
		{
			get { return m_EventTypes; }
			set { m_EventTypes = value; }
		}

		/// <summary>
		/// Gives e itself when args are reused (so hooks share one object), else a copy of e, or the
		/// hook's own args when e is null.
		/// </summary>
		public LorveNor.UI.Input.MtMouseEventArgs GetMouseEventArgs(LorveNor.UI.Input.MtMouseEventArgs e)
		{
			LorveNor.UI.Input.MtMouseEventArgs result = (e != null) ? e : m_MouseEventArgs;
			if (result == null || this.ReuseEventArgs == false || this.MultiThreaded == true)
			{
				result = (e == null) ? new LorveNor.UI.Input.MtMouseEventArgs() : e.Clone();
			}
			m_MouseEventArgs = result;
			return result;
		}

		/// <summary>
		/// Fills e from a mouse message (WM_MOUSEMOVE to WM_MOUSEWHEEL) and its wParam, which holds
		/// the buttons and Shift/Ctrl state (and the wheel delta in the high word). Returns false for
		/// any other message.
		/// </summary>
		public bool EventOccurred(LorveNor.UI.Input.MtMouseEventArgs e, int msg, int wparam)
		{
			if (msg < WM_MOUSEMOVE || msg > WM_MOUSEWHEEL)
				return false;

			MtMouseEventTypes type = MtMouseEventTypes.Move;
			MouseButtons button = MouseButtons.None;
			int clicks = 0;
			int delta = 0;
			if (msg == WM_MOUSEWHEEL)
			{
				type = MtMouseEventTypes.Wheel;
				delta = (short) (wparam >> 16);
			}
			else if (msg > WM_MOUSEMOVE)
			{
				int i = msg - WM_MOUSEMOVE - 1;
				button = s_MessageButtons[i / 3];
				type = (i % 3 == 1) ? MtMouseEventTypes.Up : MtMouseEventTypes.Down;
				clicks = (i % 3 == 2) ? 2 : 1;
			}

			MouseButtons buttonsDown = MouseButtons.None;
			if ((wparam & MK_LBUTTON) != 0) buttonsDown |= MouseButtons.Left;
			if ((wparam & MK_RBUTTON) != 0) buttonsDown |= MouseButtons.Right;
			if ((wparam & MK_MBUTTON) != 0) buttonsDown |= MouseButtons.Middle;
			if ((wparam & MK_XBUTTON1) != 0) buttonsDown |= MouseButtons.XButton1;
			if ((wparam & MK_XBUTTON2) != 0) buttonsDown |= MouseButtons.XButton2;

			// The message tells Shift and Ctrl only, not left from right; Alt comes from the
			// keyboard state.
			MtKeyModifiers mods = MtKeyModifiers.None;
			if ((wparam & MK_SHIFT) != 0) mods |= MtKeyModifiers.LShift;
			if ((wparam & MK_CONTROL) != 0) mods |= MtKeyModifiers.LControl;
			if ((System.Windows.Forms.Control.ModifierKeys & Keys.Alt) != 0) mods |= MtKeyModifiers.LAlt;

			e.Reset(type, button, buttonsDown, clicks, delta, MtMouse.Position, mods, DateTime.Now);
			return true;
		}

		/// <summary>
		/// Turns a Down event into a Click, or into a DoubleClick when doubleClickEnabled and the
		/// same button went down within the double-click time and size of the last click.
		/// </summary>
		public void ClickEventOccurred(LorveNor.UI.Input.MtMouseEventArgs e, bool doubleClickEnabled)
		{
			Size size = MtMouse.DoubleClickSize;
			bool isDouble = doubleClickEnabled && e.Button == m_LastClickButton &&
				(e.EventTime - m_LastClickTime).TotalMilliseconds <= MtMouse.DoubleClickTimeMS &&
				Math.Abs(e.X - m_LastClickPosition.X) <= size.Width / 2 && Math.Abs(e.Y - m_LastClickPosition.Y) <= size.Height / 2;

			// After a double click the next click starts a new pair.
			m_LastClickButton = isDouble ? MouseButtons.None : e.Button;
			m_LastClickTime = e.EventTime;
			m_LastClickPosition = e.MousePosition;
			e.Reset(isDouble ? MtMouseEventTypes.DoubleClick : MtMouseEventTypes.Click, isDouble ? 2 : 1);
		}

		protected override void EventCheck(LorveNor.UI.Input.MtEventArgs e)
		{
			if (this.MouseEventCheck != null)
			{
				this.MouseEventCheck(this, (LorveNor.UI.Input.MtMouseEventArgs)e);
			}
		}

		protected override void RaisedEvent(LorveNor.UI.Input.MtEventArgs eventArgs)
		{
			LorveNor.UI.Input.MtMouseEventArgs e = (LorveNor.UI.Input.MtMouseEventArgs)eventArgs;
			// The catch-all event runs first; setting Handled there stops the specific event.
			if (this.MouseEvent != null)
			{
				this.MouseEvent(this, e);
			}

			if (e.Handled == false)
			{
				LorveNor.UI.Input.MtMouseEventHandler handler = null;
				switch (e.EventType)
				{
					case MtMouseEventTypes.Down: handler = this.MouseDown; break;
					case MtMouseEventTypes.Up: handler = this.MouseUp; break;
					case MtMouseEventTypes.Move: handler = this.MouseMove; break;
					case MtMouseEventTypes.Click: handler = this.MouseClick; break;
					case MtMouseEventTypes.DoubleClick: handler = this.MouseDoubleClick; break;
					case MtMouseEventTypes.Wheel: handler = this.MouseWheel; break;
				}
				if (handler != null)
				{
					handler(this, e);
				}
			}
		}

		/// <summary>
		/// Installs through the application hook, so events come only from this application's
		/// threads.
		/// </summary>
		protected override void InstallDerived()
		{
			this.InstallAppHook();
		}

		protected override void UninstallDerived()
		{
			this.UninstallAppHook();
		}

		public override LorveNor.UI.Input.MtHookScopes Scope
		{
			get { return LorveNor.UI.Input.MtHookScopes.App; }
		}

		public override LorveNor.UI.Input.MtHookTypes Type
		{
			get { return LorveNor.UI.Input.MtHookTypes.MouseApp; }
		}
	}
}
