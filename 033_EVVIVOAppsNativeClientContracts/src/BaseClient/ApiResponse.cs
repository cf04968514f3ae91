namespace EVVIVO.Apps.NativeClient.Contracts.BaseClient
{
    /// <summary>
    /// Defines the <see cref="ApiResponse{T}" />
    /// </summary>
    public class ApiResponse<T>
    {
        /// <summary>
        /// Gets or sets the Success
        /// </summary>
        public bool? Success { get; set; }

        /// <summary>
        /// Gets or sets the ResponseMessage
        /// </summary>
        public string ResponseMessage { get; set; }

        /// <summary>
        /// Gets or sets the Data
        /// </summary>
        public T Data { get; set; }
    }
}
