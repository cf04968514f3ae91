/*
 * A user control for testing how one mapped screen field is read and written through a connector.
 * SetMapInfo loads a map info and the connector list into the combo box, and Init supplies the
 * RegWin that extract, paste, hilight and parameter editing all resolve the field's path against.
 * SetPath and the combo's selection handler keep the map info's connector in step with the UI.
 * After each change, SetEnabledState decides which links show, and the test box reports the
 * caret's row and column while it has focus.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Snippet=RenneVo.Core.Snippet;
using ScreenLink=RenneVo.Scripting.Connectors.ScreenLink;
using ConnectorParameter=RenneVo.Scripting.Connectors.ConnectorParameter;
using ScriptParameter=RenneVo.Core.Scripting.ScriptParameter;
using RenneVo.Core.Hilighting;
using Janus.Windows.EditControls;
using Janus.Windows.GridEX.EditControls;

namespace RenneVo.Core.AppspaceWizard
{
    public class ScreenFieldControl : UserControl
    {
        /// <summary>
        /// Every connector candidate comes from this list; it is set by SetMapInfo and searched by
        /// AssignConnector and GetScrapeConnector.
        /// </summary>
        ConnectorCollection _currentConnectors;
        MapInfo _currentMapInfo;
        RegWin _currentRegWin;
        /// <summary>
        /// While true, cmbConnector_SelectedValueChanged ignores selection changes so that changing
        /// the combo's items or clearing it does not write into the map info.
        /// </summary>
        bool _fillingConnectorCombo;
        private IContainer components;
        private LinkLabel linkLabelPaste;
        private LinkLabel linkLabelExtract;
        private EditBox editBoxTest;
        private UIComboBox cmbConnector;
        private Label lblRole;
        private Label lblConnector;
        private Label lblType;
        private Label lblTest;
        private LinkLabel linkLabelHilight;
        private LinkLabel linkLabelParameters;
        private Label lblRowColGuide;
        /// <summary>
        /// Draws the on-screen hilight around the field's bounds in Hilight.
        /// </summary>
        private readonly HilightManager _hilightManager = new HilightManager(Color.Green, true, 10000);

        public ScreenFieldControl()
        {

            
            this.InitializeComponent();
        }

        public string TypeLabel
        {
            get { return this.lblType.Text; }
            set { this.lblType.Text = value; }
        }

        public string ConnectorLabel
        {
            get { return this.lblConnector.Text; }
            set { this.lblConnector.Text = value; }
        }

        public string TestLabel
        {
            get { return this.lblTest.Text; }
            set { this.lblTest.Text = value; }
        }

        public string ParametersLabel
        {
            get { return this.linkLabelParameters.Text; }
            set { this.linkLabelParameters.Text = value; }
        }

        public string ExtractLabel
        {
            get { return this.linkLabelExtract.Text; }
            set { this.linkLabelExtract.Text = value; }
        }

        public string PasteLabel
        {
            get { return this.linkLabelPaste.Text; }
            set { this.linkLabelPaste.Text = value; }
        }

        public string HilightLabel
        {
            get { return this.linkLabelHilight.Text; }
            set { this.linkLabelHilight.Text = value; }
        }

        /// <summary>
        /// Typed as a Color despite its name: the getter reads the edit box's flat border color,
        /// and the setter paints both the edit box and the combo with it.
        /// </summary>
        public Color BorderStyle
        {
            get { return editBoxTest.FlatBorderColor; }
            set
            {
                this.editBoxTest.FlatBorderColor = value;
                this.cmbConnector.FlatBorderColor = value;
            }
        }

        /// <summary>
        /// The combo is refilled before _currentMapInfo is replaced, so the refill cannot touch the
        /// old map info. Setting SelectedValue afterwards runs the selection handler against the
        /// new map info, which stores the selected connector back into it and refreshes the enabled
        /// state.
        /// </summary>
        public void SetMapInfo(MapInfo mapInfo, ConnectorCollection connectors)
        {
            _currentConnectors = connectors;
            this.FillConnectorCombo();

            _currentMapInfo = mapInfo;
            this.cmbConnector.SelectedValue = mapInfo.Connector;
            this.lblRole.Text = mapInfo.Type;
            this.editBoxTest.Text = "";

            this.SetEnabledState();
        }

        public void EmptyFields()
        {
            // The flag stops SelectedValueChanged from clearing the connector and connector
            // parameters of a loaded map info.
            this._fillingConnectorCombo = true;
            this.cmbConnector.SelectedValue = null;
            this._fillingConnectorCombo = false;
            this.editBoxTest.Text = "";
            this.lblRole.Text = "";
        }

        /// <summary>
        /// Needs SetMapInfo to have run first, since it writes straight into _currentMapInfo. A
        /// null path still updates role and type but leaves the current connector unchanged.
        /// </summary>
        public void SetPath(string path, AccessibleRole role)
        {
            _currentMapInfo.Path = path;
            _currentMapInfo.Role = role;
            this.lblRole.Text = _currentMapInfo.Type;

            if (path != null)
            {
                _currentMapInfo.Connector = this.AssignConnector(role, path);
                this.cmbConnector.SelectedValue = _currentMapInfo.Connector;
            }

            this.SetEnabledState();
        }

        /// <summary>
        /// Paths containing "AltRect" always get the scrape connector. Otherwise the role picks the
        /// connector, e.g. AccessibleRole.Text matches an ID such as "Standard.Text" because it
        /// ends in ".text", compared without case. With no match it falls back to scrape, which can
        /// itself be null.
        /// </summary>
        private Connector AssignConnector(AccessibleRole role, string path)
        {
            if (path.Contains("AltRect"))
                return this.GetScrapeConnector();

            foreach (Connector connector in _currentConnectors)
                if (connector.ID.ToLower().EndsWith("." + role.ToString().ToLower()))
                    return connector;

            return this.GetScrapeConnector();
        }

        /// <summary>
        /// Returns the first connector whose ID ends in "scrape", compared without case, or null
        /// when none does.
        /// </summary>
        public Connector GetScrapeConnector()
        {
            foreach (Connector connector in _currentConnectors)
                if (connector.ID.ToLower().EndsWith("scrape"))
                    return connector;

            return null;
        }

        /// <summary>
        /// The RegWin stored here is used by Extract, Hilight, paste and parameter editing, so it
        /// must be set before any of them runs.
        /// </summary>
        public void Init(RegWin rw)
        {
            _currentRegWin = rw;
            this.editBoxTest.Text = "";
            this.cmbConnector.Text = null;

    }

        /// <summary>
        /// Any items already in the combo, including the designer's, are dropped and replaced by
        /// the current connector list.
        /// </summary>
        private void FillConnectorCombo()
        {
            this._fillingConnectorCombo = true;
            this.cmbConnector.Items.Clear();
            foreach (Connector connector in _currentConnectors)
                this.cmbConnector.Items.Add(connector);
            this._fillingConnectorCombo = false;
        }

        /// <summary>
        /// A field counts as usable only with a map info that has a path and reports itself
        /// available. Paste and extract further depend on the element's capability. Parameters need
        /// a connector that has at least one default parameter. Disabling a link also hides it,
        /// through linkLabelUniversal_EnabledChanged.
        /// </summary>
        public void SetEnabledState()
        {
            bool itenabled = _currentMapInfo != null && _currentMapInfo.Path != null 
                && _currentMapInfo.IsAvailable;

            cmbConnector.Enabled = itenabled;
            linkLabelPaste.Enabled = itenabled
                && (_currentMapInfo.Element.Capability == AccessPrivilege.PasteOnly
                || _currentMapInfo.Element.Capability == AccessPrivilege.ExtractPaste);
            linkLabelExtract.Enabled = itenabled
                && (_currentMapInfo.Element.Capability == AccessPrivilege.ExtractOnly
                || _currentMapInfo.Element.Capability == AccessPrivilege.ExtractPaste);
            linkLabelParameters.Enabled = itenabled && _currentMapInfo.Connector != null
                && _currentMapInfo.Connector.GetDefaultParameters().Length != 0;
            linkLabelHilight.Enabled = itenabled;
            editBoxTest.Enabled = itenabled;
        }

        private void linkLabelExtract_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.Extract();
        }

        /// <summary>
        /// Runs only with a connector, an available RegWin and an available field; otherwise it
        /// just clears the test box.
        /// </summary>
        public void Extract()
        {
            if (_currentMapInfo.Connector != null 
                && _currentRegWin.IsAvailable 
                && _currentMapInfo.IsAvailable)
            {
                try
                {
                    // A null node link ends the test silently and leaves the box unchanged.
                    NodeLink nlink = _currentRegWin.GetNodeLink(_currentMapInfo.Path, null, true);
                    if (nlink == null)
                        return;

                    editBoxTest.Text = "Extracting...";
                    // Lets the "Extracting..." status paint before the extraction call runs.
                    Application.DoEvents();
                    ScreenLink slink = new ScreenLink(nlink, _currentRegWin);

                    // The connector is compiled before its Runtime is used. A throwaway snippet
                    // with ID "Test" carries the map info's path, connector, parameters and role
                    // into the runtime context before the extraction.
                    _currentMapInfo.Connector.Compile();
                    Snippet snippet = new Snippet();
                    snippet.ID = "Test";
                    snippet.Path = _currentMapInfo.Path;
                    snippet.Connector = _currentMapInfo.Connector;
                    snippet.ConnectorParameters = _currentMapInfo.ConnectorParameters;
                    snippet.Role = _currentMapInfo.Role;
                    _currentMapInfo.Connector.Runtime.SetRuntimeContext(_currentRegWin, snippet);
                    editBoxTest.Text = _currentMapInfo.Connector.Runtime.Extract(slink);
                }
                catch (Exception ex)
                {
                    // Any failure, from lookup, compile or extraction, is shown as its message in
                    // the test box.
                    editBoxTest.Text = ex.Message;
        }
            }
            else
                editBoxTest.Text = "";
        }

        /// <summary>
        /// Fired when 'Hilight' hyperlink is clicked.
        /// </summary>
        public event EventHandler HilightRequested;

        /// <summary>
        /// The click only raises HilightRequested; it does not draw anything itself.
        /// </summary>
        private void linkLabelHilight_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (this.HilightRequested != null)
                this.HilightRequested(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raises the RegWin and draws around the node link's screen location. Any exception,
        /// including one from a null node link, is discarded, so a failed hilight shows nothing.
        /// </summary>
        public void Hilight()
        {
            try
            {
                if (_currentMapInfo.IsAvailable)
                {
                    NodeLink nlink = _currentRegWin.GetNodeLink(_currentMapInfo.Path, null, true);
            _currentRegWin.BringToFront();
                    Rectangle bounds = nlink.Location;
                    _hilightManager.Hilight(bounds);
                }
            }
            catch (Exception)
            { }
            }

        /// <summary>
        /// Shared by all four links, so each one is visible exactly when it is enabled.
        /// </summary>
        private void linkLabelUniversal_EnabledChanged(object sender, EventArgs e)
        {
            LinkLabel link = (LinkLabel)sender;
            link.Visible = link.Enabled;
        }

        /// <summary>
        /// A null selection also clears the connector parameters. Switching from one non-null
        /// connector to another keeps the parameters already stored.
        /// </summary>
        private void cmbConnector_SelectedValueChanged(object sender, EventArgs e)
        {
            if (_currentMapInfo != null && !_fillingConnectorCombo)
            {
                _currentMapInfo.Connector = (Connector)cmbConnector.SelectedValue;
                _currentMapInfo.ConnectorParameters = _currentMapInfo.Connector == null
                    ? null : _currentMapInfo.ConnectorParameters;

                this.SetEnabledState();
            }
        }

        /// <summary>
        /// Builds the same "Test" snippet and runtime context as Extract.
        /// </summary>
        private void linkLabelPaste_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (_currentMapInfo.Connector != null)
            {
                try
                {
                    NodeLink nlink = _currentRegWin.GetNodeLink(_currentMapInfo.Path, null, true);
                    if (nlink == null)
                        return; 

                    // The text is captured before the status message overwrites the box, and it is
                    // put back after a successful paste. On failure the box shows the exception
                    // message instead.
                    string stringToPaste = editBoxTest.Text;
                    editBoxTest.Text = "Pasting...";
                    Application.DoEvents();
                    ScreenLink slink = new ScreenLink(nlink, _currentRegWin);

                    _currentMapInfo.Connector.Compile();
                    Snippet snippet = new Snippet();
                    snippet.ID = "Test";
                    snippet.Path = _currentMapInfo.Path;
                    snippet.Connector = _currentMapInfo.Connector;
                    snippet.ConnectorParameters = _currentMapInfo.ConnectorParameters;
                    snippet.Role = _currentMapInfo.Role;
                    _currentMapInfo.Connector.Runtime.SetRuntimeContext(_currentRegWin, snippet);
                    _currentMapInfo.Connector.Runtime.Paste(slink, stringToPaste);
                    editBoxTest.Text = stringToPaste;
                }
                catch (Exception ex)
                {
                    editBoxTest.Text = ex.Message;
                }
            }
            else
                editBoxTest.Text = "";
        }

        /// <summary>
        /// Reachable only when SetEnabledState enabled the link, which needs a connector with
        /// default parameters.
        /// </summary>
        private void linkLabelParameters_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            NodeLink nlink = _currentRegWin.GetNodeLink(_currentMapInfo.Path, null, true);
            ConnectorParameter[] newParameters;

            // The stored parameters are reconciled against the connector by ConfirmParameters, and
            // the editor shows them alongside the defaults, with a ScreenLink to the field.
            ScriptParameter[] currentParameters = _currentMapInfo.Connector.ConfirmParameters(_currentMapInfo.ConnectorParameters);
            ScriptParameter[] defaultParameters = _currentMapInfo.Connector.GetDefaultParameters();

            newParameters = (ConnectorParameter[])ScriptParameterEditorForm.Edit(
                currentParameters, defaultParameters, "Connector Parameters",
                    true, 40, new ScreenLink(nlink, _currentRegWin));
            // A null result from the editor leaves the stored parameters as they were.
            if (newParameters != null)
                _currentMapInfo.ConnectorParameters = newParameters;
        }

        private void editBoxTest_Enter(object sender, EventArgs e)
        {
            RefreshRowColMessage();
        }

        /// <summary>
        /// Runs on focus, click and key-up, so the guide follows the caret; losing focus hides it
        /// again.
        /// </summary>
        private void RefreshRowColMessage()
        {
            int row;
            int col;
            GetRowCol(out row, out col);
            int selectedChars = editBoxTest.SelectionLength;
            int totalChars = editBoxTest.Text.Length;
            lblRowColGuide.Text = string.Format("Row={0}, Col={1}, Selected={2} Total={3}", row, col,
                selectedChars, totalChars);
            lblRowColGuide.Visible = true;
        }

        /// <summary>
        /// Both values are 1-based and count characters up to SelectionStart. For "ab\ncd" with
        /// SelectionStart 4, 'a' and 'b' bring col to 3, the newline gives row 2 and col 1, 'c'
        /// gives col 2, and 'd' at index 4 returns row 2, col 2. A caret past the last character
        /// leaves the values as they stand at the end of the text.
        /// </summary>
        public void GetRowCol(out int row, out int col)
        {
            row = 1;
            col = 1;
            int index = 0;
            string s = this.editBoxTest.Text;
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\n')
                {
                    row++;
                    col = 1;
                }
                else
                {
                    if (index == this.editBoxTest.SelectionStart)
                        return;
                    col++;
                }
                index++;
            }
        }

        private void editBoxTest_Leave(object sender, EventArgs e)
        {
            lblRowColGuide.Visible = false;
        }

        private void editBoxTest_Click(object sender, EventArgs e)
        {
            RefreshRowColMessage();
        }

        private void editBoxTest_KeyPress(object sender, KeyPressEventArgs e)
        {
            
        }

        private void editBoxTest_KeyUp(object sender, KeyEventArgs e)
        {
            RefreshRowColMessage();
        }

        /// <summary>
        /// Disposes the components container only when it exists and disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The combo items added here are cleared by FillConnectorCombo on the first SetMapInfo.
        /// The row/column guide starts hidden, and its text is overwritten before it is shown.
        /// </summary>
        private void InitializeComponent()
        {
            UIComboBoxItem itemScrape = new UIComboBoxItem();
            UIComboBoxItem itemText = new UIComboBoxItem();
            UIComboBoxItem itemStaticText = new UIComboBoxItem();
            UIComboBoxItem itemCombobox = new UIComboBoxItem();
            UIComboBoxItem itemButton = new UIComboBoxItem();
            UIComboBoxItem itemRadioButton = new UIComboBoxItem();
            this.linkLabelPaste = new LinkLabel();
            this.linkLabelExtract = new LinkLabel();
            this.editBoxTest = new EditBox();
            this.cmbConnector = new UIComboBox();
            this.lblRole = new Label();
            this.lblConnector = new Label();
            this.lblType = new Label();
            this.lblTest = new Label();
            this.linkLabelHilight = new LinkLabel();
            this.linkLabelParameters = new LinkLabel();
            this.lblRowColGuide = new Label();
            this.SuspendLayout();
            // 
            // linkLabelPaste
            // 
            this.linkLabelPaste.Enabled = false;
            this.linkLabelPaste.Location = new Point(195, 88);
            this.linkLabelPaste.Name = "linkLabelPaste";
            this.linkLabelPaste.Size = new Size(50, 13);
            this.linkLabelPaste.TabIndex = 5;
            this.linkLabelPaste.TabStop = true;
            this.linkLabelPaste.Text = "Paste";
            this.linkLabelPaste.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelPaste_LinkClicked);
            this.linkLabelPaste.EnabledChanged += new EventHandler(this.linkLabelUniversal_EnabledChanged);
            // 
            // linkLabelExtract
            // 
            this.linkLabelExtract.Enabled = false;
            this.linkLabelExtract.Location = new Point(147, 88);
            this.linkLabelExtract.Name = "linkLabelExtract";
            this.linkLabelExtract.Size = new Size(53, 13);
            this.linkLabelExtract.TabIndex = 4;
            this.linkLabelExtract.TabStop = true;
            this.linkLabelExtract.Text = "Extract";
            this.linkLabelExtract.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelExtract_LinkClicked);
            this.linkLabelExtract.EnabledChanged += new EventHandler(this.linkLabelUniversal_EnabledChanged);
            // 
            // editBoxTest
            // 
            this.editBoxTest.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
            this.editBoxTest.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.None;
            this.editBoxTest.Enabled = false;
            this.editBoxTest.FlatBorderColor = SystemColors.ControlDark;
            this.editBoxTest.Location = new Point(66, 42);
            this.editBoxTest.Multiline = true;
            this.editBoxTest.Name = "editBoxTest";
            this.editBoxTest.Size = new Size(164, 43);
            this.editBoxTest.TabIndex = 3;
            this.editBoxTest.WordWrap = false;
            this.editBoxTest.Click += new EventHandler(this.editBoxTest_Click);
            this.editBoxTest.GotFocus += new EventHandler(this.editBoxTest_Enter);
            this.editBoxTest.KeyPress += new KeyPressEventHandler(this.editBoxTest_KeyPress);
            this.editBoxTest.KeyUp += new KeyEventHandler(this.editBoxTest_KeyUp);
            this.editBoxTest.LostFocus += new EventHandler(this.editBoxTest_Leave);
            // 
            // cmbConnector
            // 
            this.cmbConnector.BorderStyle = Janus.Windows.UI.BorderStyle.Flat;
            this.cmbConnector.ComboStyle = ComboStyle.DropDownList;
            this.cmbConnector.Enabled = false;
            itemScrape.FormatStyle.Alpha = 0;
            itemScrape.IsSeparator = false;
            itemScrape.Text = "Standard.Scrape";
            itemText.FormatStyle.Alpha = 0;
            itemText.IsSeparator = false;
            itemText.Text = "Standard.Text";
            itemStaticText.FormatStyle.Alpha = 0;
            itemStaticText.IsSeparator = false;
            itemStaticText.Text = "Standard.StaticText";
            itemCombobox.FormatStyle.Alpha = 0;
            itemCombobox.IsSeparator = false;
            itemCombobox.Text = "Standard.Combobox";
            itemButton.FormatStyle.Alpha = 0;
            itemButton.IsSeparator = false;
            itemButton.Text = "Standard.Button";
            itemRadioButton.FormatStyle.Alpha = 0;
            itemRadioButton.IsSeparator = false;
            itemRadioButton.Text = "Standard.RadioButton";
            this.cmbConnector.Items.AddRange(new UIComboBoxItem[] {
                itemScrape,
                itemText,
                itemStaticText,
                itemCombobox,
                itemButton,
                itemRadioButton});
            this.cmbConnector.Location = new Point(66, 19);
            this.cmbConnector.Name = "cmbConnector";
            this.cmbConnector.Size = new Size(164, 20);
            this.cmbConnector.TabIndex = 1;
            this.cmbConnector.UseThemes = false;
            this.cmbConnector.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            this.cmbConnector.SelectedValueChanged += new EventHandler(this.cmbConnector_SelectedValueChanged);
            // 
            // lblRole
            // 
            this.lblRole.ForeColor = Color.Black;
            this.lblRole.Location = new Point(67, 2);
            this.lblRole.Name = "lblRole";
            this.lblRole.Size = new Size(124, 15);
            this.lblRole.TabIndex = 12;
            this.lblRole.Text = "N/A";
            // 
            // lblConnector
            // 
            this.lblConnector.AutoSize = true;
            this.lblConnector.Location = new Point(-2, 22);
            this.lblConnector.Name = "lblConnector";
            this.lblConnector.Size = new Size(59, 13);
            this.lblConnector.TabIndex = 0;
            this.lblConnector.Text = "Connector:";
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new Point(-2, 2);
            this.lblType.Name = "lblType";
            this.lblType.Size = new Size(34, 13);
            this.lblType.TabIndex = 14;
            this.lblType.Text = "Type:";
            // 
            // lblTest
            // 
            this.lblTest.AutoSize = true;
            this.lblTest.Location = new Point(-1, 41);
            this.lblTest.Name = "lblTest";
            this.lblTest.Size = new Size(31, 13);
            this.lblTest.TabIndex = 2;
            this.lblTest.Text = "Test:";
            // 
            // linkLabelHilight
            // 
            this.linkLabelHilight.Location = new Point(195, 1);
            this.linkLabelHilight.Name = "linkLabelHilight";
            this.linkLabelHilight.Size = new Size(50, 13);
            this.linkLabelHilight.TabIndex = 6;
            this.linkLabelHilight.TabStop = true;
            this.linkLabelHilight.Text = "Hilight";
            this.linkLabelHilight.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelHilight_LinkClicked);
            this.linkLabelHilight.EnabledChanged += new EventHandler(this.linkLabelUniversal_EnabledChanged);
            // 
            // linkLabelParameters
            // 
            this.linkLabelParameters.Enabled = false;
            this.linkLabelParameters.Location = new Point(63, 88);
            this.linkLabelParameters.Name = "linkLabelParameters";
            this.linkLabelParameters.Size = new Size(84, 13);
            this.linkLabelParameters.TabIndex = 15;
            this.linkLabelParameters.TabStop = true;
            this.linkLabelParameters.Text = "Parameters";
            this.linkLabelParameters.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelParameters_LinkClicked);
            this.linkLabelParameters.EnabledChanged += new EventHandler(this.linkLabelUniversal_EnabledChanged);
            // 
            // lblRowColGuide
            // 
            this.lblRowColGuide.Font = new Font("Microsoft Sans Serif", 7F);
            this.lblRowColGuide.ForeColor = SystemColors.ControlDarkDark;
            this.lblRowColGuide.Location = new Point(30, 103);
            this.lblRowColGuide.Name = "lblRowColGuide";
            this.lblRowColGuide.Size = new Size(202, 13);
            this.lblRowColGuide.TabIndex = 16;
            this.lblRowColGuide.Text = "Row=2 Col=120 Total=455";
            this.lblRowColGuide.TextAlign = ContentAlignment.TopRight;
            this.lblRowColGuide.Visible = false;
            // 
            // ScreenFieldControl
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.Controls.Add(this.editBoxTest);
            this.Controls.Add(this.cmbConnector);
            this.Controls.Add(this.lblRowColGuide);
            this.Controls.Add(this.linkLabelParameters);
            this.Controls.Add(this.linkLabelHilight);
            this.Controls.Add(this.lblTest);
            this.Controls.Add(this.lblType);
            this.Controls.Add(this.lblConnector);
            this.Controls.Add(this.lblRole);
            this.Controls.Add(this.linkLabelPaste);
            this.Controls.Add(this.linkLabelExtract);
            this.Name = "ScreenFieldControl";
            this.Size = new Size(248, 130);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
