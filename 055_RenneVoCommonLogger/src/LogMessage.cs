using System;

namespace RenneVo.Common.Logger
{
    /// <summary>
    /// Internal-only, unlike LogEventArgs; setters take any value, null included.
    /// </summary>
    class LogMessage
    {
        private MessageType m_type;
        public MessageType Type
        {
            get { return m_type; }
            set { m_type = value; }
        }

        private string m_message;
        public string Message
        {
            get { return m_message; }
            set { m_message = value; }
        }
    }
}
