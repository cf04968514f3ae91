using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ActiproSoftware.SyntaxEditor;

namespace RenneVo.ScriptEditor
{
    /// <summary>
    /// The editors' C# script editor: a toolbar (file commands, Compile, the buttons the host adds), the code and the
    /// list of the last compile's errors. Edits go straight into the script being edited (see the .Script.cs part).
    /// </summary>
    public partial class ScriptEditorControl : UserControl
    {
        internal SyntaxEditor syntaxEditor1;
        internal ListView listErrors;
        private Splitter splitter1;
        private ToolStrip toolStrip1;
        private ToolStripButton btnNew;
        private ToolStripButton btnOpen;
        private ToolStripButton btnSave;
        private ToolStripSeparator sepFile;
        private ToolStripButton btnCompile;
        internal ToolStripLabel lblStatus;

        internal readonly SpanIndicatorLayer changeAdvisoryLayer;
        private string _loadedCode = "";
        private bool _loading;
        private bool _isModified;
        private bool _isValid;

        public event EventHandler CompileComplete;
        public event EventHandler MadeDirty;
        public event EventHandler MadeClean;
        public event EventHandler NewRequested;
        public event EventHandler OpenRequested;
        public event EventHandler SaveRequested;

        public ScriptEditorControl()
        {
            InitializeComponent();
            changeAdvisoryLayer = syntaxEditor1.AddSpanIndicatorLayer();
            syntaxEditor1.Document.TextChanged += Document_TextChanged;
            ActiveControl = syntaxEditor1;
        }

        /// <summary>
        /// Set by edits (MadeDirty) and by the host; events are raised only when the value changes. Cleared by the host
        /// (the document loaded or saved), the code shown is the one edits are measured from.
        /// </summary>
        public bool IsModified
        {
            get { return _isModified; }
            set
            {
                if (!value) _loadedCode = LineFeedLineEnds(syntaxEditor1.Document.Text);
                if (_isModified == value) return;
                _isModified = value;
                (value ? MadeDirty : MadeClean)?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool ReadOnly
        {
            get { return syntaxEditor1.ReadOnly; }
            set { syntaxEditor1.ReadOnly = value; }
        }

        /// <summary>Hides New, Open and Save, for hosts that keep the script inside a larger document.</summary>
        public void HideFileCommands()
        {
            btnNew.Visible = btnOpen.Visible = btnSave.Visible = sepFile.Visible = false;
        }

        public void AddButton(EditorButton button)
        {
            toolStrip1.Items.Add(button);
            UpdateButtons();
        }

        public void AddButtonToBeginning(EditorButton button)
        {
            toolStrip1.Items.Insert(0, button);
            UpdateButtons();
        }

        /// <summary>
        /// The code with "\n" line ends, as a script reads back from a saved file. Reading it clears IsModified when the
        /// code is back to the one that was loaded, so the host need not store or compile it.
        /// </summary>
        public string GetCurrentScript()
        {
            string code = LineFeedLineEnds(syntaxEditor1.Document.Text);
            if (code == _loadedCode) IsModified = false;
            return code;
        }

        /// <summary>Writes the editor's code into the script (see the .Script.cs part).</summary>
        partial void StoreCode(string code);

        /// <summary>Compiles the script, lists its errors and raises CompileComplete (see the .Script.cs part).</summary>
        partial void CompileScript();

        private static string LineFeedLineEnds(string code)
        {
            return (code ?? "").Replace("\r\n", "\n");
        }

        /// <summary>
        /// Shows code the user has not edited. The editor holds "\n" line ends only, so that offsets into the document
        /// and into the text box agree.
        /// </summary>
        internal void ShowCode(string code)
        {
            _loadedCode = LineFeedLineEnds(code);
            _loading = true;
            foreach (SpanIndicator indicator in changeAdvisoryLayer.ToList())
                changeAdvisoryLayer.Remove(indicator);
            syntaxEditor1.Document.Text = (code ?? "").Replace("\r\n", "\n");
            syntaxEditor1.Select(0, 0);
            _loading = false;
            _isValid = false;
            listErrors.Items.Clear();
            lblStatus.Text = "";
        }

        /// <summary>
        /// Starts new code from a template: each declared $id$ field gets its default value, marked with a
        /// ChangeAdvisorySpanIndicator until the user changes it. The filled template counts as an edit of a script
        /// that had no code.
        /// </summary>
        internal void InsertTemplate(CodeSnippet template)
        {
            Dictionary<string, string> defaults = new Dictionary<string, string>();
            foreach (CodeSnippetDeclaration declaration in template.Declarations)
                defaults[declaration.ID] = declaration.Default ?? "";

            string text = (template.CodeText ?? "").Replace("\r\n", "\n");
            StringBuilder code = new StringBuilder();
            List<TextRange> ranges = new List<TextRange>();
            int last = 0;
            foreach (Match field in Regex.Matches(text, @"\$(\w+)\$"))
            {
                string value;
                if (!defaults.TryGetValue(field.Groups[1].Value, out value)) continue;
                code.Append(text, last, field.Index - last);
                ranges.Add(new TextRange(code.Length, code.Length + value.Length));
                code.Append(value);
                last = field.Index + field.Length;
            }
            code.Append(text, last, text.Length - last);

            ShowCode(code.ToString());
            _loadedCode = "";
            _loading = true;
            foreach (TextRange range in ranges)
                changeAdvisoryLayer.Add(new ChangeAdvisorySpanIndicator(syntaxEditor1.Document, range), range);
            _loading = false;
            OnEdited();
        }

        private void Document_TextChanged(object sender, DocumentModificationEventArgs e)
        {
            if (!_loading) OnEdited();
        }

        private void OnEdited()
        {
            StoreCode(LineFeedLineEnds(syntaxEditor1.Document.Text));
            _isValid = false;
            UpdateButtons();
            IsModified = true;
        }

        /// <summary>Adds a row to the error list; line and column are 1-based.</summary>
        internal void AddError(string number, string text, int line, int column, bool isWarning)
        {
            ListViewItem item = new ListViewItem(new[] { number, text, line.ToString(), column.ToString() });
            item.Tag = new Point(column, line);
            if (isWarning) item.ForeColor = SystemColors.GrayText;
            listErrors.Items.Add(item);
        }

        private void UpdateButtons()
        {
            foreach (ToolStripItem item in toolStrip1.Items)
            {
                EditorButton button = item as EditorButton;
                if (button != null) button.Enabled = button.IsEnabledFor(_isValid);
            }
        }

        /// <summary>Puts the caret at the error's 1-based line and column.</summary>
        private void listErrors_ItemActivate(object sender, EventArgs e)
        {
            if (listErrors.SelectedItems.Count == 0) return;
            Point position = (Point)listErrors.SelectedItems[0].Tag;
            string text = syntaxEditor1.Text;
            int offset = 0;
            for (int line = 1; line < position.Y; line++)
            {
                int next = text.IndexOf('\n', offset);
                if (next < 0) break;
                offset = next + 1;
            }
            syntaxEditor1.Select(Math.Min(offset + Math.Max(position.X - 1, 0), text.Length), 0);
            syntaxEditor1.Focus();
            syntaxEditor1.ScrollToCaret();
        }

        private void btnCompile_Click(object sender, EventArgs e)
        {
            CompileScript();
        }

        private void InitializeComponent()
        {
            syntaxEditor1 = new SyntaxEditor();
            splitter1 = new Splitter();
            listErrors = new ListView();
            toolStrip1 = new ToolStrip();
            btnNew = new ToolStripButton("New", null, (s, e) => NewRequested?.Invoke(this, EventArgs.Empty));
            btnOpen = new ToolStripButton("Open", null, (s, e) => OpenRequested?.Invoke(this, EventArgs.Empty));
            btnSave = new ToolStripButton("Save", null, (s, e) => SaveRequested?.Invoke(this, EventArgs.Empty));
            sepFile = new ToolStripSeparator();
            btnCompile = new ToolStripButton("Compile", null, btnCompile_Click);
            lblStatus = new ToolStripLabel();
            SuspendLayout();

            syntaxEditor1.Dock = DockStyle.Fill;
            syntaxEditor1.Font = new Font(FontFamily.GenericMonospace, 9F);
            syntaxEditor1.Name = "syntaxEditor1";

            splitter1.Dock = DockStyle.Bottom;

            listErrors.Dock = DockStyle.Bottom;
            listErrors.Height = 100;
            listErrors.View = View.Details;
            listErrors.FullRowSelect = true;
            listErrors.MultiSelect = false;
            listErrors.HideSelection = false;
            listErrors.Name = "listErrors";
            listErrors.Columns.Add("Error", 70);
            listErrors.Columns.Add("Description", 450);
            listErrors.Columns.Add("Line", 50);
            listErrors.Columns.Add("Column", 55);
            listErrors.ItemActivate += listErrors_ItemActivate;

            lblStatus.Alignment = ToolStripItemAlignment.Right;
            toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            toolStrip1.Items.AddRange(new ToolStripItem[] { btnNew, btnOpen, btnSave, sepFile, btnCompile, lblStatus });

            Controls.Add(syntaxEditor1);
            Controls.Add(splitter1);
            Controls.Add(listErrors);
            Controls.Add(toolStrip1);
            Name = "ScriptEditorControl";
            Size = new Size(600, 400);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
