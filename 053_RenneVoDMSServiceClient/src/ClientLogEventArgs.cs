using RenneVo.Common.Logger;

namespace RenneVo.DMS.ServiceClient
{
    /// <summary>
    /// Arguments of ClientLogEventHanlder: the type and text of one log line.
    /// </summary>
    public class ClientLogEventArgs : LogEventArgs
    {
    }
}
