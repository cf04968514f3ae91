namespace LorveNor.UI.Input
{
	/// <summary>
	/// Raw event handler.
	/// </summary>
	public delegate void MtRawEventHandler(MtHook hook, MtRawEventArgs e);
}
