using System.Runtime.Serialization;

namespace BotService.Client.Contracts.RpaJob
{
	/// <summary>
	///     The statuses within Job Service include a PascalCase instead of UPPER CASE, for example RPA_JOB_STATUS_RUNNING is
	///     Running
	/// </summary>
	[DataContract]
	public enum RpaJobStatus : byte
	{
		/// <summary>
		///     The job is queued.
		/// <para /> Value: 0
		/// </summary>
		[EnumMember]
		Queued = 0,

		/// <summary>
		///     The job is running.
		/// <para /> Value: 1
		/// </summary>
		[EnumMember]
		Running = 1,

		/// <summary>
		///     The job run is now complete.
		/// <para /> Value: 5
		/// </summary>
		[EnumMember]
		Complete = 5,

		/// <summary>
		///     The job has been cancelled.
		/// <para /> Value: 8
		/// </summary>
		[EnumMember]
		Cancelled = 8,

		/// <summary>
		/// The values have gaps between them and the enum is a byte, so new values must fit in 0 to
		/// 255 without reusing a number.
		/// </summary>
		[EnumMember]
		Hold = 11,

		/// <summary>
		///     This job has encountered an error.
		/// <para /> Value: 100
		/// </summary>
		[EnumMember]
		Error = 100,

		// Names the finishing callers use for the two end states above.
		Success = Complete,
		Failure = Error
	}
}
