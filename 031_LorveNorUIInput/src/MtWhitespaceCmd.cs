using System;

namespace LorveNor.UI.Input
{
	/// <summary>
	/// Whitespace between the commands of an input macro; it separates them and does nothing.
	/// </summary>
	public class MtWhitespaceCmd : MtInputCmd
	{
		private static Guid s_Type = new Guid("40075A6A-5379-4264-9A85-3A157D98640C");
		private string m_Text;

		public MtWhitespaceCmd() {}
		public MtWhitespaceCmd(string text) { m_Text = text; }

		public string Text
		{
			get { return m_Text; }
			set { m_Text = value; }
		}

		protected override void ExecuteDerived(MtMacro macro)
		{
		}

		public override MtInputCmd Parse(MtMacroToken macroToken)
		{
			return ( (macroToken != null) && (macroToken.Type == MtMacroTokenTypes.Whitespace) ) ? new MtWhitespaceCmd(macroToken.OriginalText) : null;
		}

		public override string GetText(MtInputTextTypes textType)
		{
			return m_Text;
		}

		public override Guid Type { get { return s_Type; } }
	}
}
