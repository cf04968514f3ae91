using System;

namespace LorveNor.UI.Input
{
	/// <summary>
	/// Input macro text that no command understands; it keeps the text and does nothing.
	/// </summary>
	public class MtUnknownCmd : MtInputCmd
	{
		private static Guid s_Type = new Guid("CF7759C4-B3BB-41F4-92EC-6BA765010646");
		private string m_Text;

		public MtUnknownCmd() {}
		public MtUnknownCmd(string text) { m_Text = text; }

		public string Text
		{
			get { return m_Text; }
			set { m_Text = value; }
		}

		protected override void ExecuteDerived(MtMacro macro)
		{
		}

		/// <summary>
		/// Takes only the tokens the tokenizer could not read (a command or text block never closed).
		/// </summary>
		public override MtInputCmd Parse(MtMacroToken macroToken)
		{
			return ( (macroToken != null) && (macroToken.Type == MtMacroTokenTypes.Unknown) ) ? new MtUnknownCmd(macroToken.OriginalText) : null;
		}

		public override string GetText(MtInputTextTypes textType)
		{
			return m_Text;
		}

		public override Guid Type { get { return s_Type; } }
	}
}
