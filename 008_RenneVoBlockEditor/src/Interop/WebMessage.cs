/*
 * Envelope for webview messages: a method name plus a data string holding further JSON.
 */
using RenneVo.BlockEditor.ScreenDialogs;

namespace RenneVo.BlockEditor.Interop
{
	public class WebMessage
	{
		public string Method { get; set; }
		public string Data { get; set; }
	}
}
