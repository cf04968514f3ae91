/*
 * Mirrors a MappingCollection into a BindingList of Mapping by copying the current items, then
 * handling Added, Removed and Inserted, each taking the mapping from the event sender. Inserted
 * has no index in its args, so it looks the mapping up with IndexOf when the event fires. The
 * mapping must already be in the collection at that point, since an index of -1 makes Insert
 * throw.
 */
using System.ComponentModel;
using RenneVo.Core;

namespace RenneVo.AppspaceEditor
{
    /// <summary>
    /// Creates a bindable list of all XModels in an XModels collection
    /// </summary>
    public class BindableXModelWrapper
    {
        readonly MappingCollection _mappings;
        readonly BindingList<Mapping> _bindableList = new BindingList<Mapping>();

        public BindableXModelWrapper(MappingCollection mappings)
        {
            _mappings = mappings;

            foreach (Mapping mapping in mappings)
            {
                _bindableList.Add(mapping);
            }

            _mappings.Added += XModels_Added;
            _mappings.Removed += XModels_Removed;
            _mappings.Inserted += XModels_Inserted;
        }


        private void XModels_Removed(object sender, System.EventArgs e)
        {
            _bindableList.Remove((Mapping)sender);
        }

        private void XModels_Added(object sender, System.EventArgs e)
        {
            _bindableList.Add((Mapping)sender);
        }

        private void XModels_Inserted(object sender, System.EventArgs e)
        {
            _bindableList.Insert(_mappings.IndexOf((Mapping)sender), (Mapping)sender);
        }

        public BindingList<Mapping> BindableList
        {
            get { return _bindableList; }
        }
    }
}
