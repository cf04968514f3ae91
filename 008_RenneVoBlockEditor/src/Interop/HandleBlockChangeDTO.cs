/*
 * Reports a change to one block, with variable data keyed by outer then inner name and a sequence
 * of log entries.
 */
using System.Collections.Generic;

namespace RenneVo.BlockEditor.Interop
{
	public class HandleBlockChangeDTO
	{
		public Dictionary<string, Dictionary<string, string>> VariableData { get; set; }
		public IEnumerable<LogDTO> Logs { get; set; }
		public string BlockId { get; set; }
		public HandleBlockChangeDTO() { }
	}
}
