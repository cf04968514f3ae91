namespace LorveNor.UI.Input
{
	/// <summary>
	/// Text type.
	/// </summary>
	public enum MtInputTextTypes
	{
		/// <summary>
		/// Plain text.
		/// </summary>
		Plain,

		/// <summary>
		/// Command.
		/// </summary>
		Command,

		/// <summary>
		/// Data.
		/// </summary>
		Data,
	}
}
