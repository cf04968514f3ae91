/*
 * Keeps a BindingList of RwEvents in step with an RwEventCollection: the constructor copies the
 * current items, Added appends, Inserted places at e.Index, and Removed deletes the RwEvent
 * carried in RwEventEventArgs. Added and Inserted cast the event sender to RwEvent, so the
 * collection must raise them with the event itself as sender.
 */
using System.ComponentModel;
using RenneVo.Core;

namespace RenneVo.AppspaceEditor
{
    public class BindableRwEventWrapper
    {
        readonly RwEventCollection _events;
        readonly BindingList<RwEvent> _bindableList = new BindingList<RwEvent>();

        public BindableRwEventWrapper(RwEventCollection events)
        {
            _events = events;

            foreach (RwEvent regWin in events)
            {
                _bindableList.Add(regWin);
            }

            _events.Added += eventsAdded;
            _events.Removed += eventsRemoved;
            _events.Inserted += eventsInserted;
        }


        private void eventsRemoved(object sender, RwEventEventArgs e)
        {
            _bindableList.Remove(e.RwEvent);
        }

        private void eventsAdded(object sender, System.EventArgs e)
        {
            _bindableList.Add((RwEvent)sender);
        }

        private void eventsInserted(object sender, IndexEventArgs e)
        {
            _bindableList.Insert(e.Index, (RwEvent)sender);
        }

        public BindingList<RwEvent> BindableList
        {
            get { return _bindableList; }
        }
    }
}
