/*
 * Result that ExecuteAction returns over the pipe. The DataContract and DataMember attributes make
 * the three public fields serializable, and the constructor only sets them.
 */
using System.Runtime.Serialization;

namespace RenneVo.Commander.Services
{
    [DataContract]
    public class ExecuteActionResult
    {
        [DataMember]
        public bool Success;

        [DataMember]
        public int ErrorCode;

        [DataMember]
        public string ErrorMessage;

        public ExecuteActionResult(bool success, int errorCode, string errorMessage)
        {
            Success = success;
            ErrorCode = errorCode;
            ErrorMessage = errorMessage;
        }
    }
}
