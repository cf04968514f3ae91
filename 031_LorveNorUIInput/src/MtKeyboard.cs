using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace LorveNor.UI.Input
{
	/// <summary>
	/// Keyboard ranges, state and modifier helpers.
	/// </summary>
	public class MtKeyboard
	{
		private static bool s_EnabledEvents = true;

		private MtKeyboard()
		{
		}

		public static Keys LetterKeysBegin { get { return Keys.A; } }
		public static Keys LetterKeysEnd { get { return Keys.Z; } }
		public static int LettersCount { get { return LetterKeysEnd - LetterKeysBegin + 1; } }
		public static Keys DigitKeysBegin { get { return Keys.D0; } }
		public static Keys DigitKeysEnd { get { return Keys.D9; } }
		public static int DigitsCount { get { return DigitKeysEnd - DigitKeysBegin + 1; } }
		public static Keys NumPadDigitKeysBegin { get { return Keys.NumPad0; } }
		public static Keys NumPadDigitKeysEnd { get { return Keys.NumPad9; } }
		/// <summary>
		/// F1 to F12, the function keys the text table names.
		/// </summary>
		public static Keys FunctionKeysBegin { get { return Keys.F1; } }
		public static Keys FunctionKeysEnd { get { return Keys.F12; } }
		public static int FunctionKeysCount { get { return FunctionKeysEnd - FunctionKeysBegin + 1; } }

		public static Keys GetLetterKey(int index) { return LetterKeysBegin + index; }
		public static Keys GetDigitKey(int index) { return DigitKeysBegin + index; }
		public static Keys GetNumPadDigitKey(int index) { return NumPadDigitKeysBegin + index; }
		public static Keys GetFunctionKey(int index) { return FunctionKeysBegin + index; }

		/// <summary>
		/// Only stored here; defaults to true. The application hook raises no key events while false.
		/// </summary>
		public static bool EnabledEvents
		{
			get { return s_EnabledEvents; }
			set { s_EnabledEvents = value; }
		}

		/// <summary>
		/// The keyboard layout of this thread.
		/// </summary>
		public static IntPtr LayoutActive
		{
			get { return GetKeyboardLayout(0); }
		}

		/// <summary>
		/// The modifier keys held down now, left and right told apart.
		/// </summary>
		public static MtKeyModifiers ModifiersEx
		{
			get
			{
				MtKeyModifiers mods = MtKeyModifiers.None;
				if (IsDown(Keys.LShiftKey)) mods |= MtKeyModifiers.LShift;
				if (IsDown(Keys.RShiftKey)) mods |= MtKeyModifiers.RShift;
				if (IsDown(Keys.LMenu)) mods |= MtKeyModifiers.LAlt;
				if (IsDown(Keys.RMenu)) mods |= MtKeyModifiers.RAlt;
				if (IsDown(Keys.LControlKey)) mods |= MtKeyModifiers.LControl;
				if (IsDown(Keys.RControlKey)) mods |= MtKeyModifiers.RControl;
				if (IsDown(Keys.LWin)) mods |= MtKeyModifiers.LWin;
				if (IsDown(Keys.RWin)) mods |= MtKeyModifiers.RWin;
				return mods;
			}
		}

		/// <summary>
		/// The Keys modifiers of the given modifier keys; the WIN keys have none.
		/// </summary>
		public static Keys GetModifiers(MtKeyModifiers modifiers)
		{
			Keys keys = Keys.None;
			if ((modifiers & (MtKeyModifiers.LShift | MtKeyModifiers.RShift)) != 0)
				keys |= Keys.Shift;
			if ((modifiers & (MtKeyModifiers.LControl | MtKeyModifiers.RControl)) != 0)
				keys |= Keys.Control;
			if ((modifiers & (MtKeyModifiers.LAlt | MtKeyModifiers.RAlt)) != 0)
				keys |= Keys.Alt;
			return keys;
		}

		public static bool IsAlt(Keys keyData) { return (keyData & Keys.Alt) != 0; }
		public static bool IsControl(Keys keyData) { return (keyData & Keys.Control) != 0; }
		public static bool IsShift(Keys keyData) { return (keyData & Keys.Shift) != 0; }

		/// <summary>
		/// True for the Shift, Ctrl, Alt and WIN keys themselves, whatever modifiers keyData holds.
		/// </summary>
		public static bool IsModiferKey(Keys keyData)
		{
			switch (keyData & Keys.KeyCode)
			{
				case Keys.ShiftKey: case Keys.LShiftKey: case Keys.RShiftKey:
				case Keys.ControlKey: case Keys.LControlKey: case Keys.RControlKey:
				case Keys.Menu: case Keys.LMenu: case Keys.RMenu:
				case Keys.LWin: case Keys.RWin:
					return true;
			}
			return false;
		}

		private static bool IsDown(Keys key)
		{
			return (GetAsyncKeyState((int) key) & 0x8000) != 0;
		}

		[DllImport("user32.dll")]
		private static extern short GetAsyncKeyState(int keyCode);

		[DllImport("user32.dll")]
		private static extern IntPtr GetKeyboardLayout(int threadId);
	}
}
