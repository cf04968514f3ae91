using System;
using System.Collections.Generic;
using System.IO;

namespace BotService.Client.Contracts
{
	/// <summary>
	/// Service which manages streams, providing a distributed method of read/writing.
	/// This service can be placed as a standalone service, and the api project and other services
	/// will interact with it via read/write callbacks
	/// </summary>
	public interface IStreamManagementService : IDisposable
	{
		/// <summary>
		/// Adds a stream, given some associated metadata and MimeType.
		/// Returns a StreamToken with a file ID and a stream length.
		/// </summary>
		/// <returns>The identifying key for that stream, which can be passed into other service methods to generate data from THAT stream</returns>
		StreamToken AddStream(Stream stream, Dictionary<string, string> metadata, string mimeType);

		/// <summary>
		/// Relinquishes ownership from the stream management service of a stream, and returns it to the caller
		/// </summary>
		Stream TakeStreamOwnership(Guid streamId);

		/// <summary>
		/// Gets a chunk of data with length length, at the given position of a given file
		/// </summary>
		byte[] GetStreamChunk(Guid streamId, long start, long length);

		/// <summary>
		/// Gets a chunk of data with length length, at the given position of a given file. In this version, the
		/// byte array is directly overwritten with the data, without creating a new instance of a byte array.
		/// This helps with memory performance reasons and allows the caller to provide the correct buffer size for the
		/// chunked read (helping avoid SOH/LOH fragmentation and allocations)
		/// </summary>
		int GetStreamChunk(Guid streamId, long start, ref byte[] buff);

		/// <summary>
		/// Writes a chunk of data with least length chunk.Length, at the given position of a given file
		/// </summary>
		bool WriteStreamChunk(Guid streamId, long writeAtPosition, byte[] chunk);

		/// <summary>
		/// Captures the given file chunk metadata for this given stream identifier
		/// </summary>
		StreamInformation GetStreamInformation(Guid streamId);

		/// <summary>
		/// Closes the file stream and relinquishes the stream as well.
		/// This means that the given returned stream would be partially unusable at this point
		/// </summary>
		bool CloseStream(Guid streamId);
	}
}
