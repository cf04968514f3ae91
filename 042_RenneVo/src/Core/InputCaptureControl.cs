/*
 * Captures one trigger, either a mouse click (button, single or double, plus modifier keys) or a
 * key press with modifiers, and shows it as text. The combo box chooses the mode. Mouse mode lays
 * a label over the edit box to receive clicks, and key mode makes the edit box itself receive key
 * presses. Every change to the captured fields ends with ValueChanged so a host can react.
 * SetValue loads an existing RwEvent by switching mode first, then restoring the fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WindowsHook;

namespace RenneVo.Core
{
    public class InputCaptureControl : UserControl
    {
        /// <summary>
        /// The public fields hold the captured value. Button or Key being None is how HasValue and
        /// the IsValue properties decide whether anything was captured.
        /// </summary>
        public bool Alt;
        public bool Control;
        public bool Shift;
        public MouseButtons Button = MouseButtons.None;
        public Keys Key = Keys.None;
        /// <summary>
        /// 1 for a single click and 2 for a double click; RefreshClickText omits the click word
        /// when this is 0 or less.
        /// </summary>
        public int Clicks = 1;

        public InputCaptureControl()
        {
            InitializeComponent();
            // Setting index 0 runs the change handler, which starts the control in mouse mode.
            this.cmbActivationType.SelectedIndex = 0;
            // The timer waits one system double-click interval before settling a single click,
            // giving a second click the chance to become a double click.
            this.timer1.Interval = HookManager.GetDoubleClickTime();
        }

        public bool IsMouseEntryMode()
        {
            return (this.cmbActivationType.SelectedIndex == 0);
        }

        public bool IsKeyEntryMode()
        {
            return (this.cmbActivationType.SelectedIndex == 1);
        }

        public bool ShowSelector
        {
            get
            {
                return this.panelSelector.Visible;
            }
            set
            {
                this.panelSelector.Visible = value;
            }
        }

        public void SetMouseEntry()
        {
            // The label is reused across calls, but it is added to the group box and gets its
            // click handlers on each call.
            if (_clickLabel == null)
            {
                _clickLabel = new Label();
            }
            // The label is sized and placed over the edit box and brought to the front, so mouse
            // clicks land on the label rather than the edit box.
            this.uiGroupBoxEntry.Controls.Add(_clickLabel);
            _clickLabel.Text = "** Perform Click Here **";
            _clickLabel.Size = new Size(this.editBoxEventEntry.Width, this.editBoxEventEntry.Height);
            _clickLabel.Location = this.editBoxEventEntry.Location;
            _clickLabel.MouseClick += new MouseEventHandler(editBoxEventEntry_MouseClick);
            _clickLabel.MouseDoubleClick += new MouseEventHandler(editBoxEventEntry_MouseDoubleClick);
            _clickLabel.BringToFront();

            _clickLabel.ForeColor = SystemColors.ControlDarkDark;
            _clickLabel.TextAlign = ContentAlignment.MiddleCenter;
            _clickLabel.Cursor = Cursors.Arrow;
            _clickLabel.BackColor = SystemColors.Control;
            // Clear resets all captured fields and fires ValueChanged, so switching mode discards
            // the earlier capture.
            this.Clear();
        }

        public void SetKeyEntry()
        {
            // Stopping the timer keeps a pending single click from settling after the control has
            // left mouse mode.
            this.timer1.Stop();
            if (_clickLabel != null)
            {
                // The label is detached from the group box and dropped, uncovering the edit box.
                // SetMouseEntry creates a new one on the next switch.
                this.uiGroupBoxEntry.Controls.Remove(_clickLabel);
                _clickLabel = null;
            }
            this.editBoxEventEntry.Cursor = Cursors.IBeam;
            this.editBoxEventEntry.ForeColor = SystemColors.ControlDarkDark;
            this.editBoxEventEntry.SelectedText = null;
            this.editBoxEventEntry.Text = "\r\n** Click Here, Then Hit Key **";
            // ReadOnly stops typed characters from changing the text; captured keys are shown
            // through RefreshKeyText instead.
            this.editBoxEventEntry.ReadOnly = true;
            
            this.Clear();
        }

        private void Clear()
        {
            this.Key = Keys.None;
            this.Button = MouseButtons.None;
            this.Alt = false;
            this.Control = false;
            this.Shift = false;
            this.Clicks = 1;
            this.FireValueChanged();
        }

        /// <summary>
        /// True once either a mouse button or a key has been captured.
        /// </summary>
        public bool HasValue
        {
            get
            {
                return (this.IsValueMouse || this.IsValueKey);
            }
        }

        public bool IsValueMouse
        {
            get
            {
                return (this.Button != MouseButtons.None);
            }
        }

        public bool IsValueKey
        {
            get
            {
                return (this.Key != Keys.None);
            }
        }

        private void cmbActivationType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cmbActivationType.SelectedIndex == 0)
            {
                this.SetMouseEntry();
            }
            else
            {
                this.SetKeyEntry();
            }
        }

        private void editBoxEventEntry_Enter(object sender, EventArgs e)
        {
            if (this.IsKeyEntryMode())
            {
                // Entering the box in key mode blanks the prompt so the next key press can be
                // shown.
                this.editBoxEventEntry.Text = "\r\n";
            }
            else
            {
                // In mouse mode the edit box is not meant to keep focus, so focus is sent back to
                // the combo box.
                this.cmbActivationType.Focus();
            }
        }

        private void editBoxEventEntry_MouseClick(object sender, MouseEventArgs e)
        {
            if (this.IsMouseEntryMode())
            {
                // The click is recorded at once as a single click but not announced. The label
                // shows "???" until the timer tick settles it or a double click overrides it.
                this.Button = e.Button;
                this.Clicks = 1;
                this.Alt = Utility.IsAltKeyPressed;
                this.Control = Utility.IsControlKeyPressed;
                this.Shift = Utility.IsShiftKeyPressed;
                _clickLabel.Text = "???";
                // A second single click while the timer runs does not restart it, so the wait is
                // measured from the first click.
                if (this.timer1.Enabled == false)
                {
                    this.timer1.Start();
                }
            }

        }

        private void editBoxEventEntry_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (this.IsMouseEntryMode())
            {
                // Stopping the timer cancels the pending single-click result, so only the double
                // click is displayed and reported.
                this.timer1.Stop();
                this.Button = e.Button;
                this.Clicks = 2;
                this.Alt = Utility.IsAltKeyPressed;
                this.Control = Utility.IsControlKeyPressed;
                this.Shift = Utility.IsShiftKeyPressed;
                this.RefreshClickText();
                this.FireValueChanged();
            }
        }

        private void RefreshClickText()
        {
            _clickLabel.ForeColor = Color.Blue;
            string temp = this.Button.ToString();
            if (Clicks > 0)
            {
                // Modifiers are prepended in the order Alt, Ctrl, Shift, so Shift ends up
                // leftmost. With all three and a left double click the text is
                // "Shift+Ctrl+Alt+Left DblClick".
                temp += ((Clicks == 1) ? " Click" : " DblClick");
            }
            if (Alt)
            {
                temp = "Alt+" + temp;
            }
            if (Control)
            {
                temp = "Ctrl+" + temp;
            }
            if (Shift)
            {
                temp = "Shift+" + temp;
            }
            _clickLabel.Text = temp;
        }

        private void RefreshKeyText()
        {
            this.editBoxEventEntry.ForeColor = Color.Blue;
            string temp = "";
            if (Alt)
            {
                temp = "Alt+" + temp;
            }
            if (Control)
            {
                temp = "Ctrl+" + temp;
            }
            if (Shift)
            {
                temp = "Shift+" + temp;
            }
            // Same prefix order as the click text, for example "Shift+Ctrl+F5". The leading line
            // break matches the prompts set in SetKeyEntry.
            this.editBoxEventEntry.Text = "\r\n" + temp + this.Key.ToString();
            // Moves the caret to the end of the text.
            this.editBoxEventEntry.SelectionStart = this.editBoxEventEntry.Text.Length;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            this.RefreshClickText();
            // The timer runs once per click sequence: it renders the single click, stops, and
            // reports the value.
            this.timer1.Enabled = false;
            this.FireValueChanged();
        }

        private void editBoxEventEntry_KeyDown(object sender, KeyEventArgs e)
        {
            if (this.IsKeyEntryMode())
            {
                // Marking the event handled keeps the edit box from acting on the key.
                e.Handled = true;
                // A bare Ctrl, Shift or Alt (Menu) press is ignored, so the modifiers are read
                // from the following real key. For example, holding Ctrl and pressing F5 captures
                // Key F5 with Control true.
                if (e.KeyCode == Keys.ControlKey || e.KeyCode == Keys.ShiftKey || e.KeyCode == Keys.Menu)
                {
                    //  We don't allow just these keys
                    return;
                }

                this.Key = e.KeyCode;
                this.Alt = e.Alt;
                this.Control = e.Control;
                this.Shift = e.Shift;
                this.RefreshKeyText();
                this.FireValueChanged();
            }
        }
        public string DisplayValue
        {
            get
            {
                // Returns the edit box text, which is the key description in key mode; in mouse
                // mode the description is on the overlay label instead.
                return this.editBoxEventEntry.Text;
            }
        }

        public void FireValueChanged()
        {
            if (this.ValueChanged != null)
            {
                this.ValueChanged(this, EventArgs.Empty);
            }
        }

        public event EventHandler ValueChanged;

        /// <summary>
        /// Changing SelectedIndex may already run the mode set-up through the change handler. The
        /// explicit SetMouseEntry or SetKeyEntry calls below run it regardless. Those calls clear
        /// the fields, so the RwEvent values must be assigned after them.
        /// </summary>
        public void SetValue( RwEvent rwEvent)
        {
            if (rwEvent.EventType == RwEvent.EventTypes.Mouse)
            {
                this.cmbActivationType.SelectedIndex = 0;
            }
            else
            {
                this.cmbActivationType.SelectedIndex = 1;
            }

            if (rwEvent.EventType == RwEvent.EventTypes.Mouse)
            {
                this.SetMouseEntry();
                this.Alt = rwEvent.Alt;
                this.Control = rwEvent.Control;
                this.Shift = rwEvent.Shift;
                this.Clicks = rwEvent.Clicks;
                this.Button = rwEvent.Button;

                // Text is refreshed only for a real button or key, leaving the prompt in place for
                // an empty event.
                if (rwEvent.Button != MouseButtons.None)
                {
                    this.RefreshClickText();
                }

            }
            else
            {
                this.SetKeyEntry();
                this.Alt = rwEvent.Alt;
                this.Control = rwEvent.Control;
                this.Shift = rwEvent.Shift;
                this.Key = rwEvent.Keystroke;
                if (rwEvent.Keystroke != Keys.None)
                {
                    this.RefreshKeyText();
                }
            }
            
            
            // Fired last so listeners see the fully restored value.
            this.FireValueChanged();
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer component container, which owns the timer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem1 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem2 = new Janus.Windows.EditControls.UIComboBoxItem();
            this.cmbActivationType = new Janus.Windows.EditControls.UIComboBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.uiGroupBoxEntry = new Janus.Windows.EditControls.UIGroupBox();
            this.editBoxEventEntry = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label2 = new System.Windows.Forms.Label();
            this.panelSelector = new System.Windows.Forms.Panel();
            this.panelInput = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBoxEntry)).BeginInit();
            this.uiGroupBoxEntry.SuspendLayout();
            this.panelSelector.SuspendLayout();
            this.panelInput.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmbActivationType
            // 
            this.cmbActivationType.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
            uiComboBoxItem1.FormatStyle.Alpha = 0;
            uiComboBoxItem1.IsSeparator = false;
            uiComboBoxItem1.Text = "Mouse Event";
            uiComboBoxItem2.FormatStyle.Alpha = 0;
            uiComboBoxItem2.IsSeparator = false;
            uiComboBoxItem2.Text = "Key Event";
            this.cmbActivationType.Items.AddRange(new Janus.Windows.EditControls.UIComboBoxItem[] {
            uiComboBoxItem1,
            uiComboBoxItem2});
            this.cmbActivationType.Location = new System.Drawing.Point(16, 7);
            this.cmbActivationType.MaxDropDownItems = 12;
            this.cmbActivationType.Name = "cmbActivationType";
            this.cmbActivationType.Size = new System.Drawing.Size(196, 20);
            this.cmbActivationType.TabIndex = 7;
            this.cmbActivationType.UseThemes = false;
            this.cmbActivationType.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            this.cmbActivationType.SelectedIndexChanged += new System.EventHandler(this.cmbActivationType_SelectedIndexChanged);
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // uiGroupBoxEntry
            // 
            this.uiGroupBoxEntry.Controls.Add(this.editBoxEventEntry);
            this.uiGroupBoxEntry.Location = new System.Drawing.Point(18, -4);
            this.uiGroupBoxEntry.Name = "uiGroupBoxEntry";
            this.uiGroupBoxEntry.Size = new System.Drawing.Size(193, 57);
            this.uiGroupBoxEntry.TabIndex = 9;
            // 
            // editBoxEventEntry
            // 
            this.editBoxEventEntry.AcceptsReturn = true;
            this.editBoxEventEntry.AcceptsTab = true;
            this.editBoxEventEntry.BackColor = System.Drawing.SystemColors.Control;
            this.editBoxEventEntry.BorderStyle = Janus.Windows.GridEX.BorderStyle.None;
            this.editBoxEventEntry.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.None;
            this.editBoxEventEntry.ForeColor = System.Drawing.Color.Blue;
            this.editBoxEventEntry.Location = new System.Drawing.Point(2, 9);
            this.editBoxEventEntry.Multiline = true;
            this.editBoxEventEntry.Name = "editBoxEventEntry";
            this.editBoxEventEntry.Size = new System.Drawing.Size(190, 46);
            this.editBoxEventEntry.TabIndex = 8;
            this.editBoxEventEntry.TabStop = false;
            this.editBoxEventEntry.Text = "\r\nPerform Click Here";
            this.editBoxEventEntry.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.editBoxEventEntry.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            this.editBoxEventEntry.Enter += new System.EventHandler(this.editBoxEventEntry_Enter);
            this.editBoxEventEntry.KeyDown += new System.Windows.Forms.KeyEventHandler(this.editBoxEventEntry_KeyDown);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(16, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(193, 45);
            this.label2.TabIndex = 6;
            this.label2.Text = "Enter event capture mode by cilcking link below then entering the trigger event.";
            // 
            // panelSelector
            // 
            this.panelSelector.Controls.Add(this.cmbActivationType);
            this.panelSelector.Controls.Add(this.label2);
            this.panelSelector.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSelector.Location = new System.Drawing.Point(0, 0);
            this.panelSelector.Name = "panelSelector";
            this.panelSelector.Size = new System.Drawing.Size(226, 78);
            this.panelSelector.TabIndex = 10;
            // 
            // panelInput
            // 
            this.panelInput.Controls.Add(this.uiGroupBoxEntry);
            this.panelInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelInput.Location = new System.Drawing.Point(0, 78);
            this.panelInput.Name = "panelInput";
            this.panelInput.Size = new System.Drawing.Size(226, 59);
            this.panelInput.TabIndex = 11;
            // 
            // InputCaptureControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.Controls.Add(this.panelInput);
            this.Controls.Add(this.panelSelector);
            this.Name = "InputCaptureControl";
            this.Size = new System.Drawing.Size(226, 137);
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBoxEntry)).EndInit();
            this.uiGroupBoxEntry.ResumeLayout(false);
            this.uiGroupBoxEntry.PerformLayout();
            this.panelSelector.ResumeLayout(false);
            this.panelInput.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Created in SetMouseEntry and set to null in SetKeyEntry. The click handlers and
        /// RefreshClickText use it, and they run only in mouse mode.
        /// </summary>
        private Label _clickLabel;
        private System.ComponentModel.IContainer components;
        private Janus.Windows.EditControls.UIComboBox cmbActivationType;
        private System.Windows.Forms.Timer timer1;
        private Janus.Windows.EditControls.UIGroupBox uiGroupBoxEntry;
        private Janus.Windows.GridEX.EditControls.EditBox editBoxEventEntry;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panelSelector;
        private System.Windows.Forms.Panel panelInput;
    }
}
