using System;
using Core = RenneVo.Core;

namespace RenneVo.AppspaceEditor
{
    /// <summary>
    /// UIComboBoxItemWithDefault with a blank DefaultString.
    /// </summary>
    class UIComboBoxItemWithScrapeDefault : UIComboBoxItemWithDefault
    {
        /// <summary>
        /// Stored for the condition this item creates, but no member of this class exposes it, so
        /// only code inside the class can read it.
        /// </summary>
        private readonly Core.RegWin _regWin;
        private readonly string _path;

        /// <summary>
        /// Constructor which sets the Text, Value, editor, regWin, and path.
        /// </summary>
        /// <param name="text">The text to be displayed in the combobox.</param>
        /// <param name="value">The value of the combobox.</param>
        /// <param name="defaultString">A String</param>
        /// <param name="editor">The editor the new condition will be inserted into.</param>
        /// <param name="regWin">The regWin of the new condition</param>
        /// <param name="path">The path of the new condition</param>
        public UIComboBoxItemWithScrapeDefault(string text, object value, string defaultString, MarkerEditor editor, Core.RegWin regWin, string path) : base(text, value, defaultString, editor)
        {
            _regWin = regWin;
            _path = path;
        }

        /// <summary>
        /// Gets the string to be used as the default when a new condition is created based on this item.
        /// </summary>
        public override string DefaultString
        {
            // Always empty, whatever defaultString was given to the constructor; that argument is
            // stored by the base class but never surfaces through this property.
            get { return String.Empty; }
        }
    }
}
