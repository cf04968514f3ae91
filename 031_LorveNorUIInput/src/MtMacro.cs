using System.Threading;

namespace LorveNor.UI.Input
{
	/// <summary>
	/// An input macro: its text tokenized and parsed into commands, which Execute runs in order.
	/// </summary>
	public class MtMacro
	{
		private static int s_WindowPauseMS = 250;
		private MtInputCmdColl m_Commands = new MtInputCmdColl();

		public MtMacro()
		{
		}

		public MtMacro(string macroText)
		{
			Parse(macroText);
		}

		/// <summary>
		/// Gets or sets the pause (in milliseconds) after a window is activated, so that it can
		/// take the input that follows.
		/// </summary>
		public static int WindowPauseMS
		{
			get { return s_WindowPauseMS; }
			set { s_WindowPauseMS = value; }
		}

		public MtInputCmdColl Commands
		{
			get { return m_Commands; }
		}

		/// <summary>
		/// Adds the commands of the macro text to the command list.
		/// </summary>
		public void Parse(string macroText)
		{
			foreach (MtMacroToken token in MtMacroTokenizer.Tokenize(macroText))
				m_Commands.Add(MtInputCmdMgr.ParseToken(token));
		}

		public void Execute()
		{
			foreach (MtInputCmd cmd in m_Commands)
				cmd.Execute(this);
		}

		public virtual void Pause(int ms)
		{
			if (ms > 0)
				Thread.Sleep(ms);
		}

		public string GetText(MtInputTextTypes textType)
		{
			string text = "";
			foreach (MtInputCmd cmd in m_Commands)
				text += cmd.GetText(textType);
			return text;
		}

		public override string ToString()
		{
			return GetText(MtInputTextTypes.Command);
		}
	}
}
