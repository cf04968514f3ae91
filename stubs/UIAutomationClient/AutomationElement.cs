// Stand-in for System.Windows.Automation.AutomationElement and the control patterns of UIAutomationClient.dll (Windows UI
// Automation, absent under Mono). There is no UI Automation tree on this machine, so no element is ever found: FromPoint
// answers ElementNotAvailableException, as UI Automation does where no element can be reached.
using System.Collections;
using System.Collections.Generic;

namespace System.Windows.Automation
{
    public class ElementNotAvailableException : InvalidOperationException
    {
        public ElementNotAvailableException(string message) : base(message)
        {
        }
    }

    public class Condition
    {
        public static readonly Condition TrueCondition = new Condition();
    }

    /// <summary>
    /// The views of the (empty) element tree; RenneVo.Commander reads ContentViewCondition at start.
    /// </summary>
    public static class Automation
    {
        public static readonly Condition ContentViewCondition = new Condition();
    }

    public sealed class AutomationElement
    {
        private AutomationElement()
        {
        }

        public struct AutomationElementInformation
        {
            public Rect BoundingRectangle { get { return Rect.Empty; } }
            public ControlType ControlType { get { return ControlType.Custom; } }
            public bool IsOffscreen { get { return true; } }
            public string Name { get { return string.Empty; } }
        }

        public static bool operator ==(AutomationElement left, AutomationElement right)
        {
            return ReferenceEquals(left, right);
        }

        public static bool operator !=(AutomationElement left, AutomationElement right)
        {
            return !ReferenceEquals(left, right);
        }

        public override bool Equals(object obj)
        {
            return ReferenceEquals(this, obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public AutomationElementInformation Current
        {
            get { return new AutomationElementInformation(); }
        }

        public static AutomationElement FromPoint(Point pt)
        {
            throw new ElementNotAvailableException("No UI Automation element is available at " + pt + ": the Windows desktop is not on this machine.");
        }

        public AutomationElementCollection FindAll(TreeScope scope, Condition condition)
        {
            return new AutomationElementCollection();
        }

        public bool TryGetCurrentPattern(AutomationPattern pattern, out object patternObject)
        {
            patternObject = null;
            return false;
        }

        public AutomationProperty[] GetSupportedProperties()
        {
            return new AutomationProperty[0];
        }

        public object GetCurrentPropertyValue(AutomationProperty property)
        {
            return null;
        }
    }

    public class AutomationElementCollection : IEnumerable
    {
        private readonly List<AutomationElement> _elements = new List<AutomationElement>();

        public IEnumerator GetEnumerator()
        {
            return _elements.GetEnumerator();
        }
    }

    public sealed class TreeWalker
    {
        public static readonly TreeWalker ControlViewWalker = new TreeWalker();

        public AutomationElement GetParent(AutomationElement element)
        {
            return null;
        }
    }
}
