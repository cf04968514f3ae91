/*
 * Field layouts and flag values for mouse, keyboard and hardware input records; INPUT pairs a Type
 * value taken from InputType with a Data payload.
 */
using System;

namespace LorveNor.UI.Input.InputV6
{
	internal struct HARDWAREINPUT
	{
		public uint Msg;
		public ushort ParamL;
		public ushort ParamH;
	}

	internal struct INPUT
	{
		public uint Type;
		public MOUSEKEYBDHARDWAREINPUT Data;
	}

	public enum InputType : uint
	{
		MOUSE = 0,
		/// <summary>
		/// Implicit numbering makes KEYBOARD 1 and HARDWARE 2.
		/// </summary>
		KEYBOARD,
		HARDWARE,
	}

	internal struct KEYBDINPUT
	{
		public ushort Vk;
		public ushort Scan;
		public uint Flags;
		public uint Time;
		public IntPtr ExtraInfo;
	}

	public enum KeyboardFlag : uint
	{
		/// <summary>
		/// Each value is a separate bit, so flags combine: KEYUP | SCANCODE gives 10.
		/// </summary>
		EXTENDEDKEY = 0x00000001,
		KEYUP = 0x00000002,
		UNICODE = 4,
		SCANCODE = 8,
	}

	internal struct MOUSEINPUT
	{
		public int X;
		public int Y;
		public uint MouseData;
		public uint Flags;
		public uint Time;
		public IntPtr ExtraInfo;
	}

	public enum XButton : uint
	{
		XBUTTON1 = 0x0001,
		XBUTTON2 = 0x0002,
	}
}
