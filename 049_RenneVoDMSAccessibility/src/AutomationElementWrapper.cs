using System;
using System.Drawing;
using System.Linq;
using System.Windows.Automation;
using RenneVo.Common;

namespace RenneVo.DMS.Accessibility
{
    /// <summary>
    /// One UI Automation element as the scraper sees it: its screen rectangle, type, text and
    /// tree neighbours, and the configured scrape rule that matches it.
    /// </summary>
    public class AutomationElementWrapper
    {
        public AutomationElementWrapper(AutomationElement element)
        {
            Element = element;
        }

        public AutomationElement Element { get; private set; }

        /// <summary>
        /// Bounding rectangle in screen pixels; an infinite one keeps its extreme values so
        /// Utility.IsRectangleInfinity recognises it.
        /// </summary>
        public Rectangle Location
        {
            get
            {
                System.Windows.Rect rect = Element.Current.BoundingRectangle;
                if (rect.IsEmpty)
                    return new Rectangle(int.MinValue, int.MinValue, int.MinValue, int.MinValue);
                return new Rectangle(ToInt(rect.X), ToInt(rect.Y), ToInt(rect.Width), ToInt(rect.Height));
            }
        }

        public ControlType ControlType
        {
            get { return Element.Current.ControlType; }
        }

        public bool IsOffScreen
        {
            get { return Element.Current.IsOffscreen; }
        }

        public string Name
        {
            get { return Element.Current.Name; }
        }

        public AutomationElementWrapper Parent
        {
            get
            {
                AutomationElement parent = TreeWalker.ControlViewWalker.GetParent(Element);
                return parent == null ? null : new AutomationElementWrapper(parent);
            }
        }

        public AutomationElementWrapper[] Children
        {
            get
            {
                return Element.FindAll(TreeScope.Children, Condition.TrueCondition)
                    .Cast<AutomationElement>()
                    .Select(p => new AutomationElementWrapper(p))
                    .ToArray();
            }
        }

        /// <summary>
        /// A combo box with a drop-down list (it can expand and collapse).
        /// </summary>
        public bool IsDropDownComboBox
        {
            get
            {
                object pattern;
                return ControlType == ControlType.ComboBox && Element.TryGetCurrentPattern(ExpandCollapsePattern.Pattern, out pattern);
            }
        }

        /// <summary>
        /// Check state of a check box (On/Off/Indeterminate) or selection of a radio button
        /// (True/False); null for other elements.
        /// </summary>
        public string SelectedValue
        {
            get
            {
                object pattern;
                if (Element.TryGetCurrentPattern(TogglePattern.Pattern, out pattern))
                    return ((TogglePattern)pattern).Current.ToggleState.ToString();
                if (Element.TryGetCurrentPattern(SelectionItemPattern.Pattern, out pattern))
                    return ((SelectionItemPattern)pattern).Current.IsSelected.ToString();
                return null;
            }
        }

        /// <summary>
        /// The element's value (value pattern), else its document text (text pattern), else its
        /// name.
        /// </summary>
        public string Text()
        {
            object pattern;
            if (Element.TryGetCurrentPattern(ValuePattern.Pattern, out pattern))
            {
                string value = ((ValuePattern)pattern).Current.Value;
                if (!string.IsNullOrEmpty(value))
                    return value;
            }
            if (Element.TryGetCurrentPattern(TextPattern.Pattern, out pattern))
            {
                string text = ((TextPattern)pattern).DocumentRange.GetText(-1);
                if (!string.IsNullOrEmpty(text))
                    return text;
            }
            return Name;
        }

        /// <summary>
        /// The property the rule names as TextProperty, or the default text.
        /// </summary>
        public string Text(ControlScrape controlScrape)
        {
            if (controlScrape == null || string.IsNullOrEmpty(controlScrape.TextProperty))
                return Text();
            return GetPropertyText(controlScrape.TextProperty);
        }

        /// <summary>
        /// The first rule whose properties all match this element, or null.
        /// </summary>
        public ControlScrape GetControlScrapeMatch(AccessibilityConfiguration config)
        {
            if (config == null || config.ControlScrapes == null)
                return null;
            return config.ControlScrapes.FirstOrDefault(scrape => scrape != null && scrape.Properties != null && scrape.Properties.Any()
                && scrape.Properties.All(IsMatch));
        }

        private bool IsMatch(Property property)
        {
            string value = GetPropertyText(property.Name);
            if (value == null)
                return false;
            StringComparison comparison = property.CaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            return string.Equals(value, property.Value ?? string.Empty, comparison);
        }

        /// <summary>
        /// Value of the automation property named like "Name", "AutomationId" or "ControlType"
        /// (control types read as their short programmatic name, e.g. "Button"); null when the
        /// element has no such property.
        /// </summary>
        private string GetPropertyText(string propertyName)
        {
            if (string.IsNullOrEmpty(propertyName))
                return null;
            AutomationProperty property = Element.GetSupportedProperties().FirstOrDefault(p =>
                p.ProgrammaticName.EndsWith("." + propertyName + "Property", StringComparison.OrdinalIgnoreCase)
                || string.Equals(p.ProgrammaticName, propertyName, StringComparison.OrdinalIgnoreCase));
            if (property == null)
                return null;
            object value = Element.GetCurrentPropertyValue(property);
            ControlType controlType = value as ControlType;
            if (controlType != null)
                return controlType.ProgrammaticName.Replace("ControlType.", string.Empty);
            return value == null ? null : value.ToString();
        }

        private static int ToInt(double value)
        {
            if (double.IsInfinity(value) || double.IsNaN(value))
                return value < 0 ? int.MinValue : int.MaxValue;
            return (int)value;
        }
    }
}
