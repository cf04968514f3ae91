using System;
using System.Media;

namespace LorveNor.UI.Input
{
	/// <summary>
	/// Plays a wave file to its end, written "{Sound:file}".
	/// </summary>
	public class MtSoundCmd : MtInputCmd
	{
		private static Guid s_Type = new Guid("F518521B-88A3-44AE-A587-AF34DAB9AD29");
		private string m_FileName;

		public MtSoundCmd() {}
		public MtSoundCmd(string fileName) { m_FileName = fileName; }

		public string FileName
		{
			get { return m_FileName; }
			set { m_FileName = value; }
		}

		protected override void ExecuteDerived(MtMacro macro)
		{
			if ( (m_FileName != null) && (m_FileName.Length > 0) )
			{
				using (SoundPlayer player = new SoundPlayer(m_FileName))
					player.PlaySync();
			}
		}

		public override MtInputCmd Parse(MtMacroToken macroToken)
		{
			MtInputCmd command = null;
			if ( (macroToken != null) && (macroToken.IsCommand) &&
				MtInputUtils.StringsAreEqual(macroToken.Command, MtInputText.Current.GetText(MtInputTextEntries.CommandSound, MtInputTextTypes.Command)) )
			{
				command = new MtSoundCmd(macroToken.Argument1);
			}
			return command;
		}

		public override string GetText(MtInputTextTypes textType)
		{
			MtInputText it = MtInputText.Current;
			return it.GetCommandText(it.GetText(MtInputTextEntries.CommandSound, textType), m_FileName, null, true, textType);
		}

		public override Guid Type { get { return s_Type; } }
	}
}
