// Stand-in for VisualHint SmartPropertyGrid (VisualHint.SmartPropertyGrid): PropertyGrid is the WinForms PropertyGrid
// showing the categories and properties that code appends (AppendRootCategory/AppendManagedProperty) through a
// custom type descriptor. A PropertyValueDisplayedAs attribute turns the value into a choice of those texts (for a
// bool: first text = true, second = false), a PropertyPasswordLook masks the text, a PropertyValidator with
// PropertyValidatorMinMax refuses values outside its bounds. Property.Value.GetValue() reads the edited value.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace VisualHint.SmartPropertyGrid
{
    public class PropertyGrid : System.Windows.Forms.PropertyGrid, ISupportInitialize
    {
        public enum NavigationKeyModes { TabOnly, ArrowKeys, TabAndArrowKeys }
        public enum TabKeyNavigationModes { None, CycleProperties, CycleControlsAndProperties }

        private readonly PropertyBag _bag = new PropertyBag();
        private readonly Dictionary<string, PropertyFeel> _feels = new Dictionary<string, PropertyFeel>();

        public PropertyGrid() { ToolbarVisible = false; PropertySort = PropertySort.Categorized; }

        public BorderStyle BorderStyle { get; set; }
        public int CommentsHeight { get; set; }
        public double LabelColumnWidthRatio { get; set; }
        public NavigationKeyModes NavigationKeyMode { get; set; }
        public TabKeyNavigationModes TabKeyNavigationMode { get; set; }
        public bool NeedsControlKeyForHyperlinks { get; set; }

        public bool CommentsVisibility
        {
            get { return HelpVisible; }
            set { HelpVisible = value; }
        }

        public PropertyEnumerator AppendRootCategory(int id, string name)
        {
            return new PropertyEnumerator(new Property(id, name, null, null, null));
        }

        public PropertyEnumerator AppendManagedProperty(PropertyEnumerator parent, int id, string label, Type type, object value, string comment, params Attribute[] attributes)
        {
            Property p = new Property(id, label, type, value, attributes ?? new Attribute[0])
            {
                Comment = comment,
                Category = parent?.Property.Name,
            };
            _bag.Properties.Add(p);
            SelectedObject = null;
            SelectedObject = _bag;
            return new PropertyEnumerator(p);
        }

        public PropertyFeel GetRegisteredFeel(string name)
        {
            if (!_feels.TryGetValue(name, out PropertyFeel feel)) _feels[name] = feel = new PropertyFeel(name);
            return feel;
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class PropertyEnumerator
    {
        internal PropertyEnumerator(Property property) { Property = property; }
        public Property Property { get; }
    }

    public class PropertyFeel
    {
        internal PropertyFeel(string name) { Name = name; }
        public string Name { get; }
    }

    public class PropertyLook { }

    public class PropertyPasswordLook : PropertyLook { }

    public class PropertyValue
    {
        private readonly Property _property;
        private object _value;

        internal PropertyValue(Property property, object value) { _property = property; _value = value; }

        public object GetValue() { return _value; }

        public void SetValue(object value)
        {
            foreach (PropertyValidatorAttribute v in _property.Attributes.OfType<PropertyValidatorAttribute>())
                v.Check(value);
            _value = value;
        }
    }

    public class Property
    {
        internal Property(int id, string name, Type type, object value, Attribute[] attributes)
        {
            Id = id;
            Name = name;
            Type = type;
            Attributes = attributes;
            Value = new PropertyValue(this, value);
        }

        public int Id { get; }
        public string Name { get; }
        public string Comment { get; set; }
        public PropertyFeel Feel { get; set; }
        public PropertyLook Look { get; set; }
        public PropertyValue Value { get; }
        internal string Category;
        internal Type Type;
        internal Attribute[] Attributes;
    }

    /// <summary>Shows the value as one of these texts.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class PropertyValueDisplayedAsAttribute : Attribute
    {
        public PropertyValueDisplayedAsAttribute(params string[] displayedValues) { DisplayedValues = displayedValues; }
        public string[] DisplayedValues { get; }
    }

    /// <summary>Refuses values that the validator type rejects.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true)]
    public class PropertyValidatorAttribute : Attribute
    {
        public PropertyValidatorAttribute(Type validatorType, object min, object max)
        {
            ValidatorType = validatorType;
            Min = min;
            Max = max;
        }

        public Type ValidatorType { get; }
        public object Min { get; }
        public object Max { get; }

        internal void Check(object value)
        {
            if (ValidatorType == typeof(PropertyValidatorMinMax) && !PropertyValidatorMinMax.Accepts(value, Min, Max))
                throw new ArgumentOutOfRangeException(null, value, "The value must be between " + Min + " and " + Max + ".");
        }
    }

    public class PropertyValidatorMinMax
    {
        internal static bool Accepts(object value, object min, object max)
        {
            if (!(value is IComparable c)) return true;
            object lo = Convert.ChangeType(min, value.GetType(), CultureInfo.InvariantCulture);
            object hi = Convert.ChangeType(max, value.GetType(), CultureInfo.InvariantCulture);
            return c.CompareTo(lo) >= 0 && c.CompareTo(hi) <= 0;
        }
    }

    /// <summary>The object the WinForms grid shows: one descriptor per appended property.</summary>
    internal class PropertyBag : CustomTypeDescriptor
    {
        internal readonly List<Property> Properties = new List<Property>();

        public override PropertyDescriptorCollection GetProperties() { return GetProperties(null); }

        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            return new PropertyDescriptorCollection(Properties.Select(p => (PropertyDescriptor)new BagPropertyDescriptor(p)).ToArray());
        }

        public override object GetPropertyOwner(PropertyDescriptor pd) { return this; }
    }

    internal class BagPropertyDescriptor : PropertyDescriptor
    {
        private readonly Property _p;

        internal BagPropertyDescriptor(Property p) : base("p" + p.Id, null) { _p = p; }

        public override string DisplayName => _p.Name;
        public override string Description => _p.Comment;
        public override string Category => _p.Category ?? base.Category;
        public override Type ComponentType => typeof(PropertyBag);
        public override bool IsReadOnly => false;
        public override Type PropertyType => _p.Type ?? typeof(string);
        public override bool CanResetValue(object component) { return false; }
        public override void ResetValue(object component) { }
        public override bool ShouldSerializeValue(object component) { return false; }
        public override object GetValue(object component) { return _p.Value.GetValue(); }
        public override void SetValue(object component, object value) { _p.Value.SetValue(value); }

        public override TypeConverter Converter
        {
            get
            {
                PropertyValueDisplayedAsAttribute shown = _p.Attributes.OfType<PropertyValueDisplayedAsAttribute>().FirstOrDefault();
                if (shown != null) return new DisplayedAsConverter(PropertyType, shown.DisplayedValues);
                if (_p.Look is PropertyPasswordLook) return new PasswordConverter();
                return base.Converter;
            }
        }
    }

    /// <summary>A choice of texts; for a bool the first text stands for true and the second for false.</summary>
    internal class DisplayedAsConverter : TypeConverter
    {
        private readonly Type _type;
        private readonly string[] _texts;

        internal DisplayedAsConverter(Type type, string[] texts) { _type = type; _texts = texts; }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context) { return true; }
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) { return true; }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return _type == typeof(bool) ? new StandardValuesCollection(new object[] { true, false }) : new StandardValuesCollection(_texts);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) { return sourceType == typeof(string); }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string s = (string)value;
            return _type == typeof(bool) ? (object)(s == _texts[0]) : s;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is bool b && _texts.Length >= 2) return b ? _texts[0] : _texts[1];
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    /// <summary>Shows a text as a row of bullets.</summary>
    internal class PasswordConverter : StringConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string)) return new string('\u25CF', Convert.ToString(value).Length);
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
