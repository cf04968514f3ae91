/*
 * A modal dialog that edits a MagicButtonConfig: which anchors around a target window may hold the
 * button (titlebar, top, right side, or a connector-defined custom spot), their X/Y offsets, and
 * the polling and main-module flags. Edit builds the form, assigns RegWin, loads the config
 * through SetData, and on OK returns a new config built by GetData. The checkbox and combo
 * handlers all end in SetEnabledState, which keeps the dependent controls and OK in step with the
 * choices. The Test links show a MagicButtonSimulator for one anchor, which the timer or closing
 * the form disposes through CloseButton.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using GridEX = Janus.Windows.GridEX;
using RenneVo.Core;
using RenneVo.AppspaceEditor;
using RenneVo.DMS;
using RenneVo.ButtonLib;
using RenneVo.ScriptEditor;
using RenneVo.Extensibility;

namespace RenneVo.AppspaceEditor
{
    public class AlertButtonConfigForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Source of the appspace connectors read by SetData and the window scanned by Test, so it
        /// must be assigned before either runs.
        /// </summary>
        private RegWin _regWin;
        /// <summary>
        /// The simulator shown by the latest Test, or null when none is on screen; CloseButton is
        /// the only place it is disposed.
        /// </summary>
        private MagicButtonSimulator _nowShowing;

        private System.ComponentModel.IContainer components;
        private Janus.Windows.EditControls.UICheckBox uiCheckBoxTitlebar;
        private Janus.Windows.EditControls.UICheckBox uiCheckBoxTop;
        private Janus.Windows.EditControls.UICheckBox uiCheckBoxRight;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private Janus.Windows.GridEX.EditControls.IntegerUpDown xOffsetYTop;
        private Janus.Windows.GridEX.EditControls.IntegerUpDown xOffsetXTop;
        private Janus.Windows.GridEX.EditControls.IntegerUpDown xOffsetYRight;
        private Janus.Windows.GridEX.EditControls.IntegerUpDown xOffsetXRight;
        private System.Windows.Forms.LinkLabel linkLabelRestore;
        private Janus.Windows.EditControls.UIButton btnCancel;
        private Janus.Windows.EditControls.UIButton btnOK;
        private Janus.Windows.GridEX.EditControls.IntegerUpDown xOffsetYTitlebar;
        private Janus.Windows.GridEX.EditControls.IntegerUpDown xOffsetXTitlebar;
        private System.Windows.Forms.LinkLabel linkLabelTestTitlebar;
        private System.Windows.Forms.LinkLabel linkLabelTestTop;
        private System.Windows.Forms.LinkLabel linkLabelTestRight;
        private System.Windows.Forms.Timer timer1;
        private Janus.Windows.EditControls.UIGroupBox uiGroupBox1;
        private Janus.Windows.EditControls.UICheckBox uiCheckBoxMainModule;
        private Janus.Windows.EditControls.UIGroupBox uiGroupBox2;
        private Janus.Windows.EditControls.UICheckBox uiCheckBoxPolling;
        private Janus.Windows.UI.CommandBars.UICommandManager uiCommandManager1;
        private Janus.Windows.UI.CommandBars.UIRebar BottomRebar1;
        private Janus.Windows.UI.CommandBars.UIRebar LeftRebar1;
        private Janus.Windows.UI.CommandBars.UIRebar RightRebar1;
        private Janus.Windows.UI.CommandBars.UIRebar TopRebar1;
        private Janus.Windows.UI.Dock.UIPanelManager uiPanelManager1;
        private Janus.Windows.EditControls.UIComboBox cmbCustom;
        private System.Windows.Forms.LinkLabel linkLabelTestCustom;
        private Janus.Windows.EditControls.UICheckBox uiCheckBoxCustom;

        public AlertButtonConfigForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Checks all three fixed anchors and fills each offset pair with the defaults
        /// MagicButtonLocation gives for that anchor, then unchecks the custom anchor and clears
        /// its selection.
        /// </summary>
        public void RestoreDefaults()
        {
            uiCheckBoxTitlebar.Checked = true;
            xOffsetXTitlebar.Value = MagicButtonLocation.GetDefaultOffsetX(ButtonAnchorLocations.TopRightInside);
            xOffsetYTitlebar.Value = MagicButtonLocation.GetDefaultOffsetY(ButtonAnchorLocations.TopRightInside);

            uiCheckBoxTop.Checked = true;
            xOffsetXTop.Value = MagicButtonLocation.GetDefaultOffsetX(ButtonAnchorLocations.TopRightOuter);
            xOffsetYTop.Value = MagicButtonLocation.GetDefaultOffsetY(ButtonAnchorLocations.TopRightOuter);

            uiCheckBoxRight.Checked = true;
            xOffsetXRight.Value = MagicButtonLocation.GetDefaultOffsetX(ButtonAnchorLocations.RightTop);
            xOffsetYRight.Value = MagicButtonLocation.GetDefaultOffsetY(ButtonAnchorLocations.RightTop);

            uiCheckBoxCustom.Checked = false;
            cmbCustom.SelectedIndex= -1;
        }

        private void linkLabelRestore_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            RestoreDefaults();
        }

        public static MagicButtonConfig Edit(MagicButtonConfig magicButtonConfig, RegWin regWin)
        {
            AlertButtonConfigForm frm = new AlertButtonConfigForm();
            // Must come before SetData, because SetData walks _regWin.BoundToAppspace.Connectors.
            frm.RegWin = regWin;
            frm.SetData(magicButtonConfig);
            if (Animate.ShowDialogRight(frm, 20) == DialogResult.OK)
            {
                return frm.GetData();
            }
            // On any result other than OK the caller gets back the same object it passed in,
            // unchanged.
            return magicButtonConfig;
        }

        public RegWin RegWin
        {
            get { return _regWin; }
            set { _regWin = value; }
        }

        /// <summary>
        /// An offset pair is editable only while its anchor is checked; the same pattern repeats
        /// for the top and right anchors below.
        /// </summary>
        private void uiCheckBoxTitlebar_CheckedChanged(object sender, System.EventArgs e)
        {
            xOffsetXTitlebar.Enabled = uiCheckBoxTitlebar.Checked;
            xOffsetYTitlebar.Enabled = uiCheckBoxTitlebar.Checked;
            SetEnabledState();
        }

        private void uiCheckBoxTop_CheckedChanged(object sender, System.EventArgs e)
        {
            xOffsetXTop.Enabled = uiCheckBoxTop.Checked;
            xOffsetYTop.Enabled = uiCheckBoxTop.Checked;
            SetEnabledState();
        }

        private void uiCheckBoxRight_CheckedChanged(object sender, System.EventArgs e)
        {
            xOffsetXRight.Enabled = uiCheckBoxRight.Checked;
            xOffsetYRight.Enabled = uiCheckBoxRight.Checked;
            SetEnabledState();
        }

        /// <summary>
        /// Builds the locations in a fixed order: titlebar, top, right, custom. For example,
        /// titlebar at (3, -2) and right at (0, 5) checked gives [TopRightInside(3,-2),
        /// RightTop(0,5)].
        /// </summary>
        private MagicButtonConfig GetData()
        {
            List<MagicButtonLocation> list = new List<MagicButtonLocation>();
            if (uiCheckBoxTitlebar.Checked)
            {
                list.Add(new MagicButtonLocation(ButtonAnchorLocations.TopRightInside, xOffsetXTitlebar.Value, xOffsetYTitlebar.Value));
            }
            if (uiCheckBoxTop.Checked)
            {
                list.Add(new MagicButtonLocation(ButtonAnchorLocations.TopRightOuter, xOffsetXTop.Value, xOffsetYTop.Value));
            }
            if (uiCheckBoxRight.Checked)
            {
                list.Add(new MagicButtonLocation(ButtonAnchorLocations.RightTop, xOffsetXRight.Value, xOffsetYRight.Value));
            }
            // A checked custom anchor with no connector selected adds nothing to the list.
            if (uiCheckBoxCustom.Checked && cmbCustom.SelectedValue != null)
            {
                list.Add(new MagicButtonLocation((String)cmbCustom.SelectedValue));
            }

            return new MagicButtonConfig(list.ToArray(), uiCheckBoxPolling.Checked, uiCheckBoxMainModule.Checked);
        }

        private void SetData(MagicButtonConfig config)
        {
            // The combo lists only connectors whose Runtime is non-null and supports a customized
            // button; if none qualify, SetEnabledState disables the custom checkbox.
            cmbCustom.Items.Clear();
            foreach (Connector conn in _regWin.BoundToAppspace.Connectors)
            {
                if (conn.Runtime != null && conn.Runtime.IsCustomizeButtonSupported())
                {
                    cmbCustom.Items.Add(conn.ID);
                }
            }

            uiCheckBoxPolling.Checked = config.ForcedPolling;
            uiCheckBoxMainModule.Checked = config.MainModule;
            // Checkboxes are only ever set to true in this loop, so each saved location switches
            // on its anchor and anchors absent from the config stay unchecked.
            foreach (MagicButtonLocation spot in config.Locations)
            {
                switch (spot.Anchor)
                {
                    case ButtonAnchorLocations.TopRightInside:
                        uiCheckBoxTitlebar.Checked = true;
                        xOffsetXTitlebar.Value = spot.OffsetX;
                        xOffsetYTitlebar.Value = spot.OffsetY;
                        break;

                    case ButtonAnchorLocations.RightTop:
                        uiCheckBoxRight.Checked = true;
                        xOffsetXRight.Value = spot.OffsetX;
                        xOffsetYRight.Value = spot.OffsetY;
                        break;

                    case ButtonAnchorLocations.TopRightOuter:
                        uiCheckBoxTop.Checked = true;
                        xOffsetXTop.Value = spot.OffsetX;
                        xOffsetYTop.Value = spot.OffsetY;
                        break;
                    // A custom location is restored by its connector's ID, which must be among the
                    // IDs just added to the combo.
                    case ButtonAnchorLocations.Connector:
                        uiCheckBoxCustom.Checked = true;
                        cmbCustom.SelectedValue = spot.Connector.ID;
                        break;
                }
                // Runs after every location; an unchecked anchor gets default offsets, while an
                // anchor already filled from the config is left alone because it stays checked.
                if (!uiCheckBoxTitlebar.Checked)
                {
                    xOffsetXTitlebar.Value = MagicButtonLocation.GetDefaultOffsetX(ButtonAnchorLocations.TopRightInside);
                    xOffsetYTitlebar.Value = MagicButtonLocation.GetDefaultOffsetY(ButtonAnchorLocations.TopRightInside);
                }
                if (!uiCheckBoxTop.Checked)
                {
                    xOffsetXTop.Value = MagicButtonLocation.GetDefaultOffsetX(ButtonAnchorLocations.TopRightOuter);
                    xOffsetYTop.Value = MagicButtonLocation.GetDefaultOffsetY(ButtonAnchorLocations.TopRightOuter);
                }
                if (!uiCheckBoxRight.Checked)
                {
                    xOffsetXRight.Value = MagicButtonLocation.GetDefaultOffsetX(ButtonAnchorLocations.RightTop);
                    xOffsetYRight.Value = MagicButtonLocation.GetDefaultOffsetY(ButtonAnchorLocations.RightTop);
                }

            }
            // Called once at the end so the custom controls and OK reflect the loaded config.
            SetEnabledState();
        }

        private void linkLabelTestTitlebar_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // The connector ID is passed along but Test uses it only for the Connector anchor.
            Test(ButtonAnchorLocations.TopRightInside, xOffsetXTitlebar.Value, xOffsetYTitlebar.Value, // X & Y
                (string)cmbCustom.SelectedValue);
        }

        private void linkLabelTestTop_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            Test(ButtonAnchorLocations.TopRightOuter, xOffsetXTop.Value, xOffsetYTop.Value, // X & Y
                (String)cmbCustom.SelectedValue);
        }

        private void linkLabelTestRight_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            Test(ButtonAnchorLocations.RightTop, xOffsetXRight.Value, xOffsetYRight.Value, // X & Y
                (String)cmbCustom.SelectedValue);
        }

        /// <summary>
        /// Removes any simulator still showing, rescans the registered window and shows a new one
        /// only if the window is available. The timer's 5000 ms interval sets how long it stays up.
        /// </summary>
        private void Test(ButtonAnchorLocations anchor, int offsetX, int offsetY, string connectorID)
        {
            CloseButton();
            RegWin.Scan();
            if (RegWin.IsAvailable)
            {
                MagicButtonLocation location;
                if (anchor==ButtonAnchorLocations.Connector)
                    location = new MagicButtonLocation(connectorID);
                else
                    location = new MagicButtonLocation(anchor, offsetX, offsetY);
                _nowShowing = new MagicButtonSimulator(RegWin, location);
                // The Tick handler is added here and removed in CloseButton, so repeated tests
                // never leave more than one subscription.
                timer1.Tick += new EventHandler(TimerTickHandler);
                timer1.Start();
            }
        }

        /// <summary>
        /// Fires once per test: CloseButton stops the timer before any second tick.
        /// </summary>
        private void TimerTickHandler(object sender, EventArgs e)
        {
            CloseButton();
        }

        /// <summary>
        /// Stops the timer, detaches the handler and disposes the simulator. The null check makes
        /// repeated calls harmless.
        /// </summary>
        private void CloseButton()
        {
            if (_nowShowing != null)
            {
                timer1.Stop();
                timer1.Tick -= new EventHandler(TimerTickHandler);
                _nowShowing.Dispose();
                _nowShowing = null;
            }
        }

        /// <summary>
        /// Keeps a test button from staying on screen after the dialog closes.
        /// </summary>
        private void AlertButtonsSupportedForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            CloseButton();
        }

        private void cmbCustom_SelectedValueChanged(object sender, EventArgs e)
        {
            SetEnabledState();
        }

        private void uiCheckBoxCustom_CheckedChanged(object sender, EventArgs e)
        {
            SetEnabledState();
        }

        /// <summary>
        /// The custom checkbox is usable only when at least one connector qualified; the combo only
        /// when that checkbox is also checked; its Test link only when a connector is selected. OK
        /// needs at least one fixed anchor, or a checked custom anchor with a selection.
        /// </summary>
        private void SetEnabledState()
        {
            uiCheckBoxCustom.Enabled = cmbCustom.Items.Count > 0;
            cmbCustom.Enabled = uiCheckBoxCustom.Enabled && uiCheckBoxCustom.Checked;
            linkLabelTestCustom.Enabled = uiCheckBoxCustom.Enabled && cmbCustom.Enabled && cmbCustom.SelectedValue != null;
            btnOK.Enabled = uiCheckBoxTitlebar.Checked || uiCheckBoxRight.Checked || uiCheckBoxTop.Checked || 
                (uiCheckBoxCustom.Checked && cmbCustom.SelectedValue != null);
        }

        private void linkLabelTestCustom_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The link is enabled only with a selection, so SelectedItem is set here. The zero
            // offsets are ignored for the Connector anchor.
            Test(ButtonAnchorLocations.Connector, 0, 0, cmbCustom.SelectedItem.Text);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    // The container owns timer1, uiCommandManager1 and uiPanelManager1, so
                    // disposing it disposes them too.
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The offset boxes and all three custom controls start disabled; the handlers and
        /// SetEnabledState enable them later. The offsets are limited to the range -2000 to 2000.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.uiCheckBoxTitlebar = new Janus.Windows.EditControls.UICheckBox();
            this.uiCheckBoxTop = new Janus.Windows.EditControls.UICheckBox();
            this.uiCheckBoxRight = new Janus.Windows.EditControls.UICheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.xOffsetYTop = new Janus.Windows.GridEX.EditControls.IntegerUpDown();
            this.xOffsetXTop = new Janus.Windows.GridEX.EditControls.IntegerUpDown();
            this.xOffsetYRight = new Janus.Windows.GridEX.EditControls.IntegerUpDown();
            this.xOffsetXRight = new Janus.Windows.GridEX.EditControls.IntegerUpDown();
            this.linkLabelRestore = new System.Windows.Forms.LinkLabel();
            this.btnCancel = new Janus.Windows.EditControls.UIButton();
            this.btnOK = new Janus.Windows.EditControls.UIButton();
            this.xOffsetYTitlebar = new Janus.Windows.GridEX.EditControls.IntegerUpDown();
            this.xOffsetXTitlebar = new Janus.Windows.GridEX.EditControls.IntegerUpDown();
            this.linkLabelTestTitlebar = new System.Windows.Forms.LinkLabel();
            this.linkLabelTestTop = new System.Windows.Forms.LinkLabel();
            this.linkLabelTestRight = new System.Windows.Forms.LinkLabel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.uiGroupBox1 = new Janus.Windows.EditControls.UIGroupBox();
            this.cmbCustom = new Janus.Windows.EditControls.UIComboBox();
            this.linkLabelTestCustom = new System.Windows.Forms.LinkLabel();
            this.uiCheckBoxCustom = new Janus.Windows.EditControls.UICheckBox();
            this.uiCheckBoxMainModule = new Janus.Windows.EditControls.UICheckBox();
            this.uiGroupBox2 = new Janus.Windows.EditControls.UIGroupBox();
            this.uiCheckBoxPolling = new Janus.Windows.EditControls.UICheckBox();
            this.uiCommandManager1 = new Janus.Windows.UI.CommandBars.UICommandManager(this.components);
            this.BottomRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.LeftRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.RightRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.TopRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.uiPanelManager1 = new Janus.Windows.UI.Dock.UIPanelManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).BeginInit();
            this.uiGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox2)).BeginInit();
            this.uiGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiCommandManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // uiCheckBoxTitlebar
            // 
            this.uiCheckBoxTitlebar.Location = new System.Drawing.Point(29, 49);
            this.uiCheckBoxTitlebar.Name = "uiCheckBoxTitlebar";
            this.uiCheckBoxTitlebar.Size = new System.Drawing.Size(164, 23);
            this.uiCheckBoxTitlebar.TabIndex = 0;
            this.uiCheckBoxTitlebar.Text = "On Titlebar of target window";
            this.uiCheckBoxTitlebar.UseThemes = false;
            this.uiCheckBoxTitlebar.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            this.uiCheckBoxTitlebar.CheckedChanged += new System.EventHandler(this.uiCheckBoxTitlebar_CheckedChanged);
            // 
            // uiCheckBoxTop
            // 
            this.uiCheckBoxTop.Location = new System.Drawing.Point(29, 73);
            this.uiCheckBoxTop.Name = "uiCheckBoxTop";
            this.uiCheckBoxTop.Size = new System.Drawing.Size(153, 23);
            this.uiCheckBoxTop.TabIndex = 1;
            this.uiCheckBoxTop.Text = "On Top of target window";
            this.uiCheckBoxTop.UseThemes = false;
            this.uiCheckBoxTop.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            this.uiCheckBoxTop.CheckedChanged += new System.EventHandler(this.uiCheckBoxTop_CheckedChanged);
            // 
            // uiCheckBoxRight
            // 
            this.uiCheckBoxRight.Location = new System.Drawing.Point(29, 97);
            this.uiCheckBoxRight.Name = "uiCheckBoxRight";
            this.uiCheckBoxRight.Size = new System.Drawing.Size(176, 23);
            this.uiCheckBoxRight.TabIndex = 2;
            this.uiCheckBoxRight.Text = "On Right side of target window";
            this.uiCheckBoxRight.UseThemes = false;
            this.uiCheckBoxRight.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            this.uiCheckBoxRight.CheckedChanged += new System.EventHandler(this.uiCheckBoxRight_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Underline);
            this.label1.Location = new System.Drawing.Point(26, 34);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(179, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Location of Magic Button                  ";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Underline);
            this.label2.Location = new System.Drawing.Point(228, 34);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "X Offset  ";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Underline);
            this.label3.Location = new System.Drawing.Point(288, 34);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Y Offset  ";
            // 
            // xOffsetYTop
            // 
            this.xOffsetYTop.Enabled = false;
            this.xOffsetYTop.Location = new System.Drawing.Point(291, 76);
            this.xOffsetYTop.Maximum = 2000;
            this.xOffsetYTop.Minimum = -2000;
            this.xOffsetYTop.Name = "xOffsetYTop";
            this.xOffsetYTop.Size = new System.Drawing.Size(44, 20);
            this.xOffsetYTop.TabIndex = 9;
            this.xOffsetYTop.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            // 
            // xOffsetXTop
            // 
            this.xOffsetXTop.Enabled = false;
            this.xOffsetXTop.Location = new System.Drawing.Point(231, 76);
            this.xOffsetXTop.Maximum = 2000;
            this.xOffsetXTop.Minimum = -2000;
            this.xOffsetXTop.Name = "xOffsetXTop";
            this.xOffsetXTop.Size = new System.Drawing.Size(44, 20);
            this.xOffsetXTop.TabIndex = 8;
            this.xOffsetXTop.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            // 
            // xOffsetYRight
            // 
            this.xOffsetYRight.Enabled = false;
            this.xOffsetYRight.Location = new System.Drawing.Point(291, 100);
            this.xOffsetYRight.Maximum = 2000;
            this.xOffsetYRight.Minimum = -2000;
            this.xOffsetYRight.Name = "xOffsetYRight";
            this.xOffsetYRight.Size = new System.Drawing.Size(44, 20);
            this.xOffsetYRight.TabIndex = 11;
            this.xOffsetYRight.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            // 
            // xOffsetXRight
            // 
            this.xOffsetXRight.Enabled = false;
            this.xOffsetXRight.Location = new System.Drawing.Point(231, 100);
            this.xOffsetXRight.Maximum = 2000;
            this.xOffsetXRight.Minimum = -2000;
            this.xOffsetXRight.Name = "xOffsetXRight";
            this.xOffsetXRight.Size = new System.Drawing.Size(44, 20);
            this.xOffsetXRight.TabIndex = 10;
            this.xOffsetXRight.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            // 
            // linkLabelRestore
            // 
            this.linkLabelRestore.AutoSize = true;
            this.linkLabelRestore.Location = new System.Drawing.Point(288, 12);
            this.linkLabelRestore.Name = "linkLabelRestore";
            this.linkLabelRestore.Size = new System.Drawing.Size(101, 13);
            this.linkLabelRestore.TabIndex = 12;
            this.linkLabelRestore.TabStop = true;
            this.linkLabelRestore.Text = "Restore to Defaults";
            this.linkLabelRestore.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelRestore_LinkClicked);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.HighlightActiveButton = false;
            this.btnCancel.Location = new System.Drawing.Point(334, 217);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.ShowFocusRectangle = false;
            this.btnCancel.Size = new System.Drawing.Size(67, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseThemes = false;
            this.btnCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.HighlightActiveButton = false;
            this.btnOK.Location = new System.Drawing.Point(334, 188);
            this.btnOK.Name = "btnOK";
            this.btnOK.ShowFocusRectangle = false;
            this.btnOK.Size = new System.Drawing.Size(67, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.UseThemes = false;
            this.btnOK.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // xOffsetYTitlebar
            // 
            this.xOffsetYTitlebar.Enabled = false;
            this.xOffsetYTitlebar.Location = new System.Drawing.Point(291, 52);
            this.xOffsetYTitlebar.Maximum = 2000;
            this.xOffsetYTitlebar.Minimum = -2000;
            this.xOffsetYTitlebar.Name = "xOffsetYTitlebar";
            this.xOffsetYTitlebar.Size = new System.Drawing.Size(44, 20);
            this.xOffsetYTitlebar.TabIndex = 6;
            this.xOffsetYTitlebar.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            // 
            // xOffsetXTitlebar
            // 
            this.xOffsetXTitlebar.Enabled = false;
            this.xOffsetXTitlebar.Location = new System.Drawing.Point(231, 52);
            this.xOffsetXTitlebar.Maximum = 2000;
            this.xOffsetXTitlebar.Minimum = -2000;
            this.xOffsetXTitlebar.Name = "xOffsetXTitlebar";
            this.xOffsetXTitlebar.Size = new System.Drawing.Size(44, 20);
            this.xOffsetXTitlebar.TabIndex = 3;
            this.xOffsetXTitlebar.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            // 
            // linkLabelTestTitlebar
            // 
            this.linkLabelTestTitlebar.AutoSize = true;
            this.linkLabelTestTitlebar.Location = new System.Drawing.Point(341, 54);
            this.linkLabelTestTitlebar.Name = "linkLabelTestTitlebar";
            this.linkLabelTestTitlebar.Size = new System.Drawing.Size(28, 13);
            this.linkLabelTestTitlebar.TabIndex = 13;
            this.linkLabelTestTitlebar.TabStop = true;
            this.linkLabelTestTitlebar.Text = "Test";
            this.linkLabelTestTitlebar.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelTestTitlebar_LinkClicked);
            // 
            // linkLabelTestTop
            // 
            this.linkLabelTestTop.AutoSize = true;
            this.linkLabelTestTop.Location = new System.Drawing.Point(341, 79);
            this.linkLabelTestTop.Name = "linkLabelTestTop";
            this.linkLabelTestTop.Size = new System.Drawing.Size(28, 13);
            this.linkLabelTestTop.TabIndex = 14;
            this.linkLabelTestTop.TabStop = true;
            this.linkLabelTestTop.Text = "Test";
            this.linkLabelTestTop.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelTestTop_LinkClicked);
            // 
            // linkLabelTestRight
            // 
            this.linkLabelTestRight.AutoSize = true;
            this.linkLabelTestRight.Location = new System.Drawing.Point(341, 103);
            this.linkLabelTestRight.Name = "linkLabelTestRight";
            this.linkLabelTestRight.Size = new System.Drawing.Size(28, 13);
            this.linkLabelTestRight.TabIndex = 15;
            this.linkLabelTestRight.TabStop = true;
            this.linkLabelTestRight.Text = "Test";
            this.linkLabelTestRight.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelTestRight_LinkClicked);
            // 
            // timer1
            // 
            this.timer1.Interval = 5000;
            // 
            // uiGroupBox1
            // 
            this.uiGroupBox1.Controls.Add(this.cmbCustom);
            this.uiGroupBox1.Controls.Add(this.linkLabelTestCustom);
            this.uiGroupBox1.Controls.Add(this.uiCheckBoxCustom);
            this.uiGroupBox1.Controls.Add(this.uiCheckBoxTitlebar);
            this.uiGroupBox1.Controls.Add(this.linkLabelTestRight);
            this.uiGroupBox1.Controls.Add(this.uiCheckBoxTop);
            this.uiGroupBox1.Controls.Add(this.linkLabelRestore);
            this.uiGroupBox1.Controls.Add(this.linkLabelTestTop);
            this.uiGroupBox1.Controls.Add(this.uiCheckBoxRight);
            this.uiGroupBox1.Controls.Add(this.linkLabelTestTitlebar);
            this.uiGroupBox1.Controls.Add(this.xOffsetXTitlebar);
            this.uiGroupBox1.Controls.Add(this.label1);
            this.uiGroupBox1.Controls.Add(this.label2);
            this.uiGroupBox1.Controls.Add(this.xOffsetYTitlebar);
            this.uiGroupBox1.Controls.Add(this.xOffsetYRight);
            this.uiGroupBox1.Controls.Add(this.label3);
            this.uiGroupBox1.Controls.Add(this.xOffsetXRight);
            this.uiGroupBox1.Controls.Add(this.xOffsetXTop);
            this.uiGroupBox1.Controls.Add(this.xOffsetYTop);
            this.uiGroupBox1.Location = new System.Drawing.Point(12, 12);
            this.uiGroupBox1.Name = "uiGroupBox1";
            this.uiGroupBox1.Size = new System.Drawing.Size(396, 161);
            this.uiGroupBox1.TabIndex = 16;
            this.uiGroupBox1.Text = "Allowable Button Locations";
            this.uiGroupBox1.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
            // 
            // cmbCustom
            // 
            this.cmbCustom.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
            this.cmbCustom.Enabled = false;
            this.cmbCustom.Location = new System.Drawing.Point(138, 125);
            this.cmbCustom.Name = "cmbCustom";
            this.cmbCustom.Size = new System.Drawing.Size(197, 20);
            this.cmbCustom.TabIndex = 18;
            this.cmbCustom.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            this.cmbCustom.SelectedValueChanged += new System.EventHandler(this.cmbCustom_SelectedValueChanged);
            // 
            // linkLabelTestCustom
            // 
            this.linkLabelTestCustom.AutoSize = true;
            this.linkLabelTestCustom.Enabled = false;
            this.linkLabelTestCustom.Location = new System.Drawing.Point(341, 129);
            this.linkLabelTestCustom.Name = "linkLabelTestCustom";
            this.linkLabelTestCustom.Size = new System.Drawing.Size(28, 13);
            this.linkLabelTestCustom.TabIndex = 17;
            this.linkLabelTestCustom.TabStop = true;
            this.linkLabelTestCustom.Text = "Test";
            this.linkLabelTestCustom.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelTestCustom_LinkClicked);
            // 
            // uiCheckBoxCustom
            // 
            this.uiCheckBoxCustom.Enabled = false;
            this.uiCheckBoxCustom.Location = new System.Drawing.Point(29, 125);
            this.uiCheckBoxCustom.Name = "uiCheckBoxCustom";
            this.uiCheckBoxCustom.Size = new System.Drawing.Size(136, 20);
            this.uiCheckBoxCustom.TabIndex = 16;
            this.uiCheckBoxCustom.Text = "Custom Location";
            this.uiCheckBoxCustom.UseThemes = false;
            this.uiCheckBoxCustom.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            this.uiCheckBoxCustom.CheckedChanged += new System.EventHandler(this.uiCheckBoxCustom_CheckedChanged);
            // 
            // uiCheckBoxMainModule
            // 
            this.uiCheckBoxMainModule.Location = new System.Drawing.Point(29, 19);
            this.uiCheckBoxMainModule.Name = "uiCheckBoxMainModule";
            this.uiCheckBoxMainModule.Size = new System.Drawing.Size(212, 23);
            this.uiCheckBoxMainModule.TabIndex = 17;
            this.uiCheckBoxMainModule.Text = "Place button on Main Module Window";
            this.uiCheckBoxMainModule.UseThemes = false;
            this.uiCheckBoxMainModule.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            // 
            // uiGroupBox2
            // 
            this.uiGroupBox2.Controls.Add(this.uiCheckBoxPolling);
            this.uiGroupBox2.Controls.Add(this.uiCheckBoxMainModule);
            this.uiGroupBox2.Location = new System.Drawing.Point(9, 175);
            this.uiGroupBox2.Name = "uiGroupBox2";
            this.uiGroupBox2.Size = new System.Drawing.Size(316, 71);
            this.uiGroupBox2.TabIndex = 18;
            this.uiGroupBox2.Text = "Advanced";
            this.uiGroupBox2.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
            // 
            // uiCheckBoxPolling
            // 
            this.uiCheckBoxPolling.Location = new System.Drawing.Point(29, 40);
            this.uiCheckBoxPolling.Name = "uiCheckBoxPolling";
            this.uiCheckBoxPolling.Size = new System.Drawing.Size(212, 23);
            this.uiCheckBoxPolling.TabIndex = 18;
            this.uiCheckBoxPolling.Text = "Force polling to assure button visibility";
            this.uiCheckBoxPolling.UseThemes = false;
            this.uiCheckBoxPolling.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            // 
            // uiCommandManager1
            // 
            this.uiCommandManager1.BottomRebar = this.BottomRebar1;
            this.uiCommandManager1.ContainerControl = this;
            this.uiCommandManager1.Id = new System.Guid("8f35e009-cfa1-4921-8c39-932ae9605da4");
            this.uiCommandManager1.LeftRebar = this.LeftRebar1;
            this.uiCommandManager1.RightRebar = this.RightRebar1;
            this.uiCommandManager1.TopRebar = this.TopRebar1;
            // 
            // BottomRebar1
            // 
            this.BottomRebar1.CommandManager = this.uiCommandManager1;
            this.BottomRebar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.BottomRebar1.Location = new System.Drawing.Point(0, 257);
            this.BottomRebar1.Margin = new System.Windows.Forms.Padding(2);
            this.BottomRebar1.Name = "BottomRebar1";
            this.BottomRebar1.Size = new System.Drawing.Size(421, 0);
            // 
            // LeftRebar1
            // 
            this.LeftRebar1.CommandManager = this.uiCommandManager1;
            this.LeftRebar1.Dock = System.Windows.Forms.DockStyle.Left;
            this.LeftRebar1.Location = new System.Drawing.Point(0, 0);
            this.LeftRebar1.Margin = new System.Windows.Forms.Padding(2);
            this.LeftRebar1.Name = "LeftRebar1";
            this.LeftRebar1.Size = new System.Drawing.Size(0, 257);
            // 
            // RightRebar1
            // 
            this.RightRebar1.CommandManager = this.uiCommandManager1;
            this.RightRebar1.Dock = System.Windows.Forms.DockStyle.Right;
            this.RightRebar1.Location = new System.Drawing.Point(421, 0);
            this.RightRebar1.Margin = new System.Windows.Forms.Padding(2);
            this.RightRebar1.Name = "RightRebar1";
            this.RightRebar1.Size = new System.Drawing.Size(0, 257);
            // 
            // TopRebar1
            // 
            this.TopRebar1.CommandManager = this.uiCommandManager1;
            this.TopRebar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopRebar1.Location = new System.Drawing.Point(0, 0);
            this.TopRebar1.Margin = new System.Windows.Forms.Padding(2);
            this.TopRebar1.Name = "TopRebar1";
            this.TopRebar1.Size = new System.Drawing.Size(421, 0);
            // 
            // uiPanelManager1
            // 
            this.uiPanelManager1.ContainerControl = this;
            // 
            // AlertButtonConfigForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(421, 257);
            this.Controls.Add(this.uiGroupBox2);
            this.Controls.Add(this.uiGroupBox1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.LeftRebar1);
            this.Controls.Add(this.RightRebar1);
            this.Controls.Add(this.TopRebar1);
            this.Controls.Add(this.BottomRebar1);
            this.Font = new System.Drawing.Font("Tahoma", 8F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "AlertButtonConfigForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Magic Button Configuration";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AlertButtonsSupportedForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).EndInit();
            this.uiGroupBox1.ResumeLayout(false);
            this.uiGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox2)).EndInit();
            this.uiGroupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiCommandManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelManager1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
