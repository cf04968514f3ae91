// Stand-in for System.Windows.Automation.ControlType and the identifier types of UIAutomationTypes.dll (Windows UI
// Automation, absent under Mono): the control types by name, the property and pattern identifiers, scopes and states.
using System.Text.RegularExpressions;

namespace System.Windows.Automation
{
    public class AutomationIdentifier
    {
        internal AutomationIdentifier(string programmaticName)
        {
            ProgrammaticName = programmaticName;
        }

        public string ProgrammaticName { get; private set; }
    }

    public class AutomationProperty : AutomationIdentifier
    {
        internal AutomationProperty(string programmaticName) : base(programmaticName)
        {
        }
    }

    public class AutomationPattern : AutomationIdentifier
    {
        internal AutomationPattern(string programmaticName) : base(programmaticName)
        {
        }
    }

    public class ControlType : AutomationIdentifier
    {
        private ControlType(string name) : base("ControlType." + name)
        {
            LocalizedControlType = Regex.Replace(name, "(?<=[a-z])(?=[A-Z])", " ").ToLowerInvariant();
        }

        public string LocalizedControlType { get; private set; }

        public static readonly ControlType Button = new ControlType("Button");
        public static readonly ControlType Calendar = new ControlType("Calendar");
        public static readonly ControlType CheckBox = new ControlType("CheckBox");
        public static readonly ControlType ComboBox = new ControlType("ComboBox");
        public static readonly ControlType Custom = new ControlType("Custom");
        public static readonly ControlType DataGrid = new ControlType("DataGrid");
        public static readonly ControlType DataItem = new ControlType("DataItem");
        public static readonly ControlType Document = new ControlType("Document");
        public static readonly ControlType Edit = new ControlType("Edit");
        public static readonly ControlType Group = new ControlType("Group");
        public static readonly ControlType Header = new ControlType("Header");
        public static readonly ControlType HeaderItem = new ControlType("HeaderItem");
        public static readonly ControlType Hyperlink = new ControlType("Hyperlink");
        public static readonly ControlType Image = new ControlType("Image");
        public static readonly ControlType List = new ControlType("List");
        public static readonly ControlType ListItem = new ControlType("ListItem");
        public static readonly ControlType Menu = new ControlType("Menu");
        public static readonly ControlType MenuBar = new ControlType("MenuBar");
        public static readonly ControlType MenuItem = new ControlType("MenuItem");
        public static readonly ControlType Pane = new ControlType("Pane");
        public static readonly ControlType ProgressBar = new ControlType("ProgressBar");
        public static readonly ControlType RadioButton = new ControlType("RadioButton");
        public static readonly ControlType ScrollBar = new ControlType("ScrollBar");
        public static readonly ControlType Separator = new ControlType("Separator");
        public static readonly ControlType Slider = new ControlType("Slider");
        public static readonly ControlType Spinner = new ControlType("Spinner");
        public static readonly ControlType SplitButton = new ControlType("SplitButton");
        public static readonly ControlType StatusBar = new ControlType("StatusBar");
        public static readonly ControlType Tab = new ControlType("Tab");
        public static readonly ControlType TabItem = new ControlType("TabItem");
        public static readonly ControlType Table = new ControlType("Table");
        public static readonly ControlType Text = new ControlType("Text");
        public static readonly ControlType Thumb = new ControlType("Thumb");
        public static readonly ControlType TitleBar = new ControlType("TitleBar");
        public static readonly ControlType ToolBar = new ControlType("ToolBar");
        public static readonly ControlType ToolTip = new ControlType("ToolTip");
        public static readonly ControlType Tree = new ControlType("Tree");
        public static readonly ControlType TreeItem = new ControlType("TreeItem");
        public static readonly ControlType Window = new ControlType("Window");
    }

    [Flags]
    public enum TreeScope
    {
        Element = 1,
        Children = 2,
        Descendants = 4,
        Subtree = 7,
        Parent = 8,
        Ancestors = 16
    }

    public enum ToggleState
    {
        Off = 0,
        On = 1,
        Indeterminate = 2
    }
}
