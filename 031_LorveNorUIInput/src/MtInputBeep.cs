using System.Media;

namespace LorveNor.UI.Input
{
	/// <summary>
	/// Beep types, from Default (the lowest) to Information (the highest).
	/// </summary>
	public enum MtInputBeepTypes
	{
		/// <summary>
		/// The default beep.
		/// </summary>
		Default = 1,

		/// <summary>
		/// The error sound.
		/// </summary>
		Error,

		/// <summary>
		/// The question sound.
		/// </summary>
		Question,

		/// <summary>
		/// The warning sound.
		/// </summary>
		Warning,

		/// <summary>
		/// The information sound.
		/// </summary>
		Information,
	}

	/// <summary>
	/// Plays the system sound of a beep type.
	/// </summary>
	public class MtInputBeep
	{
		private MtInputBeep()
		{
		}

		public static void Beep(MtInputBeepTypes beepType)
		{
			switch (beepType)
			{
				case MtInputBeepTypes.Error: SystemSounds.Hand.Play(); break;
				case MtInputBeepTypes.Question: SystemSounds.Question.Play(); break;
				case MtInputBeepTypes.Warning: SystemSounds.Exclamation.Play(); break;
				case MtInputBeepTypes.Information: SystemSounds.Asterisk.Play(); break;
				default: SystemSounds.Beep.Play(); break;
			}
		}
	}
}
