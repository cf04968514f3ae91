using System.Collections.Generic;
using System.Windows.Forms;

namespace RenneVo.Core.HotEvents
{
    /// <summary>
    /// Keeps the key strokes that a hot event swallowed ("gobbled") so that an action can play them back to the
    /// window that should have received them.
    /// </summary>
    public static class HotEventManager
    {
        private static readonly object _lock = new object();
        private static readonly List<string> _lastGobbledQueue = new List<string>();

        /// <summary>
        /// Sends the last swallowed keys, in their order, to the focused window and empties the queue.
        /// </summary>
        public static void SendLastGobbledQueue()
        {
            string[] keys;
            lock (_lock)
            {
                keys = _lastGobbledQueue.ToArray();
                _lastGobbledQueue.Clear();
            }

            foreach (var key in keys)
                SendKeys.SendWait(key);
        }
    }
}
