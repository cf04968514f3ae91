using System;

namespace LorveNor.UI.Input
{
	/// <summary>
	/// MouseEvent delegate.
	/// </summary>
	public delegate void MtMouseEventHandler(MtHook hook, MtMouseEventArgs e);

	/// <summary>
	/// Mouse event types.
	/// </summary>
	[Flags()]
	public enum MtMouseEventTypes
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
		/// Move.
		/// </summary>
		Move = 1 << 1,

		/// <summary>
		/// Up.
		/// </summary>
		Up = 1 << 2,

		/// <summary>
		/// Click.
		/// </summary>
		Click = 1 << 3,

		/// <summary>
		/// Double click.
		/// </summary>
		DoubleClick = 1 << 4,

		/// <summary>
		/// Wheel.
		/// </summary>
		Wheel = 1 << 5,

		/// <summary>
		/// All.
		/// </summary>
		All = 0x0FFF,
	}

	/// <summary>
	/// Describes the information to convert a button to text.
	/// </summary>
	public enum MtMouseTextOptions
	{
		/// <summary>
		/// Auto.
		/// </summary>
		ModifiersButton = 0,

		/// <summary>
		/// Button.
		/// </summary>
		Button = 1,

		/// <summary>
		/// Modifiers.
		/// </summary>
		Modifiers = 2,
	}
}
