/*
 * Copies the collection's connectors into a BindingList once, then mirrors later Added and Removed
 * events, taking the connector from the event sender in both. No insert event is handled, so each
 * added connector goes to the end of the list. Removal drops the first matching entry and does
 * nothing if the connector is absent.
 */
using System.ComponentModel;
using RenneVo.Core;

namespace RenneVo.AppspaceEditor
{
    /// <summary>
    /// Creates a bindable list of all Connectors in a Connectors collection
    /// </summary>
    public class BindableConnectorWrapper
    {
        readonly ConnectorCollection _connectors;
        readonly BindingList<Connector> _bindableList = new BindingList<Connector>();

        public BindableConnectorWrapper(ConnectorCollection connectors)
        {
            _connectors = connectors;

            foreach (RenneVo.Core.Connector connector in connectors)
            {
                _bindableList.Add(connector);
            }

            _connectors.Added += RegWins_Added;
            _connectors.Removed += RegWins_Removed;
        }


        private void RegWins_Removed(object sender, System.EventArgs e)
        {
            _bindableList.Remove((RenneVo.Core.Connector)sender);
        }

        private void RegWins_Added(object sender, System.EventArgs e)
        {
            _bindableList.Add((RenneVo.Core.Connector)sender);
        }

        public BindingList<Connector> BindableList
        {
            get { return _bindableList; }
        }
    }
}
