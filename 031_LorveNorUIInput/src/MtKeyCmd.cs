using System;
using System.Windows.Forms;
using LorveNor.UI.Input.InputV6;

namespace LorveNor.UI.Input
{
	/// <summary>
	/// A key of the macro, written "{Ctrl+Shift+End}", "{Tab:3}" (pressed three times) or
	/// "{Shift:Down}", "{Shift:Up}", "{CapsLock:On}", "{CapsLock:Off}".
	/// </summary>
	public class MtKeyCmd : MtInputCmd
	{
		private static Guid s_Type = new Guid("CDD12552-7B92-4880-847A-B0E5B728F299");
		private static readonly MtInputTextEntries[] s_CmdTypeEntries = {
			MtInputTextEntries.KeyDown, MtInputTextEntries.KeyPress, MtInputTextEntries.KeyUp, MtInputTextEntries.KeyOff, MtInputTextEntries.KeyOn };
		private Keys m_Key;
		private MtKeyCmdTypes m_KeyCmdType = MtKeyCmdTypes.Press;
		private int m_Count = 1;

		public MtKeyCmd() {}

		public MtKeyCmd(Keys key, MtKeyCmdTypes keyCmdType, int count)
		{
			m_Key = key;
			m_KeyCmdType = keyCmdType;
			Count = count;
		}

		/// <summary>
		/// Gets or sets the key with its modifiers (Keys.Control, Keys.Alt, Keys.Shift).
		/// </summary>
		public Keys Key
		{
			get { return m_Key; }
			set { m_Key = value; }
		}

		public MtKeyCmdTypes KeyCmdType
		{
			get { return m_KeyCmdType; }
			set { m_KeyCmdType = value; }
		}

		/// <summary>
		/// Gets or sets how often a Press is repeated; at least 1.
		/// </summary>
		public int Count
		{
			get { return m_Count; }
			set { m_Count = (value < 1) ? 1 : value; }
		}

		protected override void ExecuteDerived(MtMacro macro)
		{
			Keys keyCode = m_Key & Keys.KeyCode;
			switch (m_KeyCmdType)
			{
				case MtKeyCmdTypes.Press:
					for (int i = 0; i < m_Count; i++)
					{
						MtSendInput.Modifiers(m_Key, false);
						MtSendInput.Key(keyCode, false);
						MtSendInput.Key(keyCode, true);
						MtSendInput.Modifiers(m_Key, true);
					}
					break;
				case MtKeyCmdTypes.Down:
					MtSendInput.Modifiers(m_Key, false);
					MtSendInput.Key(keyCode, false);
					break;
				case MtKeyCmdTypes.Up:
					MtSendInput.Key(keyCode, true);
					MtSendInput.Modifiers(m_Key, true);
					break;
				case MtKeyCmdTypes.On:
				case MtKeyCmdTypes.Off:
					// A lock key is pressed only when its state is not the one asked for.
					if (Control.IsKeyLocked(keyCode) != (m_KeyCmdType == MtKeyCmdTypes.On))
					{
						MtSendInput.Key(keyCode, false);
						MtSendInput.Key(keyCode, true);
					}
					break;
			}
		}

		public override MtInputCmd Parse(MtMacroToken macroToken)
		{
			MtKeyCmd command = null;
			if ( (macroToken != null) && (macroToken.IsCommand) )
			{
				MtInputText it = MtInputText.Current;
				Keys key = it.GetKey(macroToken.Command);
				if (key != Keys.None)
				{
					command = new MtKeyCmd(key | ParseModifiers(macroToken), MtKeyCmdTypes.Press, 1);
					string arg = macroToken.Argument1;
					int i;
					for (i = 0; i < s_CmdTypeEntries.Length; i++)
					{
						if (MtInputUtils.StringsAreEqual(arg, it.GetText(s_CmdTypeEntries[i], MtInputTextTypes.Command)))
							break;
					}
					if (i < s_CmdTypeEntries.Length)
						command.KeyCmdType = (MtKeyCmdTypes) i;
					else
						command.Count = MtInputUtils.TextToInt(arg);
				}
			}
			return command;
		}

		public override string GetText(MtInputTextTypes textType)
		{
			MtInputText it = MtInputText.Current;
			string arg = (m_KeyCmdType != MtKeyCmdTypes.Press) ? it.GetText(s_CmdTypeEntries[(int) m_KeyCmdType], textType) :
				(m_Count > 1) ? m_Count.ToString() : null;
			return it.GetCommandText(it.GetText(m_Key, textType), arg, null, false, textType);
		}

		public override Guid Type { get { return s_Type; } }
	}
}
