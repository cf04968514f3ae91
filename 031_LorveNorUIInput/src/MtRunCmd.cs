using System;
using System.Diagnostics;

namespace LorveNor.UI.Input
{
	/// <summary>
	/// Starts a program, written "{Run:program,arguments}".
	/// </summary>
	public class MtRunCmd : MtInputCmd
	{
		private static Guid s_Type = new Guid("5DF8EBF6-B6EC-45FA-B2FD-FB7E92C9BB01");
		private string m_Program;
		private string m_Arguments;

		public MtRunCmd() {}
		public MtRunCmd(string program, string arguments) { m_Program = program; m_Arguments = arguments; }

		public string Program
		{
			get { return m_Program; }
			set { m_Program = value; }
		}

		public string Arguments
		{
			get { return m_Arguments; }
			set { m_Arguments = value; }
		}

		protected override void ExecuteDerived(MtMacro macro)
		{
			if ( (m_Program != null) && (m_Program.Length > 0) )
				Process.Start(m_Program, (m_Arguments == null) ? "" : m_Arguments);
		}

		public override MtInputCmd Parse(MtMacroToken macroToken)
		{
			MtInputCmd command = null;
			if ( (macroToken != null) && (macroToken.IsCommand) &&
				MtInputUtils.StringsAreEqual(macroToken.Command, MtInputText.Current.GetText(MtInputTextEntries.CommandRun, MtInputTextTypes.Command)) )
			{
				command = new MtRunCmd(macroToken.Argument1, macroToken.Argument2);
			}
			return command;
		}

		public override string GetText(MtInputTextTypes textType)
		{
			MtInputText it = MtInputText.Current;
			return it.GetCommandText(it.GetText(MtInputTextEntries.CommandRun, textType), m_Program, m_Arguments, true, textType);
		}

		public override Guid Type { get { return s_Type; } }
	}
}
