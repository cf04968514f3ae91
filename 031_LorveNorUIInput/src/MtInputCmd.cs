/*
 * Base for macro commands. Subclasses supply Parse, GetText, ExecuteDerived and a Guid Type.
 * Execute forwards to ExecuteDerived, and ToString and DataName render through GetText. Static
 * helpers test whether an argument contains syntax text, and insert a command's text into an
 * editing TextBox at a point outside any existing command, adding separators and optionally
 * selecting part of the new text. ParseModifiers turns up to three token prefixes into Keys flags.
 */
using System;
using System.Windows.Forms;

namespace LorveNor.UI.Input
{
	/// <summary>
	/// Defines the interface for input macro "commands"
	/// </summary>
	public abstract class MtInputCmd
	{
		/// <summary>
		/// True only when arg is non-empty and contains either the argument separator or the
		/// command end text for the given text type.
		/// </summary>
		public static bool ArgumentRequiresDelimeters(string arg, MtInputTextTypes textType)
		{
			MtInputText inputText = MtInputText.Current;
			return ( (arg != null) && (arg.Length > 0) && ( (arg.IndexOf(inputText.GetText(MtInputTextEntries.CommandArgumentSeparator, textType)) >= 0) ||
				(arg.IndexOf(inputText.GetText(MtInputTextEntries.CommandEnd, textType)) >= 0) ) );
		}

		/// <summary>
		/// Gets the data name for any command.
		/// </summary>
		/// <remarks>
		/// The DataName is the string which identifies the type of command. This data name
		/// is the string which appears in the input macro command syntax, and as such, may be
		/// in the future a display string.
		/// </remarks>
		public string DataName { get { return GetText(MtInputTextTypes.Data); } }

		protected abstract void ExecuteDerived(MtMacro macro);
		
		/// <summary>
		/// Passes a null macro, so every ExecuteDerived override must accept null.
		/// </summary>
		public void Execute() {Execute(null);}
		public void Execute(MtMacro macro) { ExecuteDerived(macro); }
		
		protected Keys ParseModifiers(MtMacroToken macroToken)
		{
			Keys modifiers = Keys.None;
			if (macroToken != null)
			{
				// Each non-empty prefix is compared with the Alt, Control and Shift texts and the
				// matching flags are ORed together. Control and Shift prefixes give Keys.Control |
				// Keys.Shift, a repeated prefix sets its flag only once, and unrecognized prefixes
				// are ignored.
				string[] pres = { macroToken.Prefix1, macroToken.Prefix2, macroToken.Prefix3 };
				for (int i = 0; i < 3; i++)
				{
					string pre = pres[i];
					if ( (pre != null) && (pre.Length > 0) )
					{
						if (MtInputUtils.StringsAreEqual(pre, MtInputText.Current.GetText(MtInputTextEntries.Alt, MtInputTextTypes.Command)))
							modifiers |= Keys.Alt;
						else if (MtInputUtils.StringsAreEqual(pre, MtInputText.Current.GetText(MtInputTextEntries.Control, MtInputTextTypes.Command)))
							modifiers |= Keys.Control;
						else if (MtInputUtils.StringsAreEqual(pre, MtInputText.Current.GetText(MtInputTextEntries.Shift, MtInputTextTypes.Command)))
							modifiers |= Keys.Shift;
					}
				}
			}
			return modifiers;
		}
		
		public abstract MtInputCmd Parse(MtMacroToken macroToken);

		public abstract string GetText(MtInputTextTypes textType);

		public override string ToString()
		{
			return GetText(MtInputTextTypes.Command);
		}

		public static void InsertCmdText(string cmdText, TextBox textBox)
		{
			InsertCmdText(cmdText, textBox, -1, 0);
		}

		public static void InsertCmdText(string cmdText, TextBox textBox, int cmdSelectionStart, int cmdSelectionLength)
		{
			int textLen = (cmdText == null) ? 0 : cmdText.Length;
			if ( (textLen == 0) || (textBox == null) )
				return;

			int i;
			int selStart = textBox.SelectionStart;
			// Collapsing the selection makes the later SelectedText assignment insert at the caret
			// instead of replacing selected text.
			textBox.SelectionLength = 0;
			
			string text = textBox.Text;
			int tbLen = (text == null) ? 0 : text.Length;
			
			MtInputText it = MtInputText.Current;
			string sep = it.GetText(MtInputTextEntries.CommandSeparator, MtInputTextTypes.Command);
			// Only a caret before the end of the text can lie inside a command, so the scan is
			// skipped at the end.
			if (selStart < tbLen)
			{
				string cmdBegin = it.CommandBegin;
				string cmdEnd = it.CommandEnd;
				string cmdTextBegin = it.CommandTextBegin;
				string cmdTextEnd = it.CommandTextEnd;
				// Scans backward from the caret. Meeting an end text first means the caret sits
				// between commands. Meeting a begin text first means it is inside one, so a
				// forward scan moves selStart just past the next end text. With begin "{" and end
				// "}", text "{A}{B}" and the caret at 1, the backward scan finds "{" at 0 and the
				// forward scan finds "}" at 2, giving selStart 3. If no end text follows, selStart
				// is unchanged.
				for (i = selStart - 1; i >= 0; i--)
				{
					if (MtInputUtils.StringsAreEqual(cmdTextEnd, text, i) || (MtInputUtils.StringsAreEqual(cmdEnd, text, i)))
					{
						break;
					}
					else if (MtInputUtils.StringsAreEqual(cmdBegin, text, i) || MtInputUtils.StringsAreEqual(cmdTextBegin, text, i))
					{
						for (i = selStart; i < tbLen; i++)
						{
							if (MtInputUtils.StringsAreEqual(cmdTextEnd, text, i))
							{
								selStart = i + cmdTextEnd.Length;
								break;
							}
							else if (MtInputUtils.StringsAreEqual(cmdEnd, text, i))
							{
								selStart = i + cmdEnd.Length;
								break;
							}
						}
						break;
					}
				}
				textBox.SelectionStart = selStart;
			}

			// A separator goes before the command unless the text just before the caret already
			// ends with one. At position 0 none is added.
			bool needSep = false;
			if (selStart > 0)
			{
				i = selStart - 1;
				needSep = !MtInputUtils.StringsAreEqual(sep, text, i);
			}
			// Re-reads the caret after it may have moved, then skips past any added separator so
			// selStart points at the first character of cmdText.
			selStart = textBox.SelectionStart;
			if (needSep)
				selStart += sep.Length;
			textBox.SelectedText = needSep ? (sep + cmdText) : cmdText;
			// The caret now follows the inserted text. If more text follows and does not begin
			// with a separator, one is inserted there as well.
			if ( (textBox.SelectionStart < textBox.Text.Length) && (!MtInputUtils.StringsAreEqual(sep, textBox.Text, textBox.SelectionStart)) )
				textBox.SelectedText = sep;
			// The optional selection is relative to the start of cmdText. A negative length
			// becomes 0 and longer lengths are clamped to the remaining text. With cmdText at 10,
			// cmdSelectionStart 2, length 50 and total text length 30, the selection starts at 12
			// with length 18.
			if ( (cmdSelectionStart >= 0) && (cmdSelectionStart < textLen) )
			{
				selStart += cmdSelectionStart;
				
				if (cmdSelectionLength < 0)
					cmdSelectionLength = 0;
				else
				{
					int available = textBox.Text.Length - selStart;
					if (cmdSelectionLength > available)
						cmdSelectionLength = available;
				}

				textBox.SelectionStart = selStart;
				textBox.SelectionLength = cmdSelectionLength;
			}

			textBox.Focus();
		}

		public abstract Guid Type { get; }
	}
}
