using System;
using System.Threading;

namespace LorveNor.UI.Input
{
	/// <summary>
	/// Pauses the macro, written "{Pause:milliseconds}".
	/// </summary>
	public class MtPauseCmd : MtInputCmd
	{
		private static Guid s_Type = new Guid("E3387712-0EDC-4C45-97B7-4D4D25F09ADB");
		private int m_PauseMS;

		public MtPauseCmd() {}
		public MtPauseCmd(int pauseMS) { m_PauseMS = pauseMS; }

		public int PauseMS
		{
			get { return m_PauseMS; }
			set { m_PauseMS = value; }
		}

		protected override void ExecuteDerived(MtMacro macro)
		{
			if (macro != null)
				macro.Pause(m_PauseMS);
			else if (m_PauseMS > 0)
				Thread.Sleep(m_PauseMS);
		}

		public override MtInputCmd Parse(MtMacroToken macroToken)
		{
			MtInputCmd command = null;
			if ( (macroToken != null) && (macroToken.IsCommand) &&
				MtInputUtils.StringsAreEqual(macroToken.Command, MtInputText.Current.GetText(MtInputTextEntries.CommandPause, MtInputTextTypes.Command)) )
			{
				command = new MtPauseCmd(MtInputUtils.TextToInt(macroToken.Argument1));
			}
			return command;
		}

		public override string GetText(MtInputTextTypes textType)
		{
			MtInputText it = MtInputText.Current;
			return it.GetCommandText(it.GetText(MtInputTextEntries.CommandPause, textType), m_PauseMS.ToString(), null, false, textType);
		}

		public override Guid Type { get { return s_Type; } }
	}
}
