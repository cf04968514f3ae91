/*
 * Highlights a text range in yellow and removes itself once the text it covers stops matching the
 * text captured at construction.
 */
using System.Drawing;
using ActiproSoftware.SyntaxEditor;

namespace RenneVo.ScriptEditor
{
    public class ChangeAdvisorySpanIndicator : HighlightingStyleSpanIndicator
    {
        private readonly string _mustMatch;
        private readonly Document _doc;

        public ChangeAdvisorySpanIndicator(Document doc, TextRange range) : base("ChangeAdvisory", DefaultHilightingStyle)
        {
            this._doc = doc;
            // Snapshot compared against the covered text after every document edit.
            _mustMatch = doc.GetSubstring(range);
            doc.TextChanged += TextChanged;

        }

        private void TextChanged(object sender, DocumentModificationEventArgs e)
        {
            // Edits made before the indicator joins a layer are ignored.
            if (Layer == null)
                return;
            if (Layer.Document.GetSubstring(TextRange) != _mustMatch)
            {
                // Unsubscribing stops a removed indicator from handling later edits.
                _doc.TextChanged -= TextChanged;
                Layer.Remove(this);
            }
        }

        public static HighlightingStyle DefaultHilightingStyle = new HighlightingStyle("CA", "Change this", Color.Empty, Color.Yellow);
    }
}
