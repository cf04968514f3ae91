namespace DRAROLIO.Communication.Contracts.Pipeline
{
    /// <summary>
    /// Why a connection dropped: the close status and description the other side sent, or the
    /// error text when the link broke without a close.
    /// </summary>
    public class DisconnectEventInfo
    {
        public DisconnectEventInfo()
        {
        }

        public DisconnectEventInfo(ushort closeStatus, string reason)
        {
            CloseStatus = closeStatus;
            Reason = reason;
        }

        public ushort? CloseStatus { get; set; }
        public string Reason { get; set; }
    }
}
