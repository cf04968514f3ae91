/*
 * Keeps an editable list of snippets chosen from a RegWin, shown in a bound grid with Add, Remove
 * and Hilight links. Init fills the list from keys and has to run before the links are used, since
 * the Add, menu and Hilight handlers read _regWin. Add and Remove first raise ChangeRequested, and
 * a handler that sets Cancel stops the change. Each list change and each grid selection change
 * ends by recomputing which links are enabled. GetSelectedSnippetKeys returns the list as keys, in
 * list order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using RenneVo.Core;
using RenneVo.Core.Hilighting;
using Janus.Windows.UI.CommandBars;

namespace RenneVo.AppspaceEditor
{
    public partial class ComplexSnippetControl : UserControl
    {
        private RegWin                  _regWin;
        /// <summary>
        /// Snippet ID that the Add menu never offers.
        /// </summary>
        private string                  _ignoreID;
        /// <summary>
        /// Bound to the grid in Init, so adding to or removing from this list changes the grid
        /// rows.
        /// </summary>
        private BindingList<Snippet>    _selectedSnippetList    =   new BindingList<Snippet>();
        private readonly HilightManager _hilightManager         =   new HilightManager();

        public ComplexSnippetControl()
        {
            InitializeComponent();
        }

        public int  GetSelectedSnippetCount
        {
            get { return(_selectedSnippetList.Count); }
        }

        public string[] GetSelectedSnippetKeys()
        {
            List<string>    keys    =   new List<string>();

            foreach (Snippet snippet in _selectedSnippetList)
            {
                keys.Add(snippet.Key);
            }

            return(keys.ToArray());
        }

        public void Init(RegWin regWin, string[] selectedSnippetKeys, string ignoreID)
        {
            _regWin         =   regWin;
            _ignoreID       =   ignoreID;

            // Cleared first, so a second Init replaces the earlier selection rather than appending
            // to it.
            _selectedSnippetList.Clear();

            foreach (string key in selectedSnippetKeys)
            {
                Snippet snippet     =   regWin.GetSnippetByKey(key);

                // An unknown key throws, and snippets added before it stay in the list.
                if (snippet == null)
                {
                    throw (new Exception("Referential integrity failure: " + key));
                }

                _selectedSnippetList.Add(snippet);
            }

            gridEX1.SetDataBinding(_selectedSnippetList, null);

            SetEnabledState();
        }

        public void SetEnabledState()
        {
            linkLabelHilight.Enabled  = (GetSelectedSnippetCount > 0);
            // Remove is enabled only while the grid has a current row.
            linkLabelRemove.Enabled  =  (gridEX1.GetRow() != null);
        }

        public event CancelEventHandler ChangeRequested;

        private void linkLabelAdd_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            UIContextMenu   menu    =   new UIContextMenu();

            menu.VisualStyle        =   Janus.Windows.UI.VisualStyle.Office2007;
            menu.UseThemes          =   Janus.Windows.UI.InheritableBoolean.True;
            menu.CommandClick       +=  new CommandEventHandler(ContextMenuClick);

            // Lists every RegWin snippet that is not already chosen and whose ID is not _ignoreID.
            // Each command's key is the snippet key, which ContextMenuClick uses to look the
            // snippet up.
            foreach (Snippet snippet in _regWin.Snippets)
            {
                if (!(_selectedSnippetList.Contains(snippet)) && snippet.ID != _ignoreID)
                {
                    menu.Commands.Add(new UICommand(snippet.Key, snippet.ID));
                }
            }

            menu.Show();
        }

        private void ContextMenuClick(object sender, CommandEventArgs e)
        {
            // With no subscribers the change goes ahead. Otherwise any handler that sets Cancel
            // stops it.
            if (ChangeRequested != null)
            {
                CancelEventArgs     evt =   new CancelEventArgs(false);

                ChangeRequested(this, evt);

                if (evt.Cancel)
                {
                    return;
                }
            }

            _selectedSnippetList.Add(_regWin.GetSnippetByKey(e.Command.Key));

			SetEnabledState();
        }

        private void linkLabelRemove_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (ChangeRequested != null)
            {
                CancelEventArgs     evt =   new CancelEventArgs(false);

                ChangeRequested(this, evt);

                if (evt.Cancel)
                {
                    return;
                }
            }

            Janus.Windows.GridEX.GridEXRow      row     =   gridEX1.GetRow();

            if (row == null)
            {
                return;
            }

            // DataRow is the bound Snippet, so it is removed from the list by reference.
            _selectedSnippetList.Remove((Snippet)row.DataRow);

            SetEnabledState();
        }

        private void linkLabelHilight_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Builds a throwaway complex snippet from the chosen keys. It is in _regWin.Snippets
            // only while its rectangles are computed, then removed.
            Snippet     snippet     =   new Snippet();

            snippet.ID              =   "ThrowAway";
            snippet.IsComplex       =   true;
            snippet.ComplexSnippetKeys  =   GetSelectedSnippetKeys();
            _regWin.Snippets.Add(snippet);
            _hilightManager.Hilight(snippet.GetRectangles());
            _regWin.Snippets.Remove(snippet);
        }

        private void gridEX1_SelectionChanged(object sender, EventArgs e)
        {
            SetEnabledState();
        }
    }
}
