/*
 * SafeEvaluate rewraps every Evaluate failure or timeout in this exception, keeping only the
 * message.
 */
using System;

namespace RenneVo.Scripting.Connectors
{
	public class EvaluateException : Exception
	{
		public EvaluateException(string message) : base(message) { }
	}
}
