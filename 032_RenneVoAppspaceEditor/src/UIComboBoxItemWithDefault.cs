using Core = RenneVo.Core;

namespace RenneVo.AppspaceEditor
{
    /// <summary>
    /// Derived class which adds an Editor, and a DefaultString to the base item.
    /// </summary>
    class UIComboBoxItemWithDefault : Janus.Windows.EditControls.UIComboBoxItem
    {
        /// <summary>
        /// Set once in the constructor; derived classes that override DefaultString never read this
        /// value, so what is passed here only shows through the base getter.
        /// </summary>
        private readonly string _defaultString;
        /// <summary>
        /// Not readonly because the Editor setter can retarget the item to another editor after
        /// construction.
        /// </summary>
        private MarkerEditor _editor;

        /// <summary>
        /// Constructor which sets the Text, Value, DefaultString, and editor.
        /// </summary>
        /// <param name="text">The text to be displayed in the combobox.</param>
        /// <param name="value">The value of the combobox.</param>
        /// <param name="defaultString">The default string to be inserted when a new condition is created using this item.</param>
        /// <param name="editor">The editor the new condition will be inserted into.</param>
        public UIComboBoxItemWithDefault(string text, object value, string defaultString, MarkerEditor editor)
            : base(text, value)
        {
            _defaultString = defaultString;
            _editor = editor;
        }

        /// <summary>
        /// Gets the string to be used as the default when a new condition is created based on this item.
        /// </summary>
        public virtual string DefaultString
        {
            // Returns the constructor argument unchanged, including null if that was passed.
            get { return _defaultString; }
        }

        /// <summary>
        /// Gets or Sets the editor to insert the new condition into.
        /// </summary>
        public MarkerEditor Editor
        {
            get { return _editor; }
            set { _editor = value; }
        }
    }
}
