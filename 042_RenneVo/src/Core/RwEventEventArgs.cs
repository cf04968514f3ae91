using System;

namespace RenneVo.Core
{
    /// <summary>
    /// Contains information about a Reweb event.
    /// </summary>
    public class RwEventEventArgs : EventArgs
    {
        /// <summary>
        /// Set only by the constructor; the event cannot be replaced afterwards.
        /// </summary>
        RwEvent _snippet;

        /// <summary>
        /// Gets the Reweb event.
        /// </summary>
        public RwEvent RwEvent
        {
            get
            {
                return _snippet;
            }
        }

        /// <summary>
        /// Creates the arguments for the given Reweb event.
        /// </summary>
        /// <param name="snippet">The Reweb event.</param>
        public RwEventEventArgs(RwEvent snippet)
        {
            _snippet = snippet;
        }
    }
}
