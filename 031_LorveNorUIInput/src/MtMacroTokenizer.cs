using System.Collections;

namespace LorveNor.UI.Input
{
	/// <summary>
	/// Splits an input macro into its tokens: commands ("{Tab:2}"), text ("{{abc}}" or bare text),
	/// whitespace, and unknown text (a command or text block that is not closed).
	/// </summary>
	public class MtMacroTokenizer
	{
		private MtMacroTokenizer()
		{
		}

		public static MtMacroToken[] Tokenize(string macroText)
		{
			ArrayList tokens = new ArrayList();
			MtInputText it = MtInputText.Current;
			string cmdBegin = it.CommandBegin;
			string cmdEnd = it.CommandEnd;
			string textBegin = it.CommandTextBegin;
			string textEnd = it.CommandTextEnd;
			string argTextMark = it.GetText(MtInputTextEntries.CommandArgumentTextBegin, MtInputTextTypes.Command);
			string argBegin = it.CommandArgumentBegin;
			string text = (macroText == null) ? "" : macroText;
			int len = text.Length;
			int i = 0;
			while (i < len)
			{
				int end;
				if (MtInputUtils.StringsAreEqual(textBegin, text, i))
				{
					end = text.IndexOf(textEnd, i + textBegin.Length);
					if (end < 0)
						break;
					tokens.Add(new MtMacroToken(MtMacroTokenTypes.Text, text.Substring(i + textBegin.Length, end - i - textBegin.Length)));
					i = end + textEnd.Length;
				}
				else if (MtInputUtils.StringsAreEqual(cmdBegin, text, i))
				{
					// The command ends at the first end mark that is not inside argument-text marks.
					int start = i + cmdBegin.Length;
					bool inArgs = false;
					bool inQuote = false;
					for (end = start; end < len; end++)
					{
						if (!inArgs && MtInputUtils.StringsAreEqual(argBegin, text, end))
							inArgs = true;
						else if (inArgs && MtInputUtils.StringsAreEqual(argTextMark, text, end))
							inQuote = !inQuote;
						else if (!inQuote && MtInputUtils.StringsAreEqual(cmdEnd, text, end))
							break;
					}
					if (end >= len)
						break;
					tokens.Add(new MtMacroToken(MtMacroTokenTypes.Command, text.Substring(start, end - start)));
					i = end + cmdEnd.Length;
				}
				else
				{
					bool white = char.IsWhiteSpace(text[i]);
					for (end = i + 1; end < len; end++)
					{
						if ( (char.IsWhiteSpace(text[end]) != white) || MtInputUtils.StringsAreEqual(cmdBegin, text, end) )
							break;
					}
					tokens.Add(new MtMacroToken(white ? MtMacroTokenTypes.Whitespace : MtMacroTokenTypes.Text, text.Substring(i, end - i)));
					i = end;
				}
			}
			// A command or text block that is never closed makes the rest of the macro unknown.
			if (i < len)
				tokens.Add(new MtMacroToken(MtMacroTokenTypes.Unknown, text.Substring(i)));
			return (MtMacroToken[]) tokens.ToArray(typeof(MtMacroToken));
		}
	}
}
