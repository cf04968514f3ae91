using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace RenneVo.ScreenSimulator
{
    /// <summary>
    /// How a screen item is shown: with no text box, the screen capture under it shows through.
    /// </summary>
    public enum EditStyle
    {
        None,
        TextBox
    }

    public delegate void PropertyChangedDelegate(object sender, EventArgsProperty e);

    public class EventArgsProperty : EventArgs
    {
        public string PropertyName { get; set; }
    }

    /// <summary>
    /// Something placed on a simulated screen: its place, name and the role it shows to
    /// accessibility clients. Every setter reports the change through PropertyChanged.
    /// </summary>
    public abstract class ScreenItem
    {
        private Point _location;
        private Size _size;
        private string _name;
        private AccessibleRole _role;

        protected ScreenItem(AccessibleRole role)
        {
            _role = role;
        }

        public event PropertyChangedDelegate PropertyChanged;

        protected void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new EventArgsProperty() { PropertyName = propertyName });
        }

        [Category("Layout")]
        public Point Location
        {
            get { return _location; }
            set { _location = value; FirePropertyChanged("Location"); }
        }

        [Category("Layout")]
        public Size Size
        {
            get { return _size; }
            set { _size = value; FirePropertyChanged("Size"); }
        }

        [Category("Accessibility")]
        [Description("The name accessibility clients see for this item.")]
        public string Name
        {
            get { return _name; }
            set { _name = value; FirePropertyChanged("Name"); }
        }

        [Category("Accessibility")]
        [Description("The role accessibility clients see for this item.")]
        public AccessibleRole Role
        {
            get { return _role; }
            set { _role = value; FirePropertyChanged("Role"); }
        }

        /// <summary>
        /// Items without a text box of their own keep the default and ignore writes.
        /// </summary>
        [Browsable(false)]
        public virtual EditStyle EditStyle
        {
            get { return default(EditStyle); }
            set { }
        }

        /// <summary>
        /// The colour the item is outlined with at design time.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public abstract Color Color { get; }

        /// <summary>
        /// Run when the item is clicked at run time; null when a click does nothing.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public virtual EventHandler ItemClickHandler
        {
            get { return null; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public Screen BoundToScreen { get; set; }

        public virtual void DoDefaultAction()
        {
            if (ItemClickHandler != null)
                ItemClickHandler(this, EventArgs.Empty);
        }

        /// <summary>
        /// A copy with the same settings and no subscribers.
        /// </summary>
        public object Clone()
        {
            ScreenItem clone = (ScreenItem)MemberwiseClone();
            clone.PropertyChanged = null;
            return clone;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
