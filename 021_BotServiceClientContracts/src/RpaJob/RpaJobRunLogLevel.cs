using System.Runtime.Serialization;

namespace BotService.Client.Contracts.RpaJob
{
	/// <summary>
	///     Represents the type of the log that is either already in the system, or can be added, based on what Bot
	///     generated it.
	/// </summary>
	[DataContract]
	public enum RpaJobRunLogLevel : byte
	{
		/// <summary>
		///     The log level that specifies critical error or exception.
		/// </summary>
		[EnumMember]
		Critical = 1,

		/// <summary>
		///     The log level that specifies a runtime error. Not necessarily critical, but one that should be addressed.
		/// </summary>
		[EnumMember]
		Error = 2,

		/// <summary>
		///     The log level that specifies a runtime warning, an error that is being compensated for.
		/// </summary>
		[EnumMember]
		Warning = 3,

		/// <summary>
		///     The log level that specifies informational messages.
		/// </summary>
		[EnumMember]
		Informational = 4,

		/// <summary>
		///     The log level that specifies debugging-level messages. Might contain the stack trace, file names and line numbers.
		/// </summary>
		[EnumMember]
		Verbose = 5
	}
}
