namespace LorveNor.UI.Input
{
	/// <summary>
	/// Token types.
	/// </summary>
	public enum MtMacroTokenTypes
	{
		/// <summary>
		/// Command.
		/// </summary>
		Command = 0,

		/// <summary>
		/// Text.
		/// </summary>
		Text,

		/// <summary>
		/// Unknown.
		/// </summary>
		Unknown,

		/// <summary>
		/// Whitespace.
		/// </summary>
		Whitespace,
	}
}
