/*
 * Mirrors a FindItCollection into a BindingList: the constructor makes a one-time copy, then the
 * collection's Added, Removed and Inserted events update it. Added and Inserted expect the FindIt
 * as the event sender, while Removed reads it from FindItEventArgs. Inserted puts the item at
 * e.Index, which throws if that index exceeds the list's count.
 */
using System.ComponentModel;
using RenneVo.Core;

namespace RenneVo.AppspaceEditor
{
    /// <summary>
    /// Creates a bindable list of all FindIts in an FindIts collection
    /// </summary>
    public class BindableFindItWrapper
    {
        readonly FindItCollection _FindIts;
        readonly BindingList<FindIt> _bindableList = new BindingList<FindIt>();

        public BindableFindItWrapper(FindItCollection FindIts)
        {
            _FindIts = FindIts;

            foreach (FindIt FindIt in FindIts)
            {
                _bindableList.Add(FindIt);
            }

            _FindIts.Added += FindIts_Added;
            _FindIts.Removed += FindIts_Removed;
            _FindIts.Inserted += FindIts_Inserted;
        }


        private void FindIts_Removed(object sender, FindItEventArgs e)
        {
            _bindableList.Remove(e.FindIt);
        }

        private void FindIts_Added(object sender, System.EventArgs e)
        {
            _bindableList.Add((FindIt)sender);
        }

        private void FindIts_Inserted(object sender, IndexEventArgs e)
        {
            _bindableList.Insert(e.Index, (FindIt)sender);
        }

        public BindingList<FindIt> BindableList
        {
            get { return _bindableList; }
        }
    }
}
