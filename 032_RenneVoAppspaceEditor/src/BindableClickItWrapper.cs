/*
 * Copies the collection's ClickIts into a BindingList once, then keeps the list in step through
 * the collection's Added, Removed and Inserted events. Added and Inserted take the item from the
 * event sender and Removed takes it from the event args. Inserted places the item at e.Index, so
 * the list's order follows the collection only if each change raises its event.
 */
using System.ComponentModel;
using RenneVo.Core;

namespace RenneVo.AppspaceEditor
{
    /// <summary>
    /// Creates a bindable list of all ClickIts in an ClickIts collection
    /// </summary>
    public class BindableClickItWrapper
    {
        readonly ClickItCollection _ClickIts;
        readonly BindingList<ClickIt> _bindableList = new BindingList<ClickIt>();

        public BindableClickItWrapper(ClickItCollection ClickIts)
        {
            _ClickIts = ClickIts;

            foreach (ClickIt ClickIt in ClickIts)
            {
                _bindableList.Add(ClickIt);
            }

            _ClickIts.Added += ClickIts_Added;
            _ClickIts.Removed += ClickIts_Removed;
            _ClickIts.Inserted += ClickIts_Inserted;
        }


        private void ClickIts_Removed(object sender, ClickItEventArgs e)
        {
            _bindableList.Remove(e.ClickIt);
        }

        private void ClickIts_Added(object sender, System.EventArgs e)
        {
            _bindableList.Add((ClickIt)sender);
        }

        private void ClickIts_Inserted(object sender, IndexEventArgs e)
        {
            _bindableList.Insert(e.Index, (ClickIt)sender);
        }

        public BindingList<ClickIt> BindableList
        {
            get { return _bindableList; }
        }
    }
}
