using System;
using System.Drawing;
using System.Windows.Forms;
using LorveNor.UI.Input.InputV6;

namespace LorveNor.UI.Input
{
	/// <summary>
	/// A mouse action of the macro: "{MouseLeft}", "{Ctrl+MouseLeft:2}" (clicks), "{MouseRight:Down}",
	/// "{MouseRight:Up}", "{MouseMoveScreen:x,y}", "{MouseMoveWindow:x,y}" (from the active window's
	/// corner), "{MouseMoveRelative:dx,dy}" and "{MouseWheel:notches}" (negative is towards the user).
	/// </summary>
	public class MtMouseCmd : MtInputCmd
	{
		private static Guid s_Type = new Guid("3F6E886C-B627-4972-A578-82DC304D6227");
		private static readonly MouseButtons[] s_Buttons = {
			MouseButtons.Left, MouseButtons.Middle, MouseButtons.Right, MouseButtons.XButton1, MouseButtons.XButton2 };
		private static readonly MtInputTextEntries[] s_ButtonEntries = {
			MtInputTextEntries.MouseLeft, MtInputTextEntries.MouseMiddle, MtInputTextEntries.MouseRight,
			MtInputTextEntries.MouseXButton1, MtInputTextEntries.MouseXButton2 };
		private MtMouseCmdTypes m_CmdType;
		private MouseButtons m_Button = MouseButtons.Left;
		private Keys m_Modifiers;
		private int m_X;
		private int m_Y;
		private int m_Count = 1;

		public MtMouseCmd() {}
		public MtMouseCmd(MtMouseCmdTypes cmdType) { m_CmdType = cmdType; }

		public MtMouseCmdTypes CmdType
		{
			get { return m_CmdType; }
			set { m_CmdType = value; }
		}

		public MouseButtons Button
		{
			get { return m_Button; }
			set { m_Button = value; }
		}

		public Keys Modifiers
		{
			get { return m_Modifiers; }
			set { m_Modifiers = value; }
		}

		public int X
		{
			get { return m_X; }
			set { m_X = value; }
		}

		public int Y
		{
			get { return m_Y; }
			set { m_Y = value; }
		}

		/// <summary>
		/// Gets or sets the clicks of a Click, or the notches of a Wheel.
		/// </summary>
		public int Count
		{
			get { return m_Count; }
			set { m_Count = value; }
		}

		protected override void ExecuteDerived(MtMacro macro)
		{
			MtSendInput.Modifiers(m_Modifiers, false);
			switch (m_CmdType)
			{
				case MtMouseCmdTypes.Click:
					for (int i = 0; i < m_Count; i++)
					{
						MtSendInput.MouseButton(m_Button, false);
						MtSendInput.MouseButton(m_Button, true);
					}
					break;
				case MtMouseCmdTypes.Down:
					MtSendInput.MouseButton(m_Button, false);
					break;
				case MtMouseCmdTypes.Up:
					MtSendInput.MouseButton(m_Button, true);
					break;
				case MtMouseCmdTypes.MoveScreen:
					MtMouse.Position = new Point(m_X, m_Y);
					break;
				case MtMouseCmdTypes.MoveRelative:
					Point pos = MtMouse.Position;
					MtMouse.Position = new Point(pos.X + m_X, pos.Y + m_Y);
					break;
				case MtMouseCmdTypes.MoveWindow:
					MtWindow win = MtWindow.ActiveWindow;
					Point origin = (win == null) ? Point.Empty : win.Location;
					MtMouse.Position = new Point(origin.X + m_X, origin.Y + m_Y);
					break;
				case MtMouseCmdTypes.Wheel:
					MtSendInput.Mouse(MtSendInput.MOUSEEVENTF_WHEEL, m_Count * SystemInformation.MouseWheelScrollDelta);
					break;
			}
			MtSendInput.Modifiers(m_Modifiers, true);
		}

		public override MtInputCmd Parse(MtMacroToken macroToken)
		{
			MtMouseCmd command = null;
			if ( (macroToken != null) && (macroToken.IsCommand) )
			{
				MtInputText it = MtInputText.Current;
				string name = macroToken.Command;
				string arg = macroToken.Argument1;
				int i = 0;
				while ( (i < s_ButtonEntries.Length) && !MtInputUtils.StringsAreEqual(name, it.GetText(s_ButtonEntries[i], MtInputTextTypes.Command)) )
					i++;
				if (i < s_ButtonEntries.Length)
				{
					command = new MtMouseCmd(MtMouseCmdTypes.Click);
					command.Button = s_Buttons[i];
					if (MtInputUtils.StringsAreEqual(arg, it.GetText(MtInputTextEntries.MouseDown, MtInputTextTypes.Command)))
						command.CmdType = MtMouseCmdTypes.Down;
					else if (MtInputUtils.StringsAreEqual(arg, it.GetText(MtInputTextEntries.MouseUp, MtInputTextTypes.Command)))
						command.CmdType = MtMouseCmdTypes.Up;
					else if (MtInputUtils.StringsAreEqual(arg, it.GetText(MtInputTextEntries.MouseDoubleClick, MtInputTextTypes.Command)))
						command.Count = 2;
					else if (MtInputUtils.TextToInt(arg) > 1)
						command.Count = MtInputUtils.TextToInt(arg);
				}
				else if (MtInputUtils.StringsAreEqual(name, it.GetText(MtInputTextEntries.MouseMoveScreen, MtInputTextTypes.Command)))
					command = new MtMouseCmd(MtMouseCmdTypes.MoveScreen);
				else if (MtInputUtils.StringsAreEqual(name, it.GetText(MtInputTextEntries.MouseMoveWindow, MtInputTextTypes.Command)))
					command = new MtMouseCmd(MtMouseCmdTypes.MoveWindow);
				else if (MtInputUtils.StringsAreEqual(name, it.GetText(MtInputTextEntries.MouseMoveRelative, MtInputTextTypes.Command)))
					command = new MtMouseCmd(MtMouseCmdTypes.MoveRelative);
				else if (MtInputUtils.StringsAreEqual(name, it.GetText(MtInputTextEntries.MouseWheel, MtInputTextTypes.Command)))
				{
					command = new MtMouseCmd(MtMouseCmdTypes.Wheel);
					command.Count = (arg == null) ? 1 : MtInputUtils.TextToInt(arg);
				}

				if (command != null)
				{
					command.Modifiers = ParseModifiers(macroToken);
					if (command.CmdType >= MtMouseCmdTypes.MoveWindow && command.CmdType <= MtMouseCmdTypes.MoveScreen)
					{
						command.X = MtInputUtils.TextToInt(arg);
						command.Y = MtInputUtils.TextToInt(macroToken.Argument2);
					}
				}
			}
			return command;
		}

		public override string GetText(MtInputTextTypes textType)
		{
			MtInputText it = MtInputText.Current;
			string name = it.GetText(m_Button, m_Modifiers, textType, MtMouseTextOptions.ModifiersButton);
			string arg1 = null;
			string arg2 = null;
			if (m_CmdType == MtMouseCmdTypes.Click)
				arg1 = (m_Count > 1) ? m_Count.ToString() : null;
			else if (m_CmdType == MtMouseCmdTypes.Down)
				arg1 = it.GetText(MtInputTextEntries.MouseDown, textType);
			else if (m_CmdType == MtMouseCmdTypes.Up)
				arg1 = it.GetText(MtInputTextEntries.MouseUp, textType);
			else if (m_CmdType == MtMouseCmdTypes.Wheel)
			{
				name = it.GetModifiersText(m_Modifiers, textType) + it.GetText(MtInputTextEntries.MouseWheel, textType);
				arg1 = m_Count.ToString();
			}
			else if (m_CmdType != MtMouseCmdTypes.None)
			{
				MtInputTextEntries entry = (m_CmdType == MtMouseCmdTypes.MoveWindow) ? MtInputTextEntries.MouseMoveWindow :
					(m_CmdType == MtMouseCmdTypes.MoveRelative) ? MtInputTextEntries.MouseMoveRelative : MtInputTextEntries.MouseMoveScreen;
				name = it.GetModifiersText(m_Modifiers, textType) + it.GetText(entry, textType);
				arg1 = m_X.ToString();
				arg2 = m_Y.ToString();
			}
			return it.GetCommandText(name, arg1, arg2, false, textType);
		}

		public override Guid Type { get { return s_Type; } }
	}
}
