using System;

namespace RenneVo.Common.Logger
{
    /// <summary>
    /// Derives from EventArgs for use with EventHandler&lt;T&gt;; Message stays null until
    /// assigned.
    /// </summary>
    public class LogEventArgs : EventArgs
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
