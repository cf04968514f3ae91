/*
 * Drives the simulator's controller window: a property grid with menu and toolbar commands that
 * edits a Screen model and its field and nav items, while a companion ScreenDesignerForm shows
 * them. Selection goes through CurrentPropertyObject, which keeps the toolbar combo, the grid, the
 * designer's highlight and the copy/delete enabled state in step. PropertyChanged events from the
 * screen and its items feed back into the grid, the designer and the dirty flag, which the title
 * shows and which gates New, Open, Run and closing. SetDesignMode switches between editing and
 * running, and the two windows reposition each other when either moves.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Janus.Windows.EditControls;
using Janus.Windows.GridEX;
using Janus.Windows.GridEX.EditControls;
using Janus.Windows.UI;
using Janus.Windows.UI.CommandBars;
using Janus.Windows.UI.Dock;
using Janus.Windows.UI.Tab;
using System.Xml;
using System.Drawing.Drawing2D;
using System.Collections;

#pragma warning disable 0108

#pragma warning disable 0108
namespace RenneVo.ScreenSimulator
{
    public partial class ControllerForm : Form, IScreenLoader
    {
        /// <summary>
        /// The combo hosted in the toolbar's CommandCombo1 slot; it lists the current screen and
        /// its items so one can be picked for the property grid.
        /// </summary>
        UIComboBox ToolCombo;
        /// <summary>
        /// Set only through MakeDirty, so it stays false outside design mode.
        /// </summary>
        bool _isDirty;
        ScreenDesignerForm _screenDesignerForm;
        string _fileName;
        Screen _currentScreen;
        public static Form CurrentControllerForm;
        public static Form[] CurrentDesignerForms;
        /// <summary>
        /// Handed to the designer form on every design-mode switch and cleared right after;
        /// LoadSameScreen also uses it to carry the designer's state across a screen reload.
        /// </summary>
        Hashtable SessionCache = new Hashtable();
        #pragma warning restore 0109

        /// <summary>
        /// InitializeComponent must run first, because it creates CommandCombo1, whose hosted
        /// control is read below.
        /// </summary>
        public ControllerForm()
        {
            InitializeComponent();
            CurrentControllerForm = this;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ScreenDesignerFormClosingHandler);

            UIComboBox combo = (UIComboBox)CommandCombo1.Control;
            combo.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
            combo.Sorted = true;
            combo.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            combo.SelectedValueChanged += new EventHandler(ComboSelectedValueChanged);
            this.ToolCombo = combo;

            // Registers this form as the IScreenLoader that LoadSameScreen and the other Load
            // methods serve.
            ScreenLoader.Current = this;
        }

        /// <summary>
        /// Example: FileName "Login.ScreenSim" with unsaved edits gives "Screen Simulator(Login*)";
        /// with no file name it gives "Screen Simulator(&lt;New&gt;)".
        /// </summary>
        void SetTitleBarText()
        {
            Text = "Screen Simulator";
            string dirty = GetDirty() ? "*" : "";
            string file = FileName != null ? Path.GetFileNameWithoutExtension(FileName) : "<New>";
            Text += "(" + file + dirty + ")";
        }

        /// <summary>
        /// Picking an entry in the combo makes it the grid's selection, which in turn highlights it
        /// in the designer.
        /// </summary>
        void ComboSelectedValueChanged(object sender, EventArgs e)
        {
            CurrentPropertyObject = ToolCombo.SelectedValue;
        }

        /// <summary>
        /// Edits made while the simulation runs are not counted as modifications.
        /// </summary>
        public void MakeDirty()
        {
            if (!IsDesignMode) return;
            _isDirty = true;
            SetTitleBarText();
        }

        public void ClearDirty()
        {
            _isDirty = false;
            SetTitleBarText();
        }

        public bool GetDirty()
        {
            return _isDirty;
        }

        public void Refetch()
        {
            this.propertyGrid1.Refresh();
        }

        /// <summary>
        /// Tries two spots with the same top edge, just right of the buddy (rect1) and just left of
        /// it (rect2), and keeps the one with more area inside the working area of the buddy's
        /// monitor. Example: working area 1920x1080 at the origin, buddy at (1500,100) sized
        /// 400x300, size 344x318: rect1 at (1900,100) shows 20x318 = 6360 pixels and rect2 at
        /// (1156,100) shows all 109392, so rect2 wins. On a tie, favorScreenNo 1 returns rect2 and
        /// any other value returns rect1.
        /// </summary>
        static Point CalcBuddyLocation(Rectangle buddyScreenRectangle, Size size, int favorScreenNo)
        {
            Rectangle wa = System.Windows.Forms.Screen.GetWorkingArea(buddyScreenRectangle);

            Point org1 = new Point(buddyScreenRectangle.Right, buddyScreenRectangle.Top);
            Rectangle rect1 = new Rectangle(org1, size);

            Point org2 = new Point(buddyScreenRectangle.Left - size.Width, buddyScreenRectangle.Top);
            Rectangle rect2 = new Rectangle(org2, size);

            int rect1Visible = Rectangle.Intersect(wa, rect1).Height * Rectangle.Intersect(wa, rect1).Width;
            int rect2Visible = Rectangle.Intersect(wa, rect2).Height * Rectangle.Intersect(wa, rect2).Width;

            if (favorScreenNo == 1)
            {
                if (rect1Visible > rect2Visible)
                    return rect1.Location;
                else
                    return rect2.Location;
            }
            else
            {
                if (rect2Visible > rect1Visible)
                    return rect2.Location;
                else
                    return rect1.Location;
            }
        }

        /// <summary>
        /// Places this window beside the designer form; PropertiesForm_Move then repositions the
        /// designer in turn.
        /// </summary>
        public void BuddyUpProperties()
        {
            this.Location = CalcBuddyLocation(new Rectangle(_screenDesignerForm.Location, _screenDesignerForm.Size), this.Size, 1);
        }

        public void BuddyUpSimForm()
        {
            _screenDesignerForm.Location = CalcBuddyLocation(new Rectangle(Location, this.Size), _screenDesignerForm.Size, 2);
        }

        public void Minimize()
        {
            this.Hide();
        }

        public void Normalize()
        {
            this.Show();
        }

        /// <summary>
        /// Returns without changes if the user cancels the save prompt.
        /// </summary>
        public void FileNew()
        {
            if (DirtyCheckCancellation(false)) return;
            _screenDesignerForm.Size = new Size(this.Size.Width, this.Size.Height);
            Screen screen = new Screen();
            SetCurrentScreen(screen);
            this._screenDesignerForm.SetFormProperty(_currentScreen, "ScreenImage");
            CurrentPropertyObject = this._currentScreen;
            // ClearDirty redraws the title while the old FileName is still set, so the title is
            // redrawn again once FileName is null to show "<New>".
            ClearDirty();
            FileName = null;
            SetTitleBarText();
        }

        /// <summary>
        /// Returns false only when an untitled screen's Save As is cancelled or fails; with no
        /// screen loaded there is nothing to write and it returns true. An untitled screen goes
        /// through FileSaveAs, which sets FileName and calls back here to do the write.
        /// </summary>
        public bool FileSave()
        {
            if (this._currentScreen != null)
            {
                if (this.FileName == null)
                {
                    if (this.FileSaveAs())
                    {
                        this.ClearDirty();
                        SetTitleBarText();
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    // Fields are sorted before writing.
                    _currentScreen.SortFields();
                    this._currentScreen.SerializeToFile(this.FileName);

                    this.ClearDirty();
                    SetTitleBarText();
                    return true;
                }
            }

            SetTitleBarText();
            return true;
        }

        /// <summary>
        /// On OK it sets FileName, which also updates CurrentFolder, and the actual write happens
        /// in FileSave; cancelling returns false.
        /// </summary>
        public bool FileSaveAs()
        {
            SaveFileDialog fn = new SaveFileDialog();
            fn.Title = "Save Screen Simulation";
            fn.DefaultExt = "ScreenSim";
            fn.Filter = "Screen Simulations (*.ScreenSim)|*.ScreenSim|All files (*.*)|*.*";

            if (fn.ShowDialog() == DialogResult.OK)
            {
                this.FileName = fn.FileName;
                return this.FileSave();
            }
            return false;
        }

        public void FileOpen()
        {
            if (DirtyCheckCancellation(false)) return;

            OpenFileDialog fn = new OpenFileDialog();
            fn.Title = "Open Screen Simulation";
            fn.DefaultExt = "ScreenSim";
            fn.Filter = "Screen Simulations (*.ScreenSim)|*.ScreenSim|All files (*.*)|*.*";

            if (fn.ShowDialog() == DialogResult.OK)
            {
                this.FileName = fn.FileName;
                // Design mode is set before the screen is loaded so its items are added to the
                // designer with the design-mode flag, which AddUITargetToForm receives.
                SetDesignMode(true);
                SetCurrentScreen(Screen.DeserializeFromFile(this.FileName));
                CurrentPropertyObject = this._currentScreen;
                // Loading the items calls MakeDirty for each one, so the flag is cleared
                // afterwards.
                ClearDirty();
            }

            SetTitleBarText();
        }

        void Copy()
        {
            if (CurrentPropertyObject is ScreenItemField)
            {
                ScreenItemField clone = (ScreenItemField)((ScreenItemField)CurrentPropertyObject).Clone();
                _currentScreen.Fields.Add(clone);
                this.AddField(clone, true, this._currentScreen);
                this.SelectScreenItem(clone);
            }

            if (CurrentPropertyObject is ScreenItemNav)
            {
                ScreenItemNav clone = (ScreenItemNav)((ScreenItemNav)CurrentPropertyObject).Clone();
                _currentScreen.Navs.Add(clone);
                this.AddNav(clone, true, this._currentScreen);
                this.SelectScreenItem(clone);
            }
        }

        void SelectScreenItem(ScreenItem item)
        {
            _screenDesignerForm.SelectScreenItem(item);
        }

        /// <summary>
        /// A new field is 150x20; it is added to the screen's Fields before AddField runs, so the
        /// naming scan sees the list with it included.
        /// </summary>
        void AddField()
        {
            ScreenItemField f = new ScreenItemField();
            f.Size = new Size(150, 20);
            _currentScreen.Fields.Add(f);
            this.AddField(f, true, this._currentScreen);
            this.SelectScreenItem(f);
        }

        void AddNav()
        {
            ScreenItemNav nav = new ScreenItemNav();
            nav.Size = new Size(50, 50);
            _currentScreen.Navs.Add(nav);
            this.AddNav(nav, true, this._currentScreen);
            this.SelectScreenItem(nav);
        }

        /// <summary>
        /// Wires the nav into change tracking, the selector combo, the selection and the designer.
        /// With autoNameAndPlace, every nav name has "Nav" removed and the rest parsed as an
        /// integer, and the largest value plus one is used: names Nav1, Nav3 and Gate give Nav4,
        /// and an empty list gives Nav1. Names that don't parse, such as Gate, are ignored.
        /// </summary>
        void AddNav(ScreenItemNav n, bool autoNameAndPlace, Screen screen)
        {
            n.PropertyChanged += FieldPropertyChanged;

            if (autoNameAndPlace)
            {
                int n0 = 0;

                foreach (ScreenItemNav e in screen.Navs)
                {
                    string nav = e.Name;
                    if (!string.IsNullOrEmpty(nav))
                    {
                        nav = nav.Replace("Nav", "");
                        int i;
                        if (Int32.TryParse(nav, out i))
                            if (i > n0)
                                n0 = i;
                    }
                }
                n0++;
                n.Name = "Nav" + n0;
            }

            // Already-listed navs are not added twice, since FillSelectorCombo may have put items
            // in the combo before this runs.
            if (!ToolCombo.Items.Contains(n)) ToolCombo.Items.Add(n);

            CurrentPropertyObject = n;
            _screenDesignerForm.AddUITargetToForm(n, this.IsDesignMode, autoNameAndPlace);
            n.BoundToScreen = screen;
            MakeDirty();
        }

        /// <summary>
        /// Same steps as the nav overload, with "Field" as the name prefix: fields Field2 and
        /// Field7 give Field8, and none gives Field1.
        /// </summary>
        void AddField(ScreenItemField f, bool autoNameAndPlace, Screen screen)
        {
            f.PropertyChanged += FieldPropertyChanged;

            if (autoNameAndPlace)
            {
                int n = 0;

                foreach (ScreenItemField e in screen.Fields)
                {
                    string name = e.Name;
                    if (!string.IsNullOrEmpty(name))
                    {
                        name = name.Replace("Field", "");
                        int i;
                        if (Int32.TryParse(name, out i))
                            if (i > n) n = i;
                    }
                }
                n++;
                f.Name = "Field" + n;
            }

            if (!ToolCombo.Items.Contains(f)) ToolCombo.Items.Add(f);

            CurrentPropertyObject = f;
            _screenDesignerForm.AddUITargetToForm(f, this.IsDesignMode, autoNameAndPlace);
            f.BoundToScreen = screen;
            MakeDirty();
        }

        /// <summary>
        /// Only a rename of the currently selected field updates its combo entry text; any other
        /// property change refreshes the grid and marks the screen modified.
        /// </summary>
        void FieldPropertyChanged(object sender, EventArgsProperty e)
        {
            if (CurrentPropertyObject is ScreenItemField && e.PropertyName == "Name")
            {
                ScreenItemField f = (ScreenItemField)this.CurrentPropertyObject;
                foreach (UIComboBoxItem i in this.ToolCombo.Items)
                {
                    if (i.DataRow == f)
                    {
                        i.Text = f.ToString();
                        this.ToolCombo.Text = f.ToString();
                        break;
                    }
                }
            }
            this.propertyGrid1.Refresh();
            MakeDirty();
        }

        /// <summary>
        /// Refills the combo with the screen first, then its fields; navs are added later by
        /// AddNav, which skips entries already present.
        /// </summary>
        public void FillSelectorCombo()
        {
            this.ToolCombo.Items.Clear();
            if (this._currentScreen != null)
            {
                this.ToolCombo.Items.Add(this._currentScreen);
                foreach (ScreenItemField i in this._currentScreen.Fields)
                {
                    this.ToolCombo.Items.Add(i);
                }
            }

            CurrentPropertyObject = _currentScreen;
        }

        /// <summary>
        /// Clears the designer's controls and rebuilds them from the model: existing items are
        /// re-added without renaming or replacing them, then six screen-level properties are pushed
        /// to the designer form.
        /// </summary>
        void SetCurrentScreen(Screen value)
        {
            _screenDesignerForm.Controls.Clear();
            this._currentScreen = value; FillSelectorCombo();
            // A handler is attached each time this runs, including when SetDesignMode re-applies
            // the same screen.
            this._currentScreen.PropertyChanged += new PropertyChangedDelegate(ScreenPropertyChangedHandler);

            foreach (ScreenItemField f in _currentScreen.Fields.ToArray())
            {
                this.AddField(f, false, this._currentScreen);
            }

            foreach (ScreenItemNav n in _currentScreen.Navs.ToArray())
            {
                this.AddNav(n, false, this._currentScreen);
            }

            _screenDesignerForm.SetFormProperty(_currentScreen, "ScreenImage");
            _screenDesignerForm.SetFormProperty(_currentScreen, "TitlebarText");
            _screenDesignerForm.SetFormProperty(_currentScreen, "TitlebarIcon");
            _screenDesignerForm.SetFormProperty(_currentScreen, "MaximizeButton");
            _screenDesignerForm.SetFormProperty(_currentScreen, "MinimizeButton");
            _screenDesignerForm.SetFormProperty(_currentScreen, "ControlBox");
        }

        /// <summary>
        /// Forwards a changed screen property to the designer form by name.
        /// </summary>
        void ScreenPropertyChangedHandler(object sender, EventArgsProperty e)
        {
            Screen x = (Screen)sender;
            _screenDesignerForm.SetFormProperty(x, e.PropertyName);
            MakeDirty();
        }

        /// <summary>
        /// Returns true when the caller should abort. Not dirty returns false. With forceSave the
        /// question is skipped and treated as Yes. Yes saves through Save or, if only Save As is
        /// enabled, Save As, and returns true if that save does not complete; if neither command is
        /// enabled it returns false. No returns false so unsaved edits are discarded; Cancel or
        /// closing the box returns true.
        /// </summary>
        public bool DirtyCheckCancellation(bool forceSave)
        {
            if (this.GetDirty())
            {
                DialogResult saveAnswer = forceSave ? DialogResult.Yes : MessageBox.Show(this, "This ScreenSim has been modified.  Do you want to save it?", "Save ScreenSim modifications", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3);
                switch (saveAnswer)
                {
                    case DialogResult.Yes:
                        if (this.CommandSave.IsEnabled) return !this.FileSave();
                        if (this.CommandSaveAs.IsEnabled) return !this.FileSaveAs();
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
        /// Creates and wires the designer form on first load. With exactly one command-line
        /// argument naming an existing file (args[0] is the program path), it loads that file and
        /// starts running it at once; otherwise it opens a blank screen in design mode.
        /// </summary>
        private void PropertiesForm_Load(object sender, EventArgs e)
        {
            // Mono raises Load again when ShowInTaskbar recreates the handle during this Load.
            if (_screenDesignerForm != null) return;
            _screenDesignerForm = new ScreenDesignerForm();
            this._screenDesignerForm.FieldSelected += new EventHandler(this.FieldSelectedHandler);
            this._screenDesignerForm.ScreenClicked += new EventHandler(this.ScreenSelectedHandler);
            this._screenDesignerForm.StopRequested += new EventHandler(this.StopRequestedHandler);
            this._screenDesignerForm.DeleteKeyHit += new EventHandler(this.DeleteKeyHitHandler);
            this._screenDesignerForm.Move += new EventHandler(this.ScreenDesignerFormMoveHandler);
            this._screenDesignerForm.Closing += new CancelEventHandler(this.ScreenDesignerFormClosingHandler);
            _screenDesignerForm.Size = new Size(this.Size.Width, this.Size.Height);

            string[] args = Environment.GetCommandLineArgs();

            if (args.Length == 2)
            {
                if (File.Exists(args[1]))
                {
                    this.FileName = args[1];
                    SetCurrentScreen(Screen.DeserializeFromFile(this.FileName));
                    _screenDesignerForm.SetFormProperty(_currentScreen, "ScreenImage");
                    // Switching to design mode and then out again makes SetDesignMode(false)
                    // rebuild the items for run mode and hide this window.
                    SetDesignMode(true);
                    CurrentPropertyObject = this._currentScreen;
                    ClearDirty();
                    SetTitleBarText();
                    SetDesignMode(false);
                    _screenDesignerForm.Location = new Point(60, 60);
                    _screenDesignerForm.Show(this);
                    return;
                }
            }

            _screenDesignerForm.Show(this);
            // InitializeComponent places this form at (-5000,-5000) with manual positioning, so it
            // stays off-screen until placed here beside the designer.
            BuddyUpProperties();
            SetDesignMode(true);
            FileNew();
        }

        void DeleteKeyHitHandler(object sender, EventArgs e)
        {
            Delete();
        }

        /// <summary>
        /// Handles closing of both windows. In design mode, closing either one asks to save and,
        /// unless cancelled, closes the other as well. While running, closing is refused and the
        /// app returns to design mode, so closing the running screen ends the simulation rather
        /// than the app.
        /// </summary>
        void ScreenDesignerFormClosingHandler(object sender, CancelEventArgs e)
        {
            SafeCall.Call("FormClosing", () =>
            {
                if (this.IsDesignMode)
                {
                    if (this.DirtyCheckCancellation(false))
                    {
                        e.Cancel = true;
                        return;
                    }
                    else
                    {
                        (sender == this ? (Form)this._screenDesignerForm : this).Close();
                        return;
                    }
                }
                else
                {
                    e.Cancel = true;
                    this.SetDesignMode(true);
                    return;
                }
            });
        }

        void ScreenDesignerFormMoveHandler(object sender, EventArgs e) =>
            SafeCall.Call("BuddyMoved", BuddyUpProperties);

        void StopRequestedHandler(object sender, EventArgs e)
        {
            if (!this.IsDesignMode) SetDesignMode(true);
        }

        void ScreenSelectedHandler(object sender, EventArgs e)
        {
            this.CurrentPropertyObject = _currentScreen;
        }

        void FieldSelectedHandler(object sender, EventArgs e)
        {
            this.CurrentPropertyObject = sender;
        }

        /// <summary>
        /// Setting this routes the selection to the combo, the grid, the designer's highlight and
        /// the command enabled state.
        /// </summary>
        object CurrentPropertyObject
        {
            get => this.propertyGrid1.SelectedObject;
            set => SafeCall.Call("CurrentPropertyObject", () =>
            {
                // When the same selection is set again, for example when the combo's
                // SelectedValueChanged handler echoes it back after the grid holds it, the call
                // ends here.
                if (this.propertyGrid1.SelectedObject == value) return;
                ToolCombo.SelectedValue = value;
                this.propertyGrid1.SelectedObject = value;

                if (this.propertyGrid1.SelectedObject is ScreenItem)
                {
                    _screenDesignerForm.SelectScreenItem((ScreenItem)this.propertyGrid1.SelectedObject);

                }
                else if (this.propertyGrid1.SelectedObject is Screen)
                {
                    _screenDesignerForm.SelectScreen();

                }
                SetEnabledState();
                return;
            });
        }

        bool IsDesignMode { get; set; }

        public static string CurrentFolder { get; set; }

        /// <summary>
        /// Setting this also updates the static CurrentFolder from the file's directory; a null
        /// name gives a null folder.
        /// </summary>
        public string FileName
        {
            get => this._fileName;
            set
            {
                this._fileName = value;
                CurrentFolder = Path.GetDirectoryName(_fileName);
            }
        }

        /// <summary>
        /// A call with the current mode does nothing. The mode flag is set before anything else, so
        /// items rebuilt below get the new mode and their MakeDirty calls count only in design
        /// mode.
        /// </summary>
        public void SetDesignMode(bool designMode)
        {
            if (this.IsDesignMode == designMode) return;
            this.IsDesignMode = designMode;
            _screenDesignerForm.SetDesignMode(designMode, _currentScreen, this.SessionCache);
            this.SessionCache.Clear();

            if (!designMode)
            {
                // Leaving design mode rebuilds the designer's items from the screen so they are
                // created in run mode.
                this.SetCurrentScreen(this._currentScreen);
                this.CurrentPropertyObject = this._currentScreen;
            }

            if (designMode)
            {
                this.ShowInTaskbar = true;
                this.CurrentPropertyObject = _currentScreen;
                // Mono shows a form whose handle was recreated while hidden only once the handle exists again.
                if (!this.IsHandleCreated) this.CreateHandle();
                this.Show();
            }
            else
            {
                this.ShowInTaskbar = false;
                _currentScreen.SortFields();
                this.Hide();
            }
        }

        /// <summary>
        /// After a field is removed the selection becomes the screen, so the nav branch cannot also
        /// run for the same call.
        /// </summary>
        void Delete()
        {
            if (CurrentPropertyObject is ScreenItemField)
            {
                ScreenItemField f = (ScreenItemField)CurrentPropertyObject;
                _currentScreen.Fields.Remove(f);
                _screenDesignerForm.DeleteFromForm(f);
                RemoveFromCombo(f);
                CurrentPropertyObject = _currentScreen;
                MakeDirty();
            }

            if (CurrentPropertyObject is ScreenItemNav)
            {
                ScreenItemNav n = (ScreenItemNav)CurrentPropertyObject;
                _currentScreen.Navs.Remove(n);
                _screenDesignerForm.DeleteFromForm(n);
                RemoveFromCombo(n);
                CurrentPropertyObject = _currentScreen;
                MakeDirty();
            }
        }

        /// <summary>
        /// The match is recorded and removed after the loop, because removing from Items while
        /// enumerating it would break the foreach; if no entry matches, nothing changes.
        /// </summary>
        void RemoveFromCombo(ScreenItem i)
        {
            UIComboBoxItem temp = null;
            foreach (UIComboBoxItem x in ToolCombo.Items)
            {
                if (x.Value == i)
                {
                    temp = x;
                    break;
                }
            }

            if (temp != null) ToolCombo.Items.Remove(temp);
        }

        /// <summary>
        /// Unsaved edits are saved without asking; if that save does not complete, the simulation
        /// does not start.
        /// </summary>
        void FileRun()
        {
            if (this.DirtyCheckCancellation(true)) return;
            this.SetDesignMode(false);
        }

        /// <summary>
        /// Menu items and toolbar buttons share Keys, so each branch serves both the menu entry and
        /// the toolbar button for a command.
        /// </summary>
        private void uiCommandManager1_CommandClick(object sender, CommandEventArgs e)
        {
            if (e.Command.Key == "CommandAddField") this.AddField();
            if (e.Command.Key == "CommandAddNav") { this.AddNav(); return; }
            if (e.Command.Key == "CommandDeleteField") { Delete(); return; }
            if (e.Command.Key == "CommandCopyField") { Copy(); return; }
            if (e.Command.Key == "CommandNew") { this.FileNew(); return; }
            if (e.Command.Key == "CommandOpen") { this.FileOpen(); return; }
            if (e.Command.Key == "CommandSave") { this.FileSave(); return; }
            if (e.Command.Key == "CommandSaveAs") { this.FileSaveAs(); return; }
            if (e.Command.Key == "CommandExit") { this.FileExit(); return; }
            if (e.Command.Key == "CommandRun") { this.FileRun(); return; }
        }

        void FileExit()
        {
            this.Close();
        }

        /// <summary>
        /// Copy and Delete are enabled only while a screen item, not the screen, is selected.
        /// </summary>
        public void SetEnabledState()
        {
            this.CommandCopyField.IsEnabled = this.CurrentPropertyObject is ScreenItem;
            this.CommandDeleteField.IsEnabled = this.CurrentPropertyObject is ScreenItem;
        }

        /// <summary>
        /// Moving this window moves the designer form beside it.
        /// </summary>
        private void PropertiesForm_Move(object sender, EventArgs e) =>
            SafeCall.Call("BuddyMoved", BuddyUpSimForm);

        /// <summary>
        /// Swaps in another screen file in the same window while keeping the designer's state: the
        /// state is written to SessionCache, the new screen is loaded and tagged with its file name
        /// as RuntimeID, the state is read back, and run mode is ensured.
        /// </summary>
        public void LoadSameScreen(string fileName)
        {
            this.FileName = fileName;
            _screenDesignerForm.WriteState(this.SessionCache);
            Screen screen = Screen.DeserializeFromFile(fileName);
            screen.RuntimeID = fileName;
            this.SetCurrentScreen(screen);
            _screenDesignerForm.ReadState(this.SessionCache);
            SetDesignMode(false);
        }

        /// <summary>
        /// Only shows a message box; no screen is loaded.
        /// </summary>
        public void LoadNewWindowModal(string fileName)
        {
            MessageBox.Show("Feature not implemented");
        }

        /// <summary>
        /// Only shows a message box; no screen is loaded.
        /// </summary>
        public void LoadNewWindowNonModal(string fileName)
        {
            MessageBox.Show("Feature not implemented");
        }

        public event KeyEventHandler KeyPressed;

        /// <summary>
        /// Shows the controller and each form in CurrentDesignerForms; HideAll below does the
        /// reverse.
        /// </summary>
        public static void ShowAll()
        {
            CurrentControllerForm.Show();
            foreach (Form i in CurrentDesignerForms)
            {
                i.Show();
            }
        }

        public static void HideAll()
        {
            CurrentControllerForm.Hide();
            foreach (Form i in CurrentDesignerForms)
            {
                i.Hide();
            }
        }
    }
}
