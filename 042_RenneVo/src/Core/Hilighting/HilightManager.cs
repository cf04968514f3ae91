/*
 * Shows on-screen highlight overlays for one or several rectangles, each call replacing whatever
 * was shown before. Every Hilight overload enqueues a request and services the queue under one
 * lock; servicing closes and forgets all current Hilighter instances, then turns each queued
 * request into a new Hilighter built with the manager's color, close-on-input flag and auto-close
 * delay. CurrentHilighter and CurrentHilighters expose the single-rectangle hilighters from the
 * latest pass.
 */
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace RenneVo.Core.Hilighting
{
    public class HilightManager
    {
        #region Hilight Request Operations

        private Color _color;

        /// <summary>
        /// Empty base so both request kinds share one queue; ServiceQueue tells them apart by type.
        /// </summary>
        private class HilightRequest
        {
        }

        private class HilightRequestSingle : HilightRequest
        {
            public readonly Rectangle Rect;
            public readonly string TipText;
            public readonly bool ShowTipAtMouse;

            public HilightRequestSingle(Rectangle rect, string tipText, bool showTipAtMouse)
            {
                Rect = rect;
                TipText = tipText;
                ShowTipAtMouse = showTipAtMouse;
            }
        }

        private class HilightRequestMultiple : HilightRequest
        {
            public readonly Rectangle[] Rects;

            public HilightRequestMultiple(Rectangle[] rects)
            {
                Rects = rects;
            }
        }

        private readonly Queue<HilightRequest> _requestQueue = new Queue<HilightRequest>();
        private readonly List<Hilighter> _hilighterList = new List<Hilighter>();
        private readonly bool _closeOnMouseOrKey;
        private readonly double _autoCloseMS;

        /// <summary>
        /// Defaults: Firebrick, closes on mouse or key input, and closes itself after 10000 ms (10
        /// seconds).
        /// </summary>
        public HilightManager()
            : this(Color.Firebrick, true, 10000)
        {
        }

        public HilightManager(Color color, bool closeOnMouseOrKey, double autoCloseMS)
        {
            _closeOnMouseOrKey = closeOnMouseOrKey;
            _color = color;
            _autoCloseMS = autoCloseMS;
        }

        /// <summary>
        /// Guards both the queue and the list; C# lock is reentrant on one thread, so ServiceQueue
        /// can call Hide while Hilight already holds it.
        /// </summary>
        private readonly object qlock = new object();

        /// <summary>
        /// Iterates over a copy because entries are removed during the loop; hilighters already
        /// closed are only dropped, and the list ends empty.
        /// </summary>
        public void Hide()
        {
            lock (qlock)
            {
                foreach (Hilighter f in _hilighterList.ToArray())
                {
                    if (!f.Closed)
                    {
                        f.Close();
                    }
                    _hilighterList.Remove(f);
                }
            }
        }

        /// <summary>
        /// An empty array returns before hiding, so current highlights stay visible, unlike the
        /// single-rectangle overloads.
        /// </summary>
        public void Hilight(Rectangle[] rects)
        {
            if (rects.Length == 0)
            {
                return;
            }

            lock (qlock)
            {
                _requestQueue.Enqueue(new HilightRequestMultiple(rects));
                ServiceQueue();
            }
        }

        public void Hilight(Rectangle rect)
        {
            Hilight(rect, null);
        }

        public void Hilight(Rectangle rect, string tipText)
        {
            Hilight(rect, tipText, false);
        }

        public void Hilight(Rectangle rect, string tipText, bool showTipAtMouse)
        {
            lock (qlock)
            {
                _requestQueue.Enqueue(new HilightRequestSingle(rect, tipText, showTipAtMouse));
                ServiceQueue();
            }
        }

        /// <summary>
        /// Because each call enqueues one request and then services at once, the list afterwards
        /// holds exactly the hilighters created in this pass.
        /// </summary>
        private void ServiceQueue()
        {
            lock (qlock)
            {
                Hide();
                while (_requestQueue.Count > 0)
                {
                    HilightRequest f = _requestQueue.Dequeue();
                    if (f is HilightRequestSingle)
                    {
                        var req = (HilightRequestSingle)f;
                        _hilighterList.Add(Hilighter.Create(req.Rect, Color, req.TipText, req.ShowTipAtMouse, _closeOnMouseOrKey, _autoCloseMS));
                    }
                    else if (f is HilightRequestMultiple)
                    {
                        var req = (HilightRequestMultiple)f;
                        _hilighterList.Add(Hilighter.Create(req.Rects, Color, _closeOnMouseOrKey, _autoCloseMS));
                    }
                }
            }
        }

        /// <summary>
        /// Null when nothing is shown or when the first entry is not a HilighterSingle.
        /// </summary>
        public HilighterSingle CurrentHilighter => _hilighterList.Count == 0 ? null : _hilighterList[0] as HilighterSingle;

        public HilighterSingle[] CurrentHilighters => _hilighterList.OfType<HilighterSingle>().ToArray();

        /// <summary>
        /// The color is read when a request is serviced, so a new value affects only later Hilight
        /// calls, not overlays already shown.
        /// </summary>
        public Color Color
        {
            get => _color;
            set => _color = value;
        }

        #endregion
    }
}
