// Stand-in for Actipro SyntaxEditor (ActiproSoftware.SyntaxEditor): SyntaxEditor is a RichTextBox editing a
// Document; span indicators added to a SpanIndicatorLayer of the document are shown in their highlighting style's
// colours; code snippets hold a title, language, code text and the declarations ($id$ fields) the text uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ActiproSoftware.SyntaxEditor
{
    public struct TextRange
    {
        public TextRange(int startOffset, int endOffset) { StartOffset = startOffset; EndOffset = endOffset; }
        public int StartOffset { get; }
        public int EndOffset { get; }
        public int Length => EndOffset - StartOffset;
    }

    public class DocumentModificationEventArgs : EventArgs { }

    public delegate void DocumentModificationEventHandler(object sender, DocumentModificationEventArgs e);

    public class Document
    {
        private string _text = "";
        internal readonly List<SpanIndicatorLayer> Layers = new List<SpanIndicatorLayer>();
        internal event EventHandler IndicatorsChanged;

        public event DocumentModificationEventHandler TextChanged;

        public string Text
        {
            get { return _text; }
            set
            {
                string old = _text;
                _text = value ?? "";
                // The edit is what lies between the common head and tail of the old and new text; indicators move
                // with the text around it before anyone is told of the change.
                int head = 0, tail = 0, max = Math.Min(old.Length, _text.Length);
                while (head < max && old[head] == _text[head]) head++;
                while (tail < max - head && old[old.Length - 1 - tail] == _text[_text.Length - 1 - tail]) tail++;
                foreach (SpanIndicatorLayer layer in Layers)
                    layer.MoveWithEdit(head, old.Length - tail, _text.Length - tail);
                TextChanged?.Invoke(this, new DocumentModificationEventArgs());
            }
        }

        /// <summary>The text in the range, clipped to the document.</summary>
        public string GetSubstring(TextRange range)
        {
            int start = Math.Max(0, Math.Min(range.StartOffset, _text.Length));
            int end = Math.Max(start, Math.Min(range.EndOffset, _text.Length));
            return _text.Substring(start, end - start);
        }

        internal void OnIndicatorsChanged() { IndicatorsChanged?.Invoke(this, EventArgs.Empty); }
    }

    public class HighlightingStyle
    {
        public HighlightingStyle(string key, string name, Color foreColor, Color backColor)
        {
            Key = key;
            Name = name;
            ForeColor = foreColor;
            BackColor = backColor;
        }

        public string Key { get; }
        public string Name { get; }
        public Color ForeColor { get; }
        public Color BackColor { get; }
    }

    public abstract class SpanIndicator
    {
        protected SpanIndicator(string name) { Name = name; }
        public string Name { get; }
        public SpanIndicatorLayer Layer { get; internal set; }
        public TextRange TextRange { get; internal set; }
    }

    public class HighlightingStyleSpanIndicator : SpanIndicator
    {
        public HighlightingStyleSpanIndicator(string name, HighlightingStyle style) : base(name) { HighlightingStyle = style; }
        public HighlightingStyle HighlightingStyle { get; }
    }

    /// <summary>Indicators over ranges of one document.</summary>
    public class SpanIndicatorLayer : IEnumerable<SpanIndicator>
    {
        private readonly List<SpanIndicator> _indicators = new List<SpanIndicator>();

        public SpanIndicatorLayer(Document document) { Document = document; document.Layers.Add(this); }

        public Document Document { get; }

        public void Add(SpanIndicator indicator, TextRange range)
        {
            indicator.Layer = this;
            indicator.TextRange = range;
            _indicators.Add(indicator);
            Document.OnIndicatorsChanged();
        }

        public void Remove(SpanIndicator indicator)
        {
            if (!_indicators.Remove(indicator)) return;
            indicator.Layer = null;
            Document.OnIndicatorsChanged();
        }

        /// <summary>Keeps each range on its text when [start, oldEnd) was replaced by text ending at newEnd: offsets up to
        /// the edit stay, offsets after it shift by the change in length, offsets inside it keep to the edit.</summary>
        internal void MoveWithEdit(int start, int oldEnd, int newEnd)
        {
            Func<int, int> map = o => o <= start ? o : Math.Max(start, o + newEnd - oldEnd);
            foreach (SpanIndicator indicator in _indicators)
                indicator.TextRange = new TextRange(map(indicator.TextRange.StartOffset), map(indicator.TextRange.EndOffset));
        }

        public IEnumerator<SpanIndicator> GetEnumerator() { return _indicators.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _indicators.GetEnumerator(); }
    }

    /// <summary>The editor: its text is the document's text; its layers' highlighting indicators colour their ranges.</summary>
    public class SyntaxEditor : RichTextBox
    {
        private readonly List<SpanIndicatorLayer> _layers = new List<SpanIndicatorLayer>();
        private bool _syncing;

        public SyntaxEditor()
        {
            Document = new Document();
            Document.TextChanged += (s, e) => { if (!_syncing) { _syncing = true; Text = Document.Text; _syncing = false; ShowIndicators(); } };
            Document.IndicatorsChanged += (s, e) => ShowIndicators();
            WordWrap = false;
            AcceptsTab = true;
        }

        public Document Document { get; }

        /// <summary>A new layer of span indicators over this editor's document.</summary>
        public SpanIndicatorLayer AddSpanIndicatorLayer()
        {
            SpanIndicatorLayer layer = new SpanIndicatorLayer(Document);
            _layers.Add(layer);
            return layer;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (!_syncing) { _syncing = true; Document.Text = Text; _syncing = false; }
            base.OnTextChanged(e);
        }

        private void ShowIndicators()
        {
            int start = SelectionStart, length = SelectionLength;
            SelectAll();
            SelectionBackColor = BackColor;
            SelectionColor = ForeColor;
            foreach (SpanIndicatorLayer layer in _layers)
                foreach (SpanIndicator indicator in layer)
                    if (indicator is HighlightingStyleSpanIndicator h)
                    {
                        Select(indicator.TextRange.StartOffset, indicator.TextRange.Length);
                        if (!h.HighlightingStyle.BackColor.IsEmpty) SelectionBackColor = h.HighlightingStyle.BackColor;
                        if (!h.HighlightingStyle.ForeColor.IsEmpty) SelectionColor = h.HighlightingStyle.ForeColor;
                    }
            Select(start, length);
        }
    }

    public abstract class CodeSnippetDeclaration
    {
        protected CodeSnippetDeclaration(string id, string defaultValue, string toolTip)
        {
            ID = id;
            Default = defaultValue;
            ToolTip = toolTip;
        }

        public string ID { get; }
        public string Default { get; }
        public string ToolTip { get; }
    }

    public class CodeSnippetLiteral : CodeSnippetDeclaration
    {
        public CodeSnippetLiteral(string id, string defaultValue, string toolTip) : base(id, defaultValue, toolTip) { }
    }

    public class CodeSnippetObject : CodeSnippetDeclaration
    {
        public CodeSnippetObject(string id, string defaultValue, string toolTip) : base(id, defaultValue, toolTip) { }
    }

    public class CodeSnippetDeclarationCollection : IEnumerable<CodeSnippetDeclaration>
    {
        private readonly List<CodeSnippetDeclaration> _list = new List<CodeSnippetDeclaration>();
        public int Count => _list.Count;
        public CodeSnippetDeclaration this[int index] => _list[index];
        public void Add(CodeSnippetDeclaration declaration) { _list.Add(declaration); }
        public IEnumerator<CodeSnippetDeclaration> GetEnumerator() { return _list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _list.GetEnumerator(); }
    }

    public class CodeSnippet
    {
        public CodeSnippet(string title, string codeLanguage, string codeText)
        {
            Title = title;
            CodeLanguage = codeLanguage;
            CodeText = codeText;
        }

        public string Title { get; }
        public string CodeLanguage { get; }
        public string CodeText { get; set; }
        public string Description { get; set; }
        public CodeSnippetDeclarationCollection Declarations { get; } = new CodeSnippetDeclarationCollection();

        public override string ToString() { return Title; }
    }
}
