using System;
using System.Collections;
using System.Windows.Forms;

namespace LorveNor.UI.Input
{
	/// <summary>
	/// The text table of the input macro syntax: the text of every MtInputTextEntries entry, and
	/// the text of keys, mouse buttons and input events built from it.
	/// </summary>
	/// <remarks>
	/// An entry's text is its name (Command entries without the "Command" word, Lower entries as
	/// the small letter), except for the syntax marks and the names below. The three text types
	/// share one table.
	/// </remarks>
	public class MtInputText
	{
		private static MtInputText s_Current;

		private static readonly object[] s_Texts = {
			MtInputTextEntries.Empty, "",
			MtInputTextEntries.Pause, "Break",	// "Pause" is the pause command
			MtInputTextEntries.Control, "Ctrl",
			MtInputTextEntries.KeyDown, "Down",
			MtInputTextEntries.KeyPress, "Press",
			MtInputTextEntries.KeyUp, "Up",
			MtInputTextEntries.KeyOff, "Off",
			MtInputTextEntries.KeyOn, "On",
			MtInputTextEntries.MouseClick, "Click",
			MtInputTextEntries.MouseDoubleClick, "DoubleClick",
			MtInputTextEntries.MouseDown, "Down",
			MtInputTextEntries.MouseUp, "Up",
			MtInputTextEntries.CommandSeparator, " ",
			MtInputTextEntries.CommandBegin, "{",
			MtInputTextEntries.CommandEnd, "}",
			MtInputTextEntries.CommandArgumentBegin, ":",
			MtInputTextEntries.CommandArgumentSeparator, ",",
			MtInputTextEntries.CommandArgumentTextBegin, "\"",
			MtInputTextEntries.CommandArgumentTextEnd, "\"",
			MtInputTextEntries.CommandPrefixSeparator, "+",
			MtInputTextEntries.CommandSuffixSeparator, "+",
			MtInputTextEntries.CommandTextBegin, "{{",
			MtInputTextEntries.CommandTextEnd, "}}",
			MtInputTextEntries.CommandComment, ";",
		};

		/// <summary>
		/// Key entries whose name is not the name of their Keys value.
		/// </summary>
		private static readonly object[] s_KeyNames = {
			MtInputTextEntries.Backspace, Keys.Back,
			MtInputTextEntries.Enter, Keys.Return,
			MtInputTextEntries.AltKey, Keys.Menu,
			MtInputTextEntries.CapsLock, Keys.Capital,
			MtInputTextEntries.PageUp, Keys.Prior,
			MtInputTextEntries.PageDown, Keys.Next,
			MtInputTextEntries.PrintScreen, Keys.Snapshot,
			MtInputTextEntries.Application, Keys.Apps,
			MtInputTextEntries.ScrollLock, Keys.Scroll,
			MtInputTextEntries.LShift, Keys.LShiftKey,
			MtInputTextEntries.RShift, Keys.RShiftKey,
			MtInputTextEntries.LControl, Keys.LControlKey,
			MtInputTextEntries.RControl, Keys.RControlKey,
			MtInputTextEntries.LAlt, Keys.LMenu,
			MtInputTextEntries.RAlt, Keys.RMenu,
			MtInputTextEntries.SemiColon, Keys.OemSemicolon,
			MtInputTextEntries.Equals, Keys.Oemplus,
			MtInputTextEntries.Comma, Keys.Oemcomma,
			MtInputTextEntries.Hyphen, Keys.OemMinus,
			MtInputTextEntries.Period, Keys.OemPeriod,
			MtInputTextEntries.Slash, Keys.OemQuestion,
			MtInputTextEntries.BackTick, Keys.Oemtilde,
			MtInputTextEntries.OpenBracket, Keys.OemOpenBrackets,
			MtInputTextEntries.BackSlash, Keys.OemPipe,
			MtInputTextEntries.CloseBracket, Keys.OemCloseBrackets,
			MtInputTextEntries.Apostrophe, Keys.OemQuotes,
		};

		private static readonly MtInputTextEntries[] s_MouseButtons = {
			MtInputTextEntries.MouseLeft, MtInputTextEntries.MouseMiddle, MtInputTextEntries.MouseRight,
			MtInputTextEntries.MouseXButton1, MtInputTextEntries.MouseXButton2 };
		private static readonly MouseButtons[] s_Buttons = {
			MouseButtons.Left, MouseButtons.Middle, MouseButtons.Right, MouseButtons.XButton1, MouseButtons.XButton2 };

		private string[] m_Texts;
		private Hashtable m_KeyTexts;	// Keys -> text
		private Hashtable m_TextKeys;	// text (any case) -> Keys

		public MtInputText()
		{
			Array entries = Enum.GetValues(typeof(MtInputTextEntries));
			m_Texts = new string[entries.Length];
			m_KeyTexts = new Hashtable();
			m_TextKeys = new Hashtable(StringComparer.OrdinalIgnoreCase);
			foreach (MtInputTextEntries entry in entries)
			{
				string name = entry.ToString();
				if (name.StartsWith("Command"))
					name = name.Substring(7);
				else if (name.StartsWith("Lower"))
					name = name.Substring(5).ToLower();
				m_Texts[(int) entry] = name;
			}
			for (int i = 0; i < s_Texts.Length; i += 2)
				m_Texts[(int) s_Texts[i]] = (string) s_Texts[i + 1];

			// The key entries run from Backspace to Apostrophe; the Lower entries and the shifted
			// characters (Exclamation, At, ...) have no key of their own.
			for (MtInputTextEntries entry = MtInputTextEntries.Backspace; entry <= MtInputTextEntries.Apostrophe; entry++)
			{
				Keys key = Keys.None;
				int i = Array.IndexOf(s_KeyNames, entry);
				if (i >= 0)
					key = (Keys) s_KeyNames[i + 1];
				else if (!entry.ToString().StartsWith("Lower") && Enum.IsDefined(typeof(Keys), entry.ToString()))
					key = (Keys) Enum.Parse(typeof(Keys), entry.ToString());
				if (key != Keys.None)
				{
					m_KeyTexts[key] = m_Texts[(int) entry];
					m_TextKeys[m_Texts[(int) entry]] = key;
				}
			}
			// The modifier names name their keys too, so "{Shift:Down}" holds the Shift key down.
			m_TextKeys[m_Texts[(int) MtInputTextEntries.Control]] = Keys.ControlKey;
			m_TextKeys[m_Texts[(int) MtInputTextEntries.Alt]] = Keys.Menu;
			m_TextKeys[m_Texts[(int) MtInputTextEntries.Shift]] = Keys.ShiftKey;
		}

		/// <summary>
		/// Gets or sets the text table in use.
		/// </summary>
		public static MtInputText Current
		{
			get
			{
				if (s_Current == null)
					s_Current = new MtInputText();
				return s_Current;
			}
			set { s_Current = value; }
		}

		public string CommandBegin { get { return GetText(MtInputTextEntries.CommandBegin, MtInputTextTypes.Command); } }
		public string CommandEnd { get { return GetText(MtInputTextEntries.CommandEnd, MtInputTextTypes.Command); } }
		public string CommandTextBegin { get { return GetText(MtInputTextEntries.CommandTextBegin, MtInputTextTypes.Command); } }
		public string CommandTextEnd { get { return GetText(MtInputTextEntries.CommandTextEnd, MtInputTextTypes.Command); } }
		public string CommandArgumentBegin { get { return GetText(MtInputTextEntries.CommandArgumentBegin, MtInputTextTypes.Command); } }

		public string GetText(MtInputTextEntries entry, MtInputTextTypes textType)
		{
			return m_Texts[(int) entry];
		}

		/// <summary>
		/// Gets the key named by the text (any case), or Keys.None.
		/// </summary>
		public Keys GetKey(string text)
		{
			object o = (text == null) ? null : m_TextKeys[text];
			return (o == null) ? Keys.None : (Keys) o;
		}

		/// <summary>
		/// Gets the text of a key with its modifiers, such as "Ctrl+Shift+End".
		/// </summary>
		public string GetText(Keys keyData, MtInputTextTypes textType)
		{
			Keys keyCode = keyData & Keys.KeyCode;
			object o = m_KeyTexts[keyCode];
			return GetModifiersText(keyData, textType) + ((o == null) ? keyCode.ToString() : (string) o);
		}

		public string GetText(MtKeyEventArgs e, MtInputTextTypes textType)
		{
			return Enclose(GetText(e.KeyData, textType), textType);
		}

		public string GetText(MouseButtons mouseButton, Keys modifierKeys, MtInputTextTypes textType, MtMouseTextOptions options)
		{
			string modifiers = GetModifiersText(modifierKeys, textType);
			int i = Array.IndexOf(s_Buttons, mouseButton);
			string button = (i < 0) ? mouseButton.ToString() : GetText(s_MouseButtons[i], textType);
			if (options == MtMouseTextOptions.Button)
				return button;
			if (options == MtMouseTextOptions.Modifiers)
				return modifiers.Length == 0 ? modifiers : modifiers.Substring(0, modifiers.Length - GetText(MtInputTextEntries.CommandPrefixSeparator, textType).Length);
			return modifiers + button;
		}

		/// <summary>
		/// Gets the event as the mouse command that repeats it, such as "{MouseLeft:Down}".
		/// </summary>
		public string GetText(MtMouseEventArgs e, MtInputTextTypes textType)
		{
			string text;
			string arg = null;
			string sep = GetText(MtInputTextEntries.CommandArgumentSeparator, textType);
			if (e.MouseMove)
			{
				text = GetText(MtInputTextEntries.MouseMoveScreen, textType);
				arg = e.X + sep + e.Y;
			}
			else if (e.MouseWheel)
			{
				text = GetText(MtInputTextEntries.MouseWheel, textType);
				arg = (e.Delta / SystemInformation.MouseWheelScrollDelta).ToString();
			}
			else
			{
				text = GetText(e.Button, e.ModifierKeys, textType, MtMouseTextOptions.ModifiersButton);
				if (e.MouseDoubleClick)
					arg = "2";
				else if (e.MouseDown)
					arg = GetText(MtInputTextEntries.MouseDown, textType);
				else if (e.MouseUp)
					arg = GetText(MtInputTextEntries.MouseUp, textType);
			}
			if (arg != null)
				text += GetText(MtInputTextEntries.CommandArgumentBegin, textType) + arg;
			return Enclose(text, textType);
		}

		/// <summary>
		/// Gets a command such as "{Run:"a,b",c}": the name, then the arguments that are given,
		/// an argument in argument-text marks when argNeedsDelim and it holds a separator or end mark.
		/// </summary>
		internal string GetCommandText(string name, string arg1, string arg2, bool argNeedsDelim, MtInputTextTypes textType)
		{
			string args = null;
			if ( (arg1 != null) && (arg1.Length > 0) )
			{
				args = GetText(MtInputTextEntries.CommandArgumentBegin, textType) + GetArgumentText(arg1, argNeedsDelim, textType);
				if ( (arg2 != null) && (arg2.Length > 0) )
					args += GetText(MtInputTextEntries.CommandArgumentSeparator, textType) + GetArgumentText(arg2, argNeedsDelim, textType);
			}
			return GetText(MtInputTextEntries.CommandBegin, textType) + name + args + GetText(MtInputTextEntries.CommandEnd, textType);
		}

		private string GetArgumentText(string arg, bool argNeedsDelim, MtInputTextTypes textType)
		{
			return (argNeedsDelim && MtInputCmd.ArgumentRequiresDelimeters(arg, textType)) ?
				GetText(MtInputTextEntries.CommandArgumentTextBegin, textType) + arg + GetText(MtInputTextEntries.CommandArgumentTextEnd, textType) : arg;
		}

		/// <summary>
		/// Ctrl, Alt and Shift, in that order, each followed by the prefix separator.
		/// </summary>
		internal string GetModifiersText(Keys keyData, MtInputTextTypes textType)
		{
			string sep = GetText(MtInputTextEntries.CommandPrefixSeparator, textType);
			string text = "";
			if ((keyData & Keys.Control) != 0)
				text += GetText(MtInputTextEntries.Control, textType) + sep;
			if ((keyData & Keys.Alt) != 0)
				text += GetText(MtInputTextEntries.Alt, textType) + sep;
			if ((keyData & Keys.Shift) != 0)
				text += GetText(MtInputTextEntries.Shift, textType) + sep;
			return text;
		}

		/// <summary>
		/// Plain text stands alone; command and data text is a command in its marks.
		/// </summary>
		private string Enclose(string text, MtInputTextTypes textType)
		{
			return (textType == MtInputTextTypes.Plain) ? text :
				GetText(MtInputTextEntries.CommandBegin, textType) + text + GetText(MtInputTextEntries.CommandEnd, textType);
		}
	}
}
