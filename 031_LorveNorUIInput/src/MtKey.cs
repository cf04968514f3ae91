namespace LorveNor.UI.Input
{
	/// <summary>
	/// Character type.
	/// </summary>
	public enum MtKeyCharTypes
	{
		/// <summary>
		/// Windows.
		/// </summary>
		Windows,

		/// <summary>
		/// OEM.
		/// </summary>
		OEM,
	}

	/// <summary>
	/// Key command types.
	/// </summary>
	public enum MtKeyCmdTypes
	{
		/// <summary>
		/// Down.
		/// </summary>
		Down,

		/// <summary>
		/// Press.
		/// </summary>
		Press,

		/// <summary>
		/// Up.
		/// </summary>
		Up,

		/// <summary>
		/// Off.
		/// </summary>
		Off,

		/// <summary>
		/// On.
		/// </summary>
		On,
	}
}
