using System;
using LorveNor.UI.Input.InputV6;

namespace LorveNor.UI.Input
{
	/// <summary>
	/// Text that the macro types, written "{{text}}" (bare text outside commands is read the same way).
	/// </summary>
	public class MtTextCmd : MtInputCmd
	{
		private static Guid s_Type = new Guid("D4D1D266-F3BD-4053-9533-656DBD61540D");
		private string m_Text;

		public MtTextCmd() {}
		public MtTextCmd(string text) { m_Text = text; }

		public string Text
		{
			get { return m_Text; }
			set { m_Text = value; }
		}

		protected override void ExecuteDerived(MtMacro macro)
		{
			if (m_Text != null)
			{
				foreach (char c in m_Text)
					MtSendInput.Char(c);
			}
		}

		/// <summary>
		/// Takes any token that is not a command; registered after the whitespace and unknown
		/// commands, it gets the text tokens.
		/// </summary>
		public override MtInputCmd Parse(MtMacroToken macroToken)
		{
			return ( (macroToken != null) && (!macroToken.IsCommand) ) ? new MtTextCmd(macroToken.OriginalText) : null;
		}

		public override string GetText(MtInputTextTypes textType)
		{
			MtInputText it = MtInputText.Current;
			return (textType == MtInputTextTypes.Plain) ? m_Text :
				it.GetText(MtInputTextEntries.CommandTextBegin, textType) + m_Text + it.GetText(MtInputTextEntries.CommandTextEnd, textType);
		}

		public override Guid Type { get { return s_Type; } }
	}
}
