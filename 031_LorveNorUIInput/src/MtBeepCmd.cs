using System;
using System.Windows.Forms;

namespace LorveNor.UI.Input
{
	/// <summary>
	/// Contains information about and functionality for the input macro
	/// command which makes the computer "beep".
	/// </summary>
	public class MtBeepCmd : MtInputCmd
	{
		/// <summary>
		/// Scratch instance reused by the static GetText.
		/// </summary>
		private static MtBeepCmd s_Cmd;
		private static Guid s_Type = new Guid("737A1B01-A1CF-442F-8CD3-B58179946076");
		private int m_Beep = 1;


		/// <summary>
		/// Initializes a new instance of the MtBeepCmd class.
		/// </summary>
		public MtBeepCmd() {}

		/// <summary>
		/// Initializes a new instance of the MtBeepCmd class.
		/// </summary>
		/// <param name="beepType">An integer constant as defined in MtInputBeep.</param>
		public MtBeepCmd(int beepType) { Beep = beepType; }

		/// <summary>
		/// Gets or sets the type of beep which this instance of the MtBeepCmd class represents.
		/// </summary>
		/// <remarks>
		/// Valid types are described by the MtInputBeepTypes enumeration.
		/// </remarks>
		public int Beep
		{
			get { return m_Beep; }
			// Any value below zero or above Information falls back to Default, so m_Beep always
			// holds a value in that range.
			set { m_Beep = (value < 0) || (value > (int) MtInputBeepTypes.Information) ? (int) MtInputBeepTypes.Default : value; }
		}

		/// <summary>
		/// Overridden to execute this command.
		/// </summary>
		/// <param name="macro">The current macro being executed.</param>
		/// <remarks>
		/// If this instance of the MtBeepCmd has a valid Beep value, than a beep
		/// is generated in the computer.
		/// </remarks>
		protected override void ExecuteDerived(MtMacro macro)
		{
			int beep = m_Beep;
			// A Beep of zero or less plays nothing; only values from 1 to Information make a
			// sound.
			if ( (beep > 0) && (beep <= (int) MtInputBeepTypes.Information) )
			{
				MtInputBeep.Beep((MtInputBeepTypes) beep);
			}
		}

		/// <summary>
		/// Inserts a beep input macro command into the specified TextBox, which is often associated with an edit control
		/// in which input macros can be specified.
		/// </summary>
		/// <param name="beepType">An integer constant as defined in MtInputBeep.</param>
		/// <param name="textBox">Any textbox, normally one used to edit input macros. Null is a valid, though
		/// pointless, parameter and makes this method do nothing.</param>
		public static void InsertCmd(int beepType, TextBox textBox)
		{
			if (textBox != null)
			{
				string s = GetText(beepType, MtInputTextTypes.Command);
				MtInputCmd.InsertCmdText(s, textBox);
			}
		}
		
		/// <summary>
		/// Overridden to parse the macro token.
		/// </summary>
		/// <param name="macroToken">A token from the macro currently being parsed.</param>
		/// <remarks>
		/// The macroToken must contain a valid Beep command before a new MtBeepCmd instance
		/// will be returned.
		/// </remarks>
		public override MtInputCmd Parse(MtMacroToken macroToken)
		{
			MtInputCmd command = null;
			if ( (macroToken != null) && (macroToken.IsCommand) &&
				(string.Compare(macroToken.Command, MtInputText.Current.GetText(MtInputTextEntries.CommandBeep, MtInputTextTypes.Command), true) == 0) )
			{
				int beep = MtInputUtils.TextToInt(macroToken.Argument1);
				// Negative arguments are raised to Default here, and the Beep setter also maps
				// values above Information to Default.
				if (beep < (int) MtInputBeepTypes.Default)
					beep = (int) MtInputBeepTypes.Default;
				command = new MtBeepCmd(beep);
			}
			return command;
		}

		/// <summary>
		/// Overridden to return the object represented as a string of the given text type.
		/// </summary>
		/// <returns>The string representation of the command text.</returns>
		public override string GetText(MtInputTextTypes textType)
		{
			MtInputText inputText = MtInputText.Current;

			int beep = Beep;
			// The Default beep is written with no argument, so it round-trips as the bare command;
			// any other value is appended after the argument-begin text.
			string arg = (beep == (int) MtInputBeepTypes.Default) ? null :
				( inputText.GetText(MtInputTextEntries.CommandArgumentBegin, textType) + 
				beep.ToString() );
			return inputText.GetText(MtInputTextEntries.CommandBegin, textType) +
				inputText.GetText(MtInputTextEntries.CommandBeep, textType) + arg +
				inputText.GetText(MtInputTextEntries.CommandEnd, textType);
		}

		/// <summary>
		/// Gets a string representation of this object.
		/// </summary>
		/// <param name="beepType">An integer constant as defined in MtInputBeep.</param>
		/// <param name="textType">The type of string to return.</param>
		/// <returns>The beep command represented as a string of the given text type.</returns>
		public static string GetText(int beepType, MtInputTextTypes textType)
		{
			// One shared instance is reused to build the text, so concurrent callers would
			// overwrite each other's Beep before GetText reads it.
			if (s_Cmd == null)
				s_Cmd = new MtBeepCmd();
			s_Cmd.Beep = beepType;

			return s_Cmd.GetText(textType);
		}

		/// <summary>
		/// Gets the type of command this instance represents.
		/// </summary>
		public static Guid TypeID { get { return s_Type; } }


		public override Guid Type { get { return s_Type; } }
	}
}
