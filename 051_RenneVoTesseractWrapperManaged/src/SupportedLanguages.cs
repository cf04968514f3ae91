namespace RenneVo.TesseractWrapper.Managed
{
	/// <summary>
	/// Values keep declaration order: ENGLISH 0, FRENCH 1, SPANISH 2. Reordering changes the
	/// numbers sent between processes.
	/// </summary>
	public enum SupportedLanguages { ENGLISH, FRENCH, SPANISH };
}
