using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace LorveNor.UI.Input.InputV6
{
	/// <summary>
	/// The payload of an INPUT; which member is used depends on INPUT.Type.
	/// </summary>
	[StructLayout(LayoutKind.Explicit)]
	internal struct MOUSEKEYBDHARDWAREINPUT
	{
		[FieldOffset(0)] public MOUSEINPUT Mouse;
		[FieldOffset(0)] public KEYBDINPUT Keyboard;
		[FieldOffset(0)] public HARDWAREINPUT Hardware;
	}

	/// <summary>
	/// Synthesizes keyboard and mouse input through user32 SendInput.
	/// </summary>
	internal class MtSendInput
	{
		public const uint MOUSEEVENTF_MOVE = 0x0001;
		public const uint MOUSEEVENTF_LEFTDOWN = 0x0002;
		public const uint MOUSEEVENTF_LEFTUP = 0x0004;
		public const uint MOUSEEVENTF_RIGHTDOWN = 0x0008;
		public const uint MOUSEEVENTF_RIGHTUP = 0x0010;
		public const uint MOUSEEVENTF_MIDDLEDOWN = 0x0020;
		public const uint MOUSEEVENTF_MIDDLEUP = 0x0040;
		public const uint MOUSEEVENTF_XDOWN = 0x0080;
		public const uint MOUSEEVENTF_XUP = 0x0100;
		public const uint MOUSEEVENTF_WHEEL = 0x0800;

		/// <summary>
		/// Keys that need the extended-key flag to be told from their numeric-pad twins.
		/// </summary>
		private static readonly Keys[] s_ExtendedKeys = { Keys.Insert, Keys.Delete, Keys.Home, Keys.End, Keys.Prior, Keys.Next,
			Keys.Left, Keys.Up, Keys.Right, Keys.Down, Keys.RControlKey, Keys.RMenu, Keys.Divide, Keys.NumLock, Keys.Snapshot,
			Keys.LWin, Keys.RWin, Keys.Apps };

		[DllImport("user32.dll", SetLastError = true)]
		private static extern uint SendInput(uint numberOfInputs, INPUT[] inputs, int sizeOfInputStructure);

		private MtSendInput()
		{
		}

		public static void Key(Keys keyCode, bool up)
		{
			INPUT input = new INPUT();
			input.Type = (uint) InputType.KEYBOARD;
			input.Data.Keyboard.Vk = (ushort) keyCode;
			input.Data.Keyboard.Flags = (up ? (uint) KeyboardFlag.KEYUP : 0) |
				(Array.IndexOf(s_ExtendedKeys, keyCode) >= 0 ? (uint) KeyboardFlag.EXTENDEDKEY : 0);
			Send(input);
		}

		/// <summary>
		/// Presses (up false) or releases the Ctrl, Alt and Shift keys of keyData.
		/// </summary>
		public static void Modifiers(Keys keyData, bool up)
		{
			if ((keyData & Keys.Control) != 0)
				Key(Keys.ControlKey, up);
			if ((keyData & Keys.Alt) != 0)
				Key(Keys.Menu, up);
			if ((keyData & Keys.Shift) != 0)
				Key(Keys.ShiftKey, up);
		}

		/// <summary>
		/// Types one character, whatever the keyboard layout.
		/// </summary>
		public static void Char(char c)
		{
			INPUT input = new INPUT();
			input.Type = (uint) InputType.KEYBOARD;
			input.Data.Keyboard.Scan = c;
			input.Data.Keyboard.Flags = (uint) KeyboardFlag.UNICODE;
			Send(input);
			input.Data.Keyboard.Flags |= (uint) KeyboardFlag.KEYUP;
			Send(input);
		}

		public static void Mouse(uint flags, int data)
		{
			INPUT input = new INPUT();
			input.Type = (uint) InputType.MOUSE;
			input.Data.Mouse.Flags = flags;
			input.Data.Mouse.MouseData = (uint) data;
			Send(input);
		}

		/// <summary>
		/// Presses (up false) or releases a mouse button.
		/// </summary>
		public static void MouseButton(MouseButtons button, bool up)
		{
			switch (button)
			{
				case MouseButtons.Left: Mouse(up ? MOUSEEVENTF_LEFTUP : MOUSEEVENTF_LEFTDOWN, 0); break;
				case MouseButtons.Right: Mouse(up ? MOUSEEVENTF_RIGHTUP : MOUSEEVENTF_RIGHTDOWN, 0); break;
				case MouseButtons.Middle: Mouse(up ? MOUSEEVENTF_MIDDLEUP : MOUSEEVENTF_MIDDLEDOWN, 0); break;
				case MouseButtons.XButton1: Mouse(up ? MOUSEEVENTF_XUP : MOUSEEVENTF_XDOWN, (int) XButton.XBUTTON1); break;
				case MouseButtons.XButton2: Mouse(up ? MOUSEEVENTF_XUP : MOUSEEVENTF_XDOWN, (int) XButton.XBUTTON2); break;
			}
		}

		private static void Send(INPUT input)
		{
			SendInput(1, new INPUT[] { input }, Marshal.SizeOf(typeof(INPUT)));
		}
	}
}
