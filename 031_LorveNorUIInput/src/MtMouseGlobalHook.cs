using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace LorveNor.UI.Input
{
	/// <summary>
	/// Mouse hook over the whole desktop, through a low-level Windows mouse hook. The designer
	/// makes it MultiThreaded, so the hook runs on its own thread with its own message loop.
	/// </summary>
	public class MtMouseGlobalHook : LorveNor.UI.Input.MtMouseAppHook
	{
		private const int WH_MOUSE_LL = 14;

		private struct MSLLHOOKSTRUCT
		{
			public int X;
			public int Y;
			public int MouseData;
			public int Flags;
			public int Time;
			public IntPtr ExtraInfo;
		}

		private int m_HookHandle;
		private HookProc m_HookProc;

		public MtMouseGlobalHook()
			: base(null)
		{
		}

		protected override void InstallDerived()
		{
			if (m_HookHandle == 0)
			{
				// The delegate is kept in a field so the collector never frees it while Windows calls it.
				m_HookProc = new HookProc(this.MouseHookProc);
				m_HookHandle = SetWindowsHookEx(WH_MOUSE_LL, m_HookProc,
					Marshal.GetHINSTANCE(typeof(MtMouseGlobalHook).Module), 0);
			}
		}

		protected override void UninstallDerived()
		{
			if (m_HookHandle != 0)
			{
				UnhookWindowsHookEx(m_HookHandle);
				m_HookHandle = 0;
			}
		}

		/// <summary>
		/// Raises the events of one desktop mouse message as the application hook does; a handled
		/// event is kept from the other applications.
		/// </summary>
		private int MouseHookProc(int code, int wParam, IntPtr lParam)
		{
			bool handled = false;
			if (code >= 0 && this.Enabled && MtMouse.EnabledEvents)
			{
				MSLLHOOKSTRUCT info = (MSLLHOOKSTRUCT) Marshal.PtrToStructure(lParam, typeof(MSLLHOOKSTRUCT));
				if (this.EnabledRawEvents)
					handled = this.RaiseRawEvent(wParam, info.MouseData, (int) lParam);

				MtMouseEventArgs e = this.GetMouseEventArgs(null);
				// The wheel delta is in the high word of MouseData, as in a wheel message's wParam.
				if (!handled && this.EventOccurred(e, wParam, info.MouseData & ~0xFFFF))
				{
					MtMouseEventTypes enabledEventTypes = this.EnabledEventTypes;
					if ((enabledEventTypes & e.EventType) != 0)
						handled = this.RaiseEvent(e);

					if (!handled && e.EventType == MtMouseEventTypes.Down
						&& (enabledEventTypes & (MtMouseEventTypes.Click | MtMouseEventTypes.DoubleClick)) != 0)
					{
						e = this.GetMouseEventArgs(e);
						this.ClickEventOccurred(e, (enabledEventTypes & MtMouseEventTypes.DoubleClick) != 0);
						handled = this.RaiseEvent(e);
					}
				}
			}
			return handled ? 1 : CallNextHookEx(m_HookHandle, code, wParam, lParam);
		}

		public override LorveNor.UI.Input.MtHookScopes Scope
		{
			get { return LorveNor.UI.Input.MtHookScopes.Global; }
		}

		public override LorveNor.UI.Input.MtHookTypes Type
		{
			get { return LorveNor.UI.Input.MtHookTypes.MouseGlobal; }
		}
	}
}
