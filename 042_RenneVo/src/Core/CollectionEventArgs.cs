using System;

namespace RenneVo.Core
{
    /// <summary>
    /// Gives the position an item was inserted at (the sender is the item).
    /// </summary>
    public class IndexEventArgs : EventArgs
    {
        readonly int _index;

        public int Index
        {
            get { return _index; }
        }

        public IndexEventArgs(int index)
        {
            _index = index;
        }
    }

    /// <summary>
    /// Carries the snippet that was removed from a collection.
    /// </summary>
    public class SnippetEventArgs : EventArgs
    {
        readonly Snippet _snippet;

        public Snippet Snippet
        {
            get { return _snippet; }
        }

        public SnippetEventArgs(Snippet snippet)
        {
            _snippet = snippet;
        }
    }

    /// <summary>
    /// Carries the marker that was removed from a collection.
    /// </summary>
    public class MarkerEventArgs : EventArgs
    {
        readonly Marker _marker;

        public Marker Marker
        {
            get { return _marker; }
        }

        public MarkerEventArgs(Marker marker)
        {
            _marker = marker;
        }
    }

    /// <summary>
    /// Carries the ClickIt that was removed from a collection.
    /// </summary>
    public class ClickItEventArgs : EventArgs
    {
        readonly ClickIt _clickIt;

        public ClickIt ClickIt
        {
            get { return _clickIt; }
        }

        public ClickItEventArgs(ClickIt clickIt)
        {
            _clickIt = clickIt;
        }
    }

    /// <summary>
    /// Carries the FindIt that was removed from a collection.
    /// </summary>
    public class FindItEventArgs : EventArgs
    {
        readonly FindIt _findIt;

        public FindIt FindIt
        {
            get { return _findIt; }
        }

        public FindItEventArgs(FindIt findIt)
        {
            _findIt = findIt;
        }
    }

    /// <summary>
    /// Arguments of HilighterTrackingEventHandler (no event raises it).
    /// </summary>
    public class HilighterTrackingEventArgs : EventArgs
    {
    }
}
