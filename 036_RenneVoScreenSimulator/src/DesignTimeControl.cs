using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RenneVo.Core.FindIts;

namespace RenneVo.CefWow.UserControls
{
    /// <summary>
    /// A control standing for an object that has Location and Size properties. At design time it
    /// is outlined in its Color and moved and sized with a PickBox, and its bounds are written back
    /// to the object; at run time it is transparent and its children work as usual.
    /// </summary>
    public abstract class DesignTimeControl : UserControl
    {
        private readonly object _designObject;
        protected Cursor _oldCursor;

        protected DesignTimeControl(PickBox pb, bool designMode, object designObject)
        {
            PB = pb;
            IsDesignMode = designMode;
            _designObject = designObject;
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw, true);
            BackColor = Color.Transparent;
        }

        public PickBox PB { get; }

        public bool IsDesignMode { get; private set; }

        /// <summary>
        /// The outline colour at design time.
        /// </summary>
        public virtual Color Color
        {
            get { return Color.Blue; }
        }

        /// <summary>
        /// Also run when the mode does not change, so that children added since get the
        /// design-time handlers.
        /// </summary>
        public void SetDesignMode(bool value)
        {
            IsDesignMode = value;
            Cursor = value ? Cursors.SizeAll : Cursors.Default;
            SetSpecificDesignMode(value);
            Invalidate();
        }

        public abstract void SetSpecificDesignMode(bool value);

        /// <summary>
        /// Children pass their mouse presses and clicks on to this control at design time, so that
        /// the PickBox moves the whole control.
        /// </summary>
        protected void MouseDownHandler(object sender, MouseEventArgs e)
        {
            OnMouseDown(ToThis(sender, e));
        }

        protected void MouseUpHandler(object sender, MouseEventArgs e)
        {
            OnMouseUp(ToThis(sender, e));
        }

        protected void ClickHandler(object sender, EventArgs e)
        {
            OnClick(e);
        }

        MouseEventArgs ToThis(object sender, MouseEventArgs e)
        {
            Point p = PointToClient(((Control)sender).PointToScreen(e.Location));
            return new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta);
        }

        /// <summary>
        /// Takes the size from the object and makes the children fill the control.
        /// </summary>
        public void ResizeIt()
        {
            Size size = (Size)Property("Size").GetValue(_designObject);
            if (size != Size)
                Size = size;
            foreach (Control c in Controls)
                c.Bounds = ClientRectangle;
        }

        /// <summary>
        /// Repaints what lies under the control, after it changed how it covers the form.
        /// </summary>
        public void UpdateFormUnderneath()
        {
            if (Parent != null)
                Parent.Invalidate(Bounds, true);
            Invalidate(true);
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            WriteBack("Location", Location);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            foreach (Control c in Controls)
                c.Bounds = ClientRectangle;
            WriteBack("Size", Size);
        }

        void WriteBack(string name, object value)
        {
            if (!IsDesignMode || _designObject == null)
                return;
            PropertyDescriptor p = Property(name);
            if (!Equals(p.GetValue(_designObject), value))
                p.SetValue(_designObject, value);
        }

        PropertyDescriptor Property(string name)
        {
            return TypeDescriptor.GetProperties(_designObject)[name];
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (IsDesignMode)
                using (Pen pen = new Pen(Color, 2))
                    e.Graphics.DrawRectangle(pen, 1, 1, Width - 2, Height - 2);
        }
    }
}
