using Core = RenneVo.Core;

namespace RenneVo.AppspaceEditor
{
    /// <summary>
    /// UIComboBoxItemWithDefault with a Connector, regWin, and DefaultString admission to be used in Custom Conditions
    /// </summary>
    class UIComboBoxItemWithCustomCondition : UIComboBoxItemWithDefault
    {
        /// <summary>
        /// Like path below, kept only privately; unlike the connector, no property exposes it.
        /// </summary>
        private readonly Core.RegWin _regWin;
        private readonly string _path;
        private readonly Core.Connector _connector;

        /// <summary>
        /// Constructor setting Text, Value, editor, regWin, path, and connector.
        /// </summary>
        /// <param name="text">The text to be displayed in the combobox.</param>
        /// <param name="value">The value of the combobox.</param>
        /// <param name="defaultString">Default string for when a condition is created.</param>
        /// <param name="editor">The editor the new condition will be inserted into.</param>
        /// <param name="connector">The connector which the custom make be used with</param>
        /// <param name="regWin">The regWin reference of the new condition.</param>
        /// <param name="path">The path of the new condition.</param>
        public UIComboBoxItemWithCustomCondition(string text, object value, string defaultString, MarkerEditor editor, Core.Connector connector, Core.RegWin regWin, string path) : base(text, value, defaultString, editor)
        {
            _regWin = regWin;
            _path = path;
            // The only extra field with a getter, so callers holding the item can reach the
            // connector but not the regWin or path.
            _connector = connector;
        }

        /// <summary>
        /// Gets the connector.
        /// </summary>
        public Core.Connector Connector
        {
            get { return _connector; }
        }

        /// <summary>
        /// Gets the default string which will be used when a new condition is created based on this item.
        /// </summary>
        public override string DefaultString
        {
            // Always bool.TrueString ("True"), ignoring the defaultString constructor argument, so
            // a new custom condition starts as true.
            get { return bool.TrueString; }
        }
    }
}
