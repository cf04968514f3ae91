/*
 * Copies a SnippetCollection into a BindingList, then tracks the collection's Added, Removed and
 * Inserted events so that grids bound to the list see changes. Added appends and Inserted places
 * at e.Index, both taking the snippet from the event sender, so an insert with index 0 puts it
 * first. Removed deletes the snippet carried in SnippetEventArgs.
 */
using System.ComponentModel;
using RenneVo.Core;

namespace RenneVo.AppspaceEditor
{
    /// <summary>
    /// Creates a bindable list of all Snippets in an Snippets collection
    /// </summary>
    public class BindableSnippetWrapper
    {
        readonly SnippetCollection _Snippets;
        readonly BindingList<Snippet> _bindableList = new BindingList<Snippet>();

        public BindableSnippetWrapper(SnippetCollection Snippets)
        {
            _Snippets = Snippets;

            foreach (Snippet Snippet in Snippets)
            {
                _bindableList.Add(Snippet);
            }

            _Snippets.Added += Snippets_Added;
            _Snippets.Removed += Snippets_Removed;
            _Snippets.Inserted += Snippets_Inserted;
        }


        private void Snippets_Removed(object sender, SnippetEventArgs e)
        {
            _bindableList.Remove(e.Snippet);
        }

        private void Snippets_Added(object sender, System.EventArgs e)
        {
            _bindableList.Add((Snippet)sender);
        }

        private void Snippets_Inserted(object sender, IndexEventArgs e)
        {
            _bindableList.Insert(e.Index, (Snippet)sender);
        }

        public BindingList<Snippet> BindableList
        {
            get { return _bindableList; }
        }
    }
}
