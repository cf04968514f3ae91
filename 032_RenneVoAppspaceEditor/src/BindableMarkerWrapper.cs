/*
 * Seeds a BindingList with the collection's markers, then follows the collection's Added, Removed
 * and Inserted events. Added markers go to the end and inserted ones to e.Index, both taken from
 * the event sender, while removed ones come from MarkerEventArgs. These handlers are never
 * detached, so the collection keeps the wrapper reachable.
 */
using System.ComponentModel;
using RenneVo.Core;

namespace RenneVo.AppspaceEditor
{
    /// <summary>
    /// Creates a bindable list of all Markers in an Markers collection
    /// </summary>
    public class BindableMarkerWrapper
    {
        readonly MarkerCollection _markers;
        readonly BindingList<Marker> _bindableList = new BindingList<Marker>();

        public BindableMarkerWrapper(MarkerCollection Markers)
        {
            _markers = Markers;

            foreach (Marker Marker in Markers)
            {
                _bindableList.Add(Marker);
            }

            _markers.Added += Markers_Added;
            _markers.Removed += Markers_Removed;
            _markers.Inserted += Markers_Inserted;
        }


        private void Markers_Removed(object sender, MarkerEventArgs e)
        {
            _bindableList.Remove(e.Marker);
        }

        private void Markers_Added(object sender, System.EventArgs e)
        {
            _bindableList.Add((Marker)sender);
        }

        private void Markers_Inserted(object sender, IndexEventArgs e)
        {
            _bindableList.Insert(e.Index, (Marker)sender);
        }

        public BindingList<Marker> BindableList
        {
            get { return _bindableList; }
        }
    }
}
