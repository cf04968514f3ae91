namespace LorveNor.UI.Input
{
	/// <summary>
	/// Mouse command types.
	/// </summary>
	public enum MtMouseCmdTypes
	{
		/// <summary>
		/// None.
		/// </summary>
		None = 0,

		/// <summary>
		/// Click.
		/// </summary>
		Click,

		/// <summary>
		/// Down.
		/// </summary>
		Down,

		/// <summary>
		/// Up.
		/// </summary>
		Up,

		/// <summary>
		/// Move window.
		/// </summary>
		MoveWindow,

		/// <summary>
		/// Move relative.
		/// </summary>
		MoveRelative,

		/// <summary>
		/// Move screen.
		/// </summary>
		MoveScreen,

		/// <summary>
		/// Wheel.
		/// </summary>
		Wheel,
	}
}
