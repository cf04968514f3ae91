/*
 * Reports the mouse's live state and system mouse settings through static members of a class that
 * cannot be instantiated. Per-button properties poll the Win32 GetAsyncKeyState call and test the
 * high word of its result, and Buttons combines those polls into one MouseButtons flag set. Other
 * properties pass straight through to SystemInformation and Cursor. GetButtonsAfter updates a
 * caller-held flag set from a single button event without polling, and the GetMouseText overloads
 * forward to MtInputText.Current with defaults filled in.
 */
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace LorveNor.UI.Input
{
	public class MtMouse
	{
		#region Constructors

		/// <summary>
		/// Private so no instance can be made; every member is reached through the type itself.
		/// </summary>
		private MtMouse()
		{
		}

		#endregion

		#region Properties

		public static MouseButtons Buttons
		{
			get
			{
				// Each button is polled by its own call, so a press or release landing between two
				// calls can yield a set that mixes states from before and after it.
				MouseButtons buttons = MouseButtons.None;

				if (Left)
					buttons |= MouseButtons.Left;
				if (Middle)
					buttons |= MouseButtons.Middle;
				if (Right)
					buttons |= MouseButtons.Right;
				if (XButton1)
					buttons |= MouseButtons.XButton1;
				if (XButton2)
					buttons |= MouseButtons.XButton2;

				return buttons;
			}
		}

		public static bool Left
		{
			// Down when the high word of the key state is nonzero, which HighWord makes true
			// exactly when the sign bit of the returned short is set.
			get { return HighWord(GetAsyncKeyState((int)Keys.LButton)) != 0; }
		}

		public static bool Middle
		{
			get { return HighWord(GetAsyncKeyState((int)Keys.MButton)) != 0; }
		}

		public static bool NoButtons
		{
			get { return (Buttons == MouseButtons.None); }
		}

		public static int NumButtons
		{
			// The number of buttons on the mouse
			get { return SystemInformation.MouseButtons; }
		}

		public static bool Right
		{
			get { return HighWord(GetAsyncKeyState((int)Keys.RButton)) != 0; }
		}

		public static bool ButtonsSwapped
		{
			// Are the mouse buttons swapped for left-handed users
			get { return SystemInformation.MouseButtonsSwapped; }
		}

		public static bool XButton1
		{
			get { return HighWord(GetAsyncKeyState((int)Keys.XButton1)) != 0; }
		}

		public static bool XButton2
		{
			get { return HighWord(GetAsyncKeyState((int)Keys.XButton2)) != 0; }
		}

		public static Size DoubleClickSize
		{
			// The size of the region that may be double clicked
			get { return SystemInformation.DoubleClickSize; }
		}

		public static int DoubleClickTimeMS
		{
			// The time in milliseconds that double clicks must be made within
			get { return SystemInformation.DoubleClickTime; }
		}

		/// <summary>
		/// One flag shared across the process by all callers, starting as true; here only the
		/// EnabledEvents property reads or writes it.
		/// </summary>
		private static bool s_EnabledEvents = true;

		public static bool EnabledEvents
		{
			get { return s_EnabledEvents; }
			set { s_EnabledEvents = value; }
		}

		/// <summary>
		/// Applies one button event to a known set instead of polling the hardware: up clears that
		/// button's flag, otherwise it is set. Only a value equal to one of the five single flags
		/// is matched, so None or combined flags return buttonsDown unchanged. Example: buttonsDown
		/// Left|Right with buttonPressed Right and up true gives Left.
		/// </summary>
		public static MouseButtons GetButtonsAfter(MouseButtons buttonPressed, MouseButtons buttonsDown, bool up)
		{
			if (buttonPressed == MouseButtons.Left)
			{
				if (up)
					buttonsDown &= ~MouseButtons.Left;
				else buttonsDown |= MouseButtons.Left;
			}
			else if (buttonPressed == MouseButtons.Right)
			{
				if (up)
					buttonsDown &= ~MouseButtons.Right;
				else buttonsDown |= MouseButtons.Right;
			}
			else if (buttonPressed == MouseButtons.Middle)
			{
				if (up)
					buttonsDown &= ~MouseButtons.Middle;
				else buttonsDown |= MouseButtons.Middle;
			}
			else if (buttonPressed == MouseButtons.XButton1)
			{
				if (up)
					buttonsDown &= ~MouseButtons.XButton1;
				else buttonsDown |= MouseButtons.XButton1;
			}
			else if (buttonPressed == MouseButtons.XButton2)
			{
				if (up)
					buttonsDown &= ~MouseButtons.XButton2;
				else buttonsDown |= MouseButtons.XButton2;
			}

			return buttonsDown;
		}


		public static bool IsLeft(MouseButtons mouseButtons)
		{
			return ((mouseButtons & MouseButtons.Left) != 0);
		}

		public static bool IsMiddle(MouseButtons mouseButtons)
		{
			return ((mouseButtons & MouseButtons.Middle) != 0);
		}

		public static bool IsMousePresent
		{
			// Indicates if a mouse is installed
			get { return SystemInformation.MousePresent; }
		}

		public static bool IsNoButtons(MouseButtons mouseButtons)
		{
			return (mouseButtons == MouseButtons.None);
		}

		public static bool IsRight(MouseButtons mouseButtons)
		{
			return ((mouseButtons & MouseButtons.Right) != 0);
		}

		public static bool IsWheelPresent
		{
			// Indicates if the mouse has a wheel
			get { return SystemInformation.MouseWheelPresent; }
		}

		public static bool IsWheelSupported
		{
			// Indicates if native wheel support is enabled
			get { return SystemInformation.NativeMouseWheelSupport; }
		}

		public static bool IsXButton1(MouseButtons mouseButtons)
		{
			return ((mouseButtons & MouseButtons.XButton1) != 0);
		}

		public static bool IsXButton2(MouseButtons mouseButtons)
		{
			return ((mouseButtons & MouseButtons.XButton2) != 0);
		}

		/// <summary>
		/// Screen coordinates of the cursor; assigning a value moves the system cursor.
		/// </summary>
		public static Point Position
		{
			get { return Cursor.Position; }
			set { Cursor.Position = value; }
		}

		/// <summary>
		/// Plain text for the button alone, with no modifier keys and ModifiersButton options.
		/// </summary>
		public static string GetMouseText(MouseButtons mouseButton)
		{
			return MtInputText.Current.GetText(mouseButton, Keys.None, MtInputTextTypes.Plain, MtMouseTextOptions.ModifiersButton);
		}

		/// <summary>
		/// Same defaults as the single-argument overload, but with the given modifier keys
		/// included.
		/// </summary>
		public static string GetMouseText(MouseButtons mouseButton, Keys modifierKeys)
		{
			return MtInputText.Current.GetText(mouseButton, modifierKeys, MtInputTextTypes.Plain, MtMouseTextOptions.ModifiersButton);
		}

		public static string GetMouseText(MouseButtons mouseButton, Keys modifierKeys, MtInputTextTypes textType, MtMouseTextOptions options)
		{
			return MtInputText.Current.GetText(mouseButton, modifierKeys, textType, options);
		}

		#endregion

		#region Helper functions

		/// <summary>
		/// The short from GetAsyncKeyState is sign-extended to int, so the shift copies its sign
		/// bit across the high word. Example: a down state of 0x8000 widens to 0xFFFF8000 and gives
		/// 0xFFFF, while a value of 0 or 1 gives 0.
		/// </summary>
		private static int HighWord(int n)
		{
			return ((n >> 16) & 0xffff);
		}

		#endregion

		#region Api

		[DllImport("User32.dll", EntryPoint = "GetAsyncKeyState", CharSet = CharSet.Auto)]
		private static extern short GetAsyncKeyState(int keyCode);

		#endregion

		/// <summary>
		/// Lines to scroll for each wheel step, read from the system setting on every access.
		/// </summary>
		public static int WheelScrollLines
		{
			get { return SystemInformation.MouseWheelScrollLines;  }
		}
	}
}
