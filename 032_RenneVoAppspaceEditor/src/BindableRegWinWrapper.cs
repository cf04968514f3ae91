/*
 * Fills a BindingList with the collection's RegWins, then appends each RegWin raised by Added and
 * removes each one raised by Removed, taking it from the event sender both times. No insert event
 * is handled, so every new RegWin is appended at the end of the list.
 */
using System.ComponentModel;
using RenneVo.Core;

namespace RenneVo.AppspaceEditor
{
    /// <summary>
    /// Creates a bindable list of all RegWins in an RegWins collection
    /// </summary>
    public class BindableRegWinWrapper
    {
        readonly RegWinCollection _regWins;
        readonly BindingList<RegWin> _bindableList = new BindingList<RegWin>();

        public BindableRegWinWrapper(RegWinCollection regWins)
        {
            _regWins = regWins;

            foreach (RegWin regWin in regWins)
            {
                _bindableList.Add(regWin);
            }

            _regWins.Added += RegWins_Added;
            _regWins.Removed += RegWins_Removed;
        }


        private void RegWins_Removed(object sender, System.EventArgs e)
        {
            _bindableList.Remove((RegWin)sender);
        }

        private void RegWins_Added(object sender, System.EventArgs e)
        {
            _bindableList.Add((RegWin)sender);
        }

        public BindingList<RegWin> BindableList
        {
            get { return _bindableList; }
        }
    }
}
