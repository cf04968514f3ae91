namespace LorveNor.UI.Input
{
	/// <summary>
	/// One token of an input macro, as returned from MtMacroTokenizer.
	/// </summary>
	/// <remarks>
	/// A command token such as "{Ctrl+Shift+End:1,2}" holds its prefixes ("Ctrl", "Shift"), its
	/// command ("End") and up to two arguments ("1", "2"); its OriginalText is the text between the
	/// command marks. For other tokens OriginalText is the text itself (without the "{{" "}}" marks
	/// of a text block).
	/// </remarks>
	public class MtMacroToken
	{
		private MtMacroTokenTypes m_Type;
		private string m_OriginalText;
		private string m_Prefix1;
		private string m_Prefix2;
		private string m_Prefix3;
		private string m_Command;
		private string m_Argument1;
		private string m_Argument2;

		public MtMacroToken(MtMacroTokenTypes type, string originalText)
		{
			m_Type = type;
			m_OriginalText = originalText;
			if (type == MtMacroTokenTypes.Command)
				ParseCommand();
		}

		public MtMacroTokenTypes Type { get { return m_Type; } }
		public bool IsCommand { get { return m_Type == MtMacroTokenTypes.Command; } }
		public string OriginalText { get { return m_OriginalText; } }
		public string Prefix1 { get { return m_Prefix1; } }
		public string Prefix2 { get { return m_Prefix2; } }
		public string Prefix3 { get { return m_Prefix3; } }
		public string Command { get { return m_Command; } }
		public string Argument1 { get { return m_Argument1; } }
		public string Argument2 { get { return m_Argument2; } }

		private void ParseCommand()
		{
			MtInputText it = MtInputText.Current;
			string text = m_OriginalText;
			string argBegin = it.CommandArgumentBegin;
			int i = text.IndexOf(argBegin);
			string name = (i < 0) ? text : text.Substring(0, i);

			// The last part of the name is the command, the parts before it are the prefixes.
			string[] parts = name.Split(new string[] { it.GetText(MtInputTextEntries.CommandPrefixSeparator, MtInputTextTypes.Command) }, System.StringSplitOptions.None);
			int n = parts.Length;
			m_Command = parts[n - 1].Trim();
			if (n > 1) m_Prefix1 = parts[0].Trim();
			if (n > 2) m_Prefix2 = parts[1].Trim();
			if (n > 3) m_Prefix3 = parts[2].Trim();

			if (i >= 0)
			{
				int pos = i + argBegin.Length;
				m_Argument1 = ReadArgument(text, ref pos);
				if (pos < text.Length)
					m_Argument2 = ReadArgument(text, ref pos);
			}
		}

		/// <summary>
		/// Reads one argument up to the argument separator; an argument in argument-text marks
		/// may hold the separator.
		/// </summary>
		private static string ReadArgument(string text, ref int pos)
		{
			MtInputText it = MtInputText.Current;
			string sep = it.GetText(MtInputTextEntries.CommandArgumentSeparator, MtInputTextTypes.Command);
			string textBegin = it.GetText(MtInputTextEntries.CommandArgumentTextBegin, MtInputTextTypes.Command);
			string textEnd = it.GetText(MtInputTextEntries.CommandArgumentTextEnd, MtInputTextTypes.Command);
			string arg;
			if (MtInputUtils.StringsAreEqual(textBegin, text, pos))
			{
				int start = pos + textBegin.Length;
				int end = text.IndexOf(textEnd, start);
				if (end < 0)
					end = text.Length;
				arg = text.Substring(start, end - start);
				pos = System.Math.Min(text.Length, end + textEnd.Length);
				int next = text.IndexOf(sep, pos);
				pos = (next < 0) ? text.Length : next + sep.Length;
			}
			else
			{
				int next = text.IndexOf(sep, pos);
				int end = (next < 0) ? text.Length : next;
				arg = text.Substring(pos, end - pos);
				pos = (next < 0) ? text.Length : next + sep.Length;
			}
			return arg;
		}
	}
}
