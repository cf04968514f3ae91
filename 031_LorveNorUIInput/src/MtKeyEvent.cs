using System;

namespace LorveNor.UI.Input
{
	/// <summary>
	/// Event handler.
	/// </summary>
	public delegate void MtKeyEventHandler(MtHook Hook, MtKeyEventArgs e);

	/// <summary>
	/// Event handler.
	/// </summary>
	public delegate string MtKeyEventStringHandler(MtKeyEventArgs e);

	/// <summary>
	/// Key event types.
	/// </summary>
	[Flags()]
	public enum MtKeyEventTypes
	{
		/// <summary>
		/// None.
		/// </summary>
		None = 0,

		/// <summary>
		/// Down.
		/// </summary>
		Down = 1 << 0,

		/// <summary>
		/// Press.
		/// </summary>
		Press = 1 << 1,

		/// <summary>
		/// Up.
		/// </summary>
		Up = 1 << 2,

		/// <summary>
		/// All.
		/// </summary>
		All = 0x0F,
	}

	/// <summary>
	/// Key modifiers.
	/// </summary>
	[Flags()]
	public enum MtKeyModifiers
	{
		/// <summary>
		/// None.
		/// </summary>
		None = 0,

		/// <summary>
		/// Left shift.
		/// </summary>
		LShift = 1 << 0,

		/// <summary>
		/// Right shift.
		/// </summary>
		RShift = 1 << 1,

		/// <summary>
		/// Left alt.
		/// </summary>
		LAlt = 1 << 2,

		/// <summary>
		/// Right alt.
		/// </summary>
		RAlt = 1 << 3,

		/// <summary>
		/// Left control.
		/// </summary>
		LControl = 1 << 4,

		/// <summary>
		/// Right control.
		/// </summary>
		RControl = 1 << 5,

		/// <summary>
		/// Left WIN key.
		/// </summary>
		LWin = 1 << 6,

		/// <summary>
		/// Right WIN key.
		/// </summary>
		RWin = 1 << 7,
	}

	/// <summary>
	/// Key press.
	/// </summary>
	public enum MtKeyPressTypes : short
	{
		/// <summary>
		/// Press.
		/// </summary>
		Press,

		/// <summary>
		/// Down.
		/// </summary>
		Down,

		/// <summary>
		/// Up.
		/// </summary>
		Up,
	}

	/// <summary>
	/// Describes the information to convert a key to text.
	/// </summary>
	[Flags()]
	public enum MtKeyTextOptions
	{
		/// <summary>
		/// Auto.
		/// </summary>
		ModifiersKey = 0,

		/// <summary>
		/// Key.
		/// </summary>
		Key = 1,

		/// <summary>
		/// Modifiers.
		/// </summary>
		Modifiers = 2,
	}
}
