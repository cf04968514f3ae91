/*
 * One log entry, with its message and its time kept as text.
 */
namespace RenneVo.BlockEditor.Interop
{
	public class LogDTO
	{
		public string Message { get; set; }
		public string Time { get; set; }
		public LogDTO() { }
	}
}
