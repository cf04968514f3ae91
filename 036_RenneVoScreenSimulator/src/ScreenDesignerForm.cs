using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RenneVo.Core.FindIts;

namespace RenneVo.ScreenSimulator
{
    /// <summary>
    /// The window that shows a simulated screen: its title bar and capture, with a control for each
    /// field and nav. At design time the capture is shown lighter and the items are picked, moved
    /// and sized with a PickBox; at run time it behaves like the captured application.
    /// </summary>
    public class ScreenDesignerForm : Form
    {
        readonly PickBox _pickBox = new PickBox();
        bool _designMode = true;
        Screen _screen;

        public event EventHandler FieldSelected;
        public event EventHandler ScreenClicked;
        public event EventHandler StopRequested;
        public event EventHandler DeleteKeyHit;

        public ScreenDesignerForm()
        {
            // Items may sit right at the edge of the capture.
            PickBox.BORDERWIDTH = 0;
            StartPosition = FormStartPosition.Manual;
            BackgroundImageLayout = ImageLayout.None;
            KeyPreview = true;
            Font = new Font("Tahoma", 8F);
            ControllerForm.CurrentDesignerForms = new Form[] { this };
        }

        /// <summary>
        /// Shows one property of the screen on the form; properties the form does not show are
        /// ignored.
        /// </summary>
        public void SetFormProperty(Screen screen, string propertyName)
        {
            _screen = screen;
            switch (propertyName)
            {
                case "ScreenImage":
                    bool hasImage = screen.ScreenImage != null && screen.ScreenImage.Image != null;
                    FormBorderStyle = hasImage ? FormBorderStyle.FixedSingle : FormBorderStyle.Sizable;
                    if (hasImage)
                        ClientSize = screen.ScreenImage.Image.Size;
                    BackgroundImage = hasImage && _designMode ? screen.ScreenImage.GetLighter() : screen.GetBackgroundImage(ClientSize);
                    Invalidate(true);
                    break;
                case "TitlebarText":
                    Text = screen.TitlebarText;
                    break;
                case "TitlebarIcon":
                    ShowIcon = screen.TitlebarIcon != null && screen.TitlebarIcon.Image != null;
                    if (ShowIcon)
                        using (Bitmap bmp = new Bitmap(screen.TitlebarIcon.Image, 16, 16))
                            Icon = Icon.FromHandle(bmp.GetHicon());
                    break;
                case "MaximizeButton":
                    MaximizeBox = screen.MaximizeButton;
                    break;
                case "MinimizeButton":
                    MinimizeBox = screen.MinimizeButton;
                    break;
                case "ControlBox":
                    ControlBox = screen.ControlBox;
                    break;
            }
        }

        /// <summary>
        /// Puts a control for the item on the form. A new item (autoNameAndPlace) goes to the
        /// first free spot down from the top left corner.
        /// </summary>
        public void AddUITargetToForm(ScreenItem item, bool designMode, bool autoNameAndPlace)
        {
            if (autoNameAndPlace)
            {
                Point p = new Point(10, 10);
                while (FindControl(p) != null)
                    p.Offset(10, 10);
                item.Location = p;
            }
            ScreenItemControl control = new ScreenItemControl(item, _pickBox, designMode);
            control.TabIndex = Controls.Count;
            control.Click += ItemControlClickHandler;
            Controls.Add(control);
            control.BringToFront();
        }

        ScreenItemControl FindControl(Point location)
        {
            foreach (Control c in Controls)
                if (c is ScreenItemControl && c.Location == location)
                    return (ScreenItemControl)c;
            return null;
        }

        ScreenItemControl FindControl(ScreenItem item)
        {
            foreach (Control c in Controls)
                if (c is ScreenItemControl && ((ScreenItemControl)c).ScreenItem == item)
                    return (ScreenItemControl)c;
            return null;
        }

        public void DeleteFromForm(ScreenItem item)
        {
            ScreenItemControl control = FindControl(item);
            if (control == null)
                return;
            _pickBox.Remove();
            Controls.Remove(control);
            control.Dispose();
        }

        public void SelectScreenItem(ScreenItem item)
        {
            ScreenItemControl control = FindControl(item);
            if (control != null && _designMode)
                _pickBox.SelectControl(control);
        }

        public void SelectScreen()
        {
            _pickBox.Remove();
        }

        /// <summary>
        /// Switches the form and its item controls between designing and running; a switch to
        /// running takes the state in the cache.
        /// </summary>
        public void SetDesignMode(bool designMode, Screen screen, Hashtable cache)
        {
            _designMode = designMode;
            _pickBox.Enabled = designMode;
            foreach (Control c in Controls)
                if (c is ScreenItemControl)
                    ((ScreenItemControl)c).SetDesignMode(designMode);
            if (screen != null)
                SetFormProperty(screen, "ScreenImage");
            if (!designMode)
            {
                ReadState(cache);
                Activate();
            }
        }

        /// <summary>
        /// Keeps what the user typed into the fields, by field name, so that a screen loaded in
        /// this window shows it again in its fields of the same name.
        /// </summary>
        public void WriteState(Hashtable cache)
        {
            foreach (Control c in Controls)
            {
                ScreenItemControl control = c as ScreenItemControl;
                if (control != null && control.ScreenItem is ScreenItemField && !string.IsNullOrEmpty(control.ScreenItem.Name))
                    cache["Field:" + control.ScreenItem.Name] = control.RuntimeValue;
            }
        }

        public void ReadState(Hashtable cache)
        {
            foreach (Control c in Controls)
            {
                ScreenItemControl control = c as ScreenItemControl;
                if (control != null && control.ScreenItem.Name != null && cache.ContainsKey("Field:" + control.ScreenItem.Name))
                    control.RuntimeValue = (string)cache["Field:" + control.ScreenItem.Name];
            }
        }

        void ItemControlClickHandler(object sender, EventArgs e)
        {
            if (_designMode)
                FieldSelected?.Invoke(((ScreenItemControl)sender).ScreenItem, e);
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (_designMode)
                ScreenClicked?.Invoke(this, e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (_designMode && e.KeyCode == Keys.Delete && _pickBox.HandlesShowing)
            {
                DeleteKeyHit?.Invoke(this, e);
                e.Handled = true;
            }
            else if (!_designMode && e.KeyCode == Keys.F5 && e.Shift)
            {
                StopRequested?.Invoke(this, e);
                e.Handled = true;
            }
        }
    }
}
