/*
 * Runs the editor's menu commands (new, open, close, save, save as, exit, help) and the element
 * list buttons, and keeps the edit boxes in step with the XModel. Menu clicks come in through one
 * dispatcher. New, open, close and exit first go through DirtyCheckCancellation, which can save or
 * stop the action. Every path that changes the document sets CurrentAsset and then CurrentXModel.
 * The CurrentXModel setter rebinds the grid and resets the controls. The element buttons change
 * XModelElements through the grid and then re-sync the grid's row with CurrentXModelElement.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using RenneVo.Core;

namespace RenneVo.XModelEditor
{   
    public partial class XModelEditorForm : System.Windows.Forms.Form
    {
        private void uiCommandManager1_CommandClick(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            // Keys match the Key strings set on the commands in the designer; any other key, such
            // as the File and Help menu headers, falls through and does nothing.
            switch (e.Command.Key)
            {
                case "CommandFileNew": this.FileNew(); break;
                case "CommandFileOpen": this.FileOpen(); break;
                case "CommandFileClose": this.FileClose(); break;
                case "CommandFileSave": this.FileSave(); break;
                case "CommandFileSaveAs": this.FileSaveAs(); break;
                case "CommandFileExit": this.FileExit(); break;
                case "CommandHelpOnlineHelp": HelpOnlineHelp(); break;
                case "CommandHelpAbout": HelpAbout(); break;
            }
        }

        private void FileClose()
        {
            // Returning here leaves the open model untouched when the user cancels or a save
            // fails.
            if (DirtyCheckCancellation()) { return; }
            this.CurrentAsset = null;
            // Setting null disables and clears every editing control through the CurrentXModel
            // setter.
            this.CurrentXModel = null;
        }

        private void HelpOnlineHelp()
        {
            Help.ShowHelp(null, AssetManager.Current.XModelEditorHelpURL);
        }

        private void HelpAbout()
        {
            HelpAboutForm formHelpAbout = new HelpAboutForm();
            formHelpAbout.ShowDialog();
        }

        private bool FileSave()
        {
            // Any exception from the asset provider is shown to the user and reported as a failed
            // save, so DirtyCheckCancellation can cancel the pending action.
            try
            {
                // PERSIST CHANGES TO ASSET                
                bool isSaved = this.CurrentAsset.Save();

                // SET TITLEBAR
                this.SetTitlebarText();
                return isSaved;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Asset Provider Error");
            }
            return false;
        }

        private bool FileSaveAs()
        {
            // Same flow as FileSave, but the asset's SaveAs is used, as for read-only assets.
            try
            {
                // PERSIST CHANGES TO ASSET                
                bool isSaved = this.CurrentAsset.SaveAs();

                // SET TITLEBAR
                this.SetTitlebarText();
                return isSaved;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Asset Provider Error");
            }
            return false;
        }

        private void FileExit()
        {
            if (DirtyCheckCancellation()) { return; }
            this.Close();
        }

        private void FileOpen()
        {
            FileOpen(null);
        }

        /// <summary>
        /// A null url shows the asset selection dialog; otherwise the asset is looked up directly,
        /// as Init does for command-line arguments. A null asset (for example a cancelled dialog)
        /// leaves the current model as it is.
        /// </summary>
        public void FileOpen(string url)
        {
            if (DirtyCheckCancellation()) { return; }

            try
            {
                XModelAsset asset = url != null ? AssetManager.Current.GetXModelAsset(url) : AssetManager.Current.SelectXModelAsset("Open XModel"); 
                if (asset == null) { return; }

                // SET CURRENT INFO
                this.CurrentAsset = asset;
                // CurrentAsset is set first because SetTitlebarText reads it.
                this.CurrentXModel = asset.XModel;

                // SET TITLEBAR
                this.SetTitlebarText();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Asset Provider Error");
            }
        }

        private void FileNew()
        {
            if (DirtyCheckCancellation()) { return; }

            try
            {
                // PROMPT FOR NEW MODEL
                XModelAsset asset = AssetManager.Current.PromptForNewXModelAsset();
                if (asset != null)
                {
                    this.CurrentAsset = asset;
                    this.CurrentXModel = this.CurrentAsset.XModel;
                    // Disabled until an element is chosen; the CurrentXModelElement setter enables
                    // it again if a default element is added below.
                    this.elementControl1.Enabled = false;

                    // SET TITLEBAR
                    this.SetTitlebarText();

                    // ADD DEFAULT ELEMENTS  (in addition to new XModel defaults)
                    foreach (XModelElement element in AssetManager.Current.GetXModelDefaultElements())
                    {
                        // ONLY ADD NEW
                        if (this.CurrentXModel.GetElementByID(element.ID) == null)
                        {
                            // Each added element becomes current, so the last one added ends up
                            // selected in the detail control.
                            this.CurrentXModel.XModelElements.Add(element);
                            this.CurrentXModelElement = element;
                        }
                    }

                    // FORCE GRID REFETCH 
                    this.gridEXXModelElements.Refetch();

                    // SET FOCUS TO NAME
                    if (this.gridEXXModelElements.RowCount > 0)
                    {
                        // Selects the last row, where the newly added defaults appear.
                        this.gridEXXModelElements.Row = this.gridEXXModelElements.RowCount - 1;
                    }
                    this.elementControl1.Focus();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Asset Provider Error");
            }
        }

        protected XModelAsset CurrentAsset { get; set; }

        /// <summary>
        /// With no asset this gives "XModel Editor:   "; with ID "Orders" and asset name "Main" it
        /// gives "XModel Editor: Orders  ( Main )". The null-conditional makes id null, and
        /// string.Format prints null as empty.
        /// </summary>
        private void SetTitlebarText()
        {
            string id = this.CurrentAsset?.XModel.ID;
            string name = this.CurrentAsset == null ? "" : "( " + this.CurrentAsset.Name + " )";
            this.Text = string.Format("{0}: {1}  {2}", "XModel Editor", id, name);
        }

        public bool IsDirty
        {
            get
            {
                return this.CurrentAsset != null && this.CurrentAsset.IsDirty();
            }
        }

        /// <summary>
        /// Returns true when the caller should abort. It prompts only if there are unsaved changes,
        /// with Cancel as the default button. Yes saves, using Save As for read-only assets, and
        /// aborts if that save fails or returns false. No discards the changes and lets the action
        /// go on.
        /// </summary>
        public bool DirtyCheckCancellation()
        {
            if (IsDirty)
            {
                // PROMPT USER FOR ACTION
                DialogResult result = MessageBox.Show(this, "This XModel has been modified.  Do you want to save it?", "Save XModel modifications", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3);
                switch (result)
                {
                    case DialogResult.Yes:
                        // The save command is chosen from the current asset, as the menu popup does.
                        if (!this.CurrentAsset.ReadOnly)
                        {
                            return !FileSave();
                        }
                        else if (this.CurrentAsset != null) {
                            return !FileSaveAs();
                        }
                        break;
                    case DialogResult.No:
                        return false;
                    case DialogResult.Cancel:
                        return true;
                    default:
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Runs before a menu opens. Save needs a writable asset, which matches the choice made in
        /// DirtyCheckCancellation.
        /// </summary>
        private void uiCommandManager1_CommandPopup(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            // ENABLE/DISABLE RELEVANT MENU ITEMS
            this.CommandFileSave.IsEnabled = this.CurrentAsset != null && !this.CurrentAsset.ReadOnly;
            this.CommandFileSaveAs.IsEnabled = this.CurrentAsset != null;
            this.CommandFileClose.IsEnabled = this.CurrentAsset != null;
        }

        private void gridEXXModelElements_SelectionChanged(object sender, EventArgs e)
        {
            if (gridEXXModelElements.GetRow() != null)
            {
                // Keeps the detail control showing the element behind the selected row.
                this.CurrentXModelElement = (XModelElement)gridEXXModelElements.GetRow().DataRow;
            }
            else
            {
                this.CurrentXModelElement = null;
            }
            // Row is negative when nothing is selected. With 3 rows and Row 0, Remove and Down are
            // enabled and Up is not; with Row 2, Down is disabled.
            btnRemove.Enabled = gridEXXModelElements.Row >= 0;
            btnUp.Enabled = gridEXXModelElements.Row > 0;
            btnDn.Enabled = gridEXXModelElements.Row >= 0 && gridEXXModelElements.Row != gridEXXModelElements.RowCount-1;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            List<string> existingElements = new List<string>();
            // The IDs already in the model are passed to the asset manager, and each returned
            // element is still checked by ID so duplicates are not added.
            foreach (XModelElement el in this.CurrentXModel.XModelElements) { existingElements.Add(el.ID); }

            // ADD TO XMODEL
            foreach (XModelElement set in AssetManager.Current.GetXModelAddElements(existingElements.ToArray()))
            {
                if (this.CurrentXModel.GetElementByID(set.ID) == null)
                {
                    this.CurrentXModel.XModelElements.Add(set);
                    this.CurrentXModelElement = set;
                }
            }

            // FORCE GRID REFETCH 
            this.gridEXXModelElements.Refetch();

            // MOVE TO BOTTOM OF GRID
            if (this.gridEXXModelElements.RowCount > 0)
            { 
                // New elements are appended, so the last row holds the most recent one.
                this.gridEXXModelElements.Row = this.gridEXXModelElements.RowCount -1;
            }
            this.elementControl1.Focus();
        }

        private void editBoxID_TextChanged(object sender, EventArgs e)
        {
            if (this.CurrentXModel != null)
            {
                // Only a valid name is copied into the model; invalid text shows an error and the
                // model keeps its last valid ID.
                if (RenneVo.Core.Validator.IsValidMethodName(editBoxID.Text))
                {
                    errorProvider1.SetError(editBoxID, null);
                    this.CurrentXModel.ID = editBoxID.Text;
                }
                else
                {
                    errorProvider1.SetError(editBoxID, "Invalid ID Name, cannot contain spaces punctuation or special characters.");
                }
            }
        }

        private void editBoxDescription_TextChanged(object sender, EventArgs e)
        {
            if (this.CurrentXModel != null)
            {
                this.CurrentXModel.Description = editBoxDescription.Text;
            }
        }

        private void XModelControl1_NameChanged(object sender, EventArgs e)
        {
            // FORCE REBIND
            this.gridEXXModelElements.Refresh();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            // Deleting is allowed only for the length of this call, so users cannot delete rows in
            // the grid directly.
            this.gridEXXModelElements.AllowDelete = Janus.Windows.GridEX.InheritableBoolean.True;
            this.gridEXXModelElements.Delete();
            this.gridEXXModelElements.AllowDelete = Janus.Windows.GridEX.InheritableBoolean.False;
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            // The element is captured before Delete, because the selection change that Delete
            // causes can replace _currentXModelElement. The target index is computed before
            // removal: with [A,B,C] and C selected, index is 1, Delete leaves [A,B], and the
            // insert gives [A,C,B]. Up is enabled only when Row > 0, so index is never negative.
            XModelElement existing = _currentXModelElement;
            int index = _currentXModel.XModelElements.IndexOf(existing) - 1;

            this.gridEXXModelElements.AllowDelete = Janus.Windows.GridEX.InheritableBoolean.True;
            this.gridEXXModelElements.Delete();
            this.gridEXXModelElements.AllowDelete = Janus.Windows.GridEX.InheritableBoolean.False;
            // Unbinding during the insert and rebinding after it makes the grid show the new
            // order.
            this.gridEXXModelElements.SetDataBinding(null, null);

            _currentXModel.XModelElements.Insert(index, existing);
            this.gridEXXModelElements.SetDataBinding(_currentXModel.XModelElements, null);
            this.gridEXXModelElements.Row = index;
        }

        private void btnDn_Click(object sender, EventArgs e)
        {
            // With [A,B,C] and A selected, index is 1, Delete leaves [B,C], and the insert gives
            // [B,A,C]. Down is disabled on the last row, so index never passes the list's count.
            XModelElement existing = _currentXModelElement;
            int index = _currentXModel.XModelElements.IndexOf(existing) + 1;

            this.gridEXXModelElements.AllowDelete = Janus.Windows.GridEX.InheritableBoolean.True;
            this.gridEXXModelElements.Delete();
            this.gridEXXModelElements.AllowDelete = Janus.Windows.GridEX.InheritableBoolean.False;
            this.gridEXXModelElements.SetDataBinding(null, null);

            _currentXModel.XModelElements.Insert(index, existing);
            this.gridEXXModelElements.SetDataBinding(_currentXModel.XModelElements, null);
            this.gridEXXModelElements.Row = index;
        }

        private void XModelEditorForm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Marks F1 help as handled so it goes no further, then opens the online help.
            hlpevent.Handled = true;
            this.HelpOnlineHelp();
        }

        private void XModelEditorForm_Load(object sender, EventArgs e)
        {
            // Startup work happens on Load rather than in the constructor, so Init can close the
            // form when access is denied.
            this.Init();
        }

        private void XModelEditorForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close, including the closes that Init requests.
            AssetManager.Current.Close();
        }
    }
}
