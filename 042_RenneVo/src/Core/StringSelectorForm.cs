/*
 * Modal checklist for choosing any number of strings from an array. PromptForSelection fills the
 * list from choices in order, shows it, and on OK maps each checked index back to choices, so
 * selected keeps the original order. On any other result selected stays an empty array. The Check
 * All and Uncheck All links set every item, skipping those already in the target state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace RenneVo.Core
{
    public partial class StringSelectorForm : Form
    {
        public StringSelectorForm()
        {
            InitializeComponent();
        }

        public static DialogResult PromptForSelection(IWin32Window owner, string caption, string[] choices, out string[] selected)
        {
            StringSelectorForm form = new StringSelectorForm();
            form.Text = caption;
            // Set before the dialog is shown, so the out value is never null, even on cancel.
            selected = new string[0];
            form.checkedListBox1.Items.AddRange((object[])choices);
            
            DialogResult result = form.ShowDialog(owner);

            List<string> list = new List<string>();
            if (result == DialogResult.OK)
            {
                foreach (int i in form.checkedListBox1.CheckedIndices)
                {
                    // Reads by index into choices, relying on the list holding the choices in the
                    // same order.
                    list.Add(choices[i]);
                }
                selected = list.ToArray();
            }
            return result;

        }

        private void linkLabelCheckAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            for (int i = 0; i < checkedListBox1.Items.Count; i++)
            {
                if (!checkedListBox1.CheckedIndices.Contains(i))
                    checkedListBox1.SetItemChecked(i, true);
            }
        }

        private void linkLabelUncheckAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            for (int i = 0; i < checkedListBox1.Items.Count; i++)
            {
                if (checkedListBox1.CheckedIndices.Contains(i))
                    checkedListBox1.SetItemChecked(i, false);
            }
        }
    }
}
