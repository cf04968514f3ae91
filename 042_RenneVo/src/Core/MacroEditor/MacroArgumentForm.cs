/*
 * Shows a modal dialog where the user fills in a macro command's arguments and optional
 * Ctrl/Alt/Shift modifiers. Edit copies each argument of the descriptor into a binding list shown
 * in the grid, so grid edits touch only the copies, and it returns those copies only when the
 * dialog closes with OK. The "use defaults" checkbox disables the grid, and the grid's
 * EnabledChanged handler then restyles it. LoadingRow and DropDown fill tooltips and per-row
 * choice lists from each argument.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.GridEX;

namespace RenneVo.Core.MacroEditor
{
    public partial class MacroArgumentForm : Form
    {
        public MacroArgumentForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns true with the result in filledArgs, or false when the dialog is cancelled. The
        /// ref modifier flags go in as the initial checkbox states and come back as the chosen
        /// ones. filledArgs is null both on cancel and when "use defaults" stayed checked, so
        /// callers must tell these apart by the return value.
        /// </summary>
        public static bool Edit(MacroCommandDescriptor mcd, out MacroArgument[] filledArgs, ref bool ctrlKey, ref bool altKey, ref bool shiftKey)
        {
            // With no arguments no dialog is shown, and the result is an empty array, all
            // modifiers cleared and success.
            if (mcd.Arguments.Length == 0)
            {
                filledArgs = new MacroArgument[0];
                ctrlKey = false;
                altKey = false;
                shiftKey = false;
                return true;
            }

            MacroArgumentForm maf = new MacroArgumentForm();
            maf.Text = "Provide Arguments for " + mcd.Caption;
            // ArgsOptionalDefaultingOff starts with defaults chosen, which disables the grid
            // through the CheckedChanged handler. For ArgsMandatory the box is hidden and left
            // unchecked, so values are always returned on OK.
            maf.uiCheckBoxDontSupply.Checked = mcd.ArgStyle == ArgStyles.ArgsOptionalDefaultingOff;
            maf.uiCheckBoxDontSupply.Visible = mcd.ArgStyle != ArgStyles.ArgsMandatory;
            maf.uiCheckBoxShift.Checked = shiftKey;
            maf.uiCheckBoxAlt.Checked = altKey;
            maf.uiCheckBoxCtrl.Checked = ctrlKey;
            maf.uiCheckBoxShift.Visible = mcd.CanBeModifiedWithKey;
            maf.uiCheckBoxAlt.Visible = mcd.CanBeModifiedWithKey;
            maf.uiCheckBoxCtrl.Visible = mcd.CanBeModifiedWithKey;
            
            // The clones leave the descriptor's own arguments unchanged, so the caller gets the
            // edited copies rather than updated originals.
            BindingList<MacroArgument> bl = new BindingList<MacroArgument>();
            foreach (MacroArgument arg in mcd.Arguments)
                bl.Add((MacroArgument)arg.Clone());
            maf.gridEX1.SetDataBinding(bl, null);

            if (Animate.ShowDialogLeft(maf, 60) == DialogResult.OK)
            {
                filledArgs = maf.uiCheckBoxDontSupply.Checked ? null : new List<MacroArgument>(bl).ToArray();
                shiftKey = maf.uiCheckBoxShift.Checked;
                altKey = maf.uiCheckBoxAlt.Checked;
                ctrlKey = maf.uiCheckBoxCtrl.Checked;
                return true;
            }
            else
            {
                // Cancel clears every modifier, whatever was passed in.
                filledArgs = null;
                shiftKey = false;
                altKey = false;
                ctrlKey = false;
                return false;
            }
        }
        

        private void btnOK_Click(object sender, EventArgs e)
        {
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
        }

        private void gridEX1_LayoutLoad(object sender, EventArgs e)
        {
        }

        private void gridEX1_LoadingRow(object sender, RowLoadEventArgs e)
        {
            MacroArgument arg = (MacroArgument)e.Row.DataRow;
            // Both cells carry the argument's description, which the hint label tells the user to
            // hover over.
            e.Row.Cells["Argument"].ToolTipText = arg.Description;
            e.Row.Cells["Value"].ToolTipText = arg.Description;
        }

        private void uiCheckBoxDontSupply_CheckedChanged(object sender, EventArgs e)
        {
            gridEX1.Enabled = !uiCheckBoxDontSupply.Checked;
        }

        private void gridEX1_EnabledChanged(object sender, EventArgs e)
        {
            // Greys the grid when it is disabled and hides the hover hint, since no argument
            // values are returned in that state.
            gridEX1.BackColor = gridEX1.Enabled ? SystemColors.Window : SystemColors.Control;
            gridEX1.RowFormatStyle.BackColor = gridEX1.Enabled ? SystemColors.Window : SystemColors.Control;
            gridEX1.HideSelection = gridEX1.Enabled ? Janus.Windows.GridEX.HideSelection.HighlightInactive : Janus.Windows.GridEX.HideSelection.Highlight;
            gridEX1.RowFormatStyle.ForeColor = gridEX1.Enabled ? SystemColors.ControlText : SystemColors.ControlDarkDark;
            label1.Visible = gridEX1.Enabled;
        }

        private void gridEX1_SelectionChanged(object sender, EventArgs e)
        {
        }

        private void gridEX1_ColumnButtonClick(object sender, ColumnActionEventArgs e)
        {
            e.ToString();
        }

        private void gridEX1_DropDown(object sender, ColumnActionEventArgs e)
        {
            // The value list belongs to the column and is shared by all rows, so it is rebuilt
            // from the current row's argument each time a drop-down opens. Without a current row
            // it is left as it is.
            GridEXRow dataRow = gridEX1.GetRow();
            if (dataRow == null)
                return;
            string[] realValueList = ((MacroArgument)dataRow.DataRow).GetDisplayValueList();

            e.Column.ValueList.Clear();

            // Each choice uses the same string as its stored value and its shown text.
            foreach (string rv in realValueList)
                e.Column.ValueList.Add(rv, rv);
        }

        
    }
}
