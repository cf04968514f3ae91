/*
 * A borderless dialog lets the user assign pieces of a text to named parts: the text sits in a
 * read-only rich text box, and the parts sit in a Janus grid with a caption column and a value
 * column. Prompt fills the form from a TextParsingDefinition, pauses the engine while the form
 * shows, then aborts or resumes the engine according to the result. Releasing the mouse over a
 * selection opens a menu of part captions. Picking one passes the range to Parser.Update and
 * redraws the text with each assigned part in blue. Typing in a row undefines its part, and every
 * row is validated with a red mark on failure; the three text buttons stay enabled only while no
 * row fails. Parser, Parts and OriginalText are shared by every handler, so Prompt sets them
 * before it calls RefreshRtf and SizeIt.
 */
namespace RenneVo.Core
{
    using System;
    using System.Text;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Collections.Generic;
    using Janus.Windows.GridEX;

    using RenneVo.Scripting.Actions;
    using Janus.Windows.UI.CommandBars;

    internal class TextParsingForm : Form
    {
        /// <summary>
        /// Sending this message with HT_CAPTION right after ReleaseCapture makes the window treat a
        /// press on the title label as a press on its caption, so the system moves the window while
        /// the mouse drags (see lblTitlebar_MouseDown).
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HT_CAPTION = 0x2;

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

        private TextParsingDefinition _parser;
        private BindingList<TextPart> _parts;
        private string _originalText;
        /// <summary>
        /// Captions of the parts whose last validation failed. The Contains checks keep each
        /// caption at most once, and the link buttons are enabled only while the list is empty.
        /// </summary>
        private List<string> _errorList = new List<string>();
        /// <summary>
        /// Each Select or SelectionLength change inside richTextBox1_SelectionChanged raises
        /// SelectionChanged again; this flag makes those nested calls return at once.
        /// </summary>
        private bool _selectionCalculationInProgress;
        /// <summary>
        /// The translucent overlay shown during the abort question. A non-null value is what
        /// IsAbortState reports.
        /// </summary>
        private Form _fadedForm;
        /// <summary>
        /// The title restored by AbortStateOff; only the Header setter assigns it.
        /// </summary>
        private string _header;
        /// <summary>
        /// Static, so AbortNow goes to the engine passed to the most recent Prompt.
        /// </summary>
        private static ActionEngine _engine;
        private string _buttonSelected;
        /// <summary>
        /// Mono's X11 driver lock (elsewhere a lock of its own). Mono's ScrollWindow sends a copy and waits for the X event
        /// it raises, which another thread's message loop (the Commander's, the engine window's), reading the events under
        /// this lock, took first: every window froze. RefreshRtf scrolls the text box, so it holds this lock meanwhile, as
        /// do a press's word selection (richTextBox1_MouseDown) and the text box while it gets its handle at the first show
        /// (ExRichTextBox.CreateHandle).
        /// </summary>
        internal static readonly object XlibLock = Type.GetType("System.Windows.Forms.XplatUIX11, System.Windows.Forms")?.GetField("XlibLock",
            System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)?.GetValue(null) ?? new object();

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panelOuter;
        private System.Windows.Forms.Panel panelClient;
        private Janus.Windows.GridEX.GridEX gridEX1;
        private System.Windows.Forms.Panel panelRTF;
        private Janus.Windows.UI.CommandBars.UICommandManager uiCommandManager1;
        private Janus.Windows.UI.CommandBars.UIRebar BottomRebar1;
        private Janus.Windows.UI.CommandBars.UIRebar LeftRebar1;
        private Janus.Windows.UI.CommandBars.UIRebar RightRebar1;
        private Janus.Windows.UI.CommandBars.UIRebar TopRebar1;
        private Janus.Windows.UI.CommandBars.UIContextMenu uiContextMenuPart;
        private ExRichTextBox richTextBox1;
        private Janus.Windows.EditControls.UICheckBox uiCheckBoxAutoWordSelection;
        private System.Windows.Forms.Panel panelGrid;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.LinkLabel linkLabelClear;
        private Janus.Windows.EditControls.UIGroupBox uiGroupBoxPanel;
        private System.Windows.Forms.Panel panelTitlebar;
        private System.Windows.Forms.Label lblTitlebar;
        private System.Windows.Forms.Panel panelYesNo;
        private System.Windows.Forms.LinkLabel linkLabelAbortYes;
        private System.Windows.Forms.LinkLabel linkLabelAbortNo;
        private System.Windows.Forms.PictureBox picClose;
        private System.Windows.Forms.Panel panelStatus;
        private System.Windows.Forms.LinkLabel linkLabelTextButton1;
        private System.Windows.Forms.Panel panelSeparator2;
        private System.Windows.Forms.LinkLabel linkLabelTextButton2;
        private System.Windows.Forms.Panel panelSeparator3;
        private System.Windows.Forms.LinkLabel linkLabelTextButton3;
        private System.Windows.Forms.Panel panel1;

        /// <summary>
        /// Static entry point for creating and showing a TextParserForm.
        /// </summary>
        public static void Prompt(ActionEngine engine, TextParsingDefinition parser)
        {
            // Load opens the editor on Parts[0], so an empty list is rejected before any form is
            // built.
            if (parser.Parts == null || parser.Parts.Count == 0)
                throw new ArgumentException("Text Parts cannot be null or zero length");

            _engine = engine;
            TextParsingForm form = new TextParsingForm();
            form.TopMost = false;
            form.Text = parser.TitlebarText;
            form.lblTitlebar.Text = form.Text;
            // The form's 1-pixel padding shows this lightest tint of the titlebar colour as a thin
            // border around panelOuter.
            form.BackColor = ControlPaint.LightLight(form.panelTitlebar.BackColor);
            // Order matters: OriginalText fills the box, Parts binds the grid, and Parser must be
            // set before RefreshRtf and SizeIt read Parser.Text, Parts and the line counts.
            form.OriginalText = parser.Text;
            form.Parts = parser.Parts;
            form.Parser = parser;
            form.RefreshRtf();
            // A one-line selector never wraps. Any other SelectorLines value, for example 3, wraps
            // only when parser.WordWrap is true.
            form.WordWrap = (parser.SelectorLines != 1 && parser.WordWrap);
            form.SetCaptionWidth(parser.CaptionWidth);
            form.SizeIt();
            form.AutoWordSelect = parser.AutoWordSelect;
            // SizeIt sets only the height, so the width from OverallWidth is applied afterwards;
            // zero or a negative value keeps the designer width.
            form.Width = parser.OverallWidth > 0 ? parser.OverallWidth : form.Width;
            // Null or empty texts leave a button as the designer made it: button 1 visible with
            // its placeholder text, buttons 2 and 3 hidden.
            form.Button1Text = parser.Button1Text;
            form.Button2Text = parser.Button2Text;
            form.Button3Text = parser.Button3Text;

            // Pause receives the bounds the form will occupy once its animation ends.
            engine.Pause(parser.ParkingPause, parser.ScreenCurtainPause, Animate.CalculateDestinationBounds(form));

            // Abort comes only from Abort(), the Yes link of the abort question; a text button
            // closes with OK.
            if (Animate.ShowDialogRight(form) == DialogResult.Abort)
                _engine.AbortNow();

            // Lets the closing form's pending messages run before the engine continues.
            Application.DoEvents();
            engine.Resume();
        }

        public TextParsingForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set/Get the RichTextBox's WordWrap property.
        /// </summary>
        private bool WordWrap
        {
            get { return richTextBox1.WordWrap; }
            set { richTextBox1.WordWrap = value; }
        }

        /// <summary>
        /// Set/Get the RichTextBox's AutoWordSelection property.
        /// </summary>
        private bool AutoWordSelect
        {
            get { return richTextBox1.AutoWordSelection; }
            set
            {
                richTextBox1.AutoWordSelection = value;
                uiCheckBoxAutoWordSelection.Checked = value;
            }
        }

        public void SetCaptionWidth(int captionWidth)
        {
            // Values below 1 keep the designer width of the caption column.
            if (captionWidth < 1)
                return;

            gridEX1.RootTable.Columns[0].Width = captionWidth;
        }

        private void SizeIt()
        {
            // A TextPartLines of zero or less means one grid line per part; for example, 4 parts
            // with TextPartLines 0 give 4 lines.
            int gridLines = Parser.TextPartLines <= 0 ? Parser.Parts.Count : Parser.TextPartLines;
            // 18 pixels per selector line plus 20; SelectorLines 2 gives 56.
            panelRTF.Height = (18 * Parser.SelectorLines) + 20;

            // Sums every fixed vertical piece plus the grid rows. With the designer values,
            // SelectorLines 1 and three rows of height 20, this gives 3+3+18+0+38+0+22+1+1+60+20 =
            // 166.
            this.Height =
                panelOuter.Padding.Top + panelOuter.Padding.Bottom + panelTitlebar.Height +
                panelClient.Padding.Top + panelRTF.Height + panelClient.Padding.Bottom + panelStatus.Height +
                this.Padding.Top + this.Padding.Bottom +
                gridLines * gridEX1.RootTable.RowHeight + 20;
        }

        /// <summary>
        /// Rows are matched to the part by reference. A matching row gets focus and is put into
        /// edit mode on the value column (Col 1); with no match nothing changes.
        /// </summary>
        private void GoToPartEditor(TextPart part)
        {
            foreach (GridEXRow row in gridEX1.GetRows())
            {
                if (row.DataRow == part)
                {
                    gridEX1.Focus();
                    gridEX1.Row = row.Position;
                    gridEX1.Col = 1;
                    gridEX1.EditMode = EditMode.EditOn;
                }
            }
        }

        public TextParsingDefinition Parser
        {
            get { return _parser; }
            set { _parser = value; }
        }

        public BindingList<TextPart> Parts
        {
            get { return _parts; }
            set
            {
                _parts = value;
                gridEX1.SetDataBinding(value, null);
            }
        }

        public string OriginalText
        {
            get { return _originalText; }
            set
            {
                _originalText = value;
                richTextBox1.Text = value;
            }
        }

        private void richTextBox1_SelectionChanged(object sender, EventArgs e)
        {
            if (_selectionCalculationInProgress)
                return;

            if (!richTextBox1.AutoWordSelection)
                return;

            // Avoid infinite recursion as we change SelectionStart and SelectionLength        
            _selectionCalculationInProgress = true;

            // Perform highlighting logic
            string selectedText = richTextBox1.SelectedText;
            if (selectedText.Length > 0)
            {
                // Remove any boundary characters at the START of the selected text. Remember that
                // a boundary character may have freespace surrounding it which is considered to
                // BE a boundary character.
                selectedText = richTextBox1.SelectedText;
                // diff is the number of leading boundary characters dropped; the start moves right
                // by that many and the length shrinks by the same. For example, " abc" with a
                // space boundary gives diff 1 and leaves "abc".
                string after = TrimStart(selectedText);
                int diff = selectedText.Length - after.Length;
                if (diff > 0)
                    richTextBox1.Select(richTextBox1.SelectionStart += diff, richTextBox1.SelectionLength - diff);

                // Remove any boundary characters at the END of the selected text.
                selectedText = richTextBox1.SelectedText;
                after = TrimEnd(selectedText);
                diff = selectedText.Length - after.Length;
                if (diff > 0)
                    richTextBox1.SelectionLength -= diff;

                // Extend the selection to any boundary character immediately preceeding the selected characters.
                int len = 0;
                // Scans left from the character before the selection until a boundary or the text
                // start. In "hello world", selecting "llo" at index 2 counts 'e' and 'h', so len
                // is 2 and the selection becomes "hello" from 0. Only the start is extended.
                for (int i = richTextBox1.SelectionStart - 1; i >= 0; i--)
                {
                    string cur = richTextBox1.Text.Substring(i, 1);
                    if (IsWordBoundary(cur))
                        break;

                    len++;
                }

                if (len > 0)
                    richTextBox1.Select((richTextBox1.SelectionStart = richTextBox1.SelectionStart - len), richTextBox1.SelectionLength += len);
            }

            // Done with selection changed
            _selectionCalculationInProgress = false;
        }

        /// <summary>
        /// Compares against one-character strings, so a boundary longer than one character never
        /// matches here, although TrimStart and TrimEnd do strip it.
        /// </summary>
        private bool IsWordBoundary(string s)
        {
            foreach (string test in Parser.WordBoundaries)
            {
                if (test == s)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Each boundary is stripped repeatedly, but the boundaries are tried once each in list
        /// order. For example, with [",", " "] the text "abc, " first fails the "," test, then
        /// loses its space and returns "abc,".
        /// </summary>
        private string TrimEnd(string s)
        {
            foreach (string test in Parser.WordBoundaries)
            {
                while (s.Length > 0)
                {
                    if (!s.EndsWith(test))
                        break;

                    s = s.Substring(0, s.Length - test.Length);
                }
            }

            return s;
        }

        /// <summary>
        /// Mirrors TrimEnd at the front. A boundary that appears only after a later one in the list
        /// has been stripped stays in place.
        /// </summary>
        private string TrimStart(string s)
        {
            foreach (string test in Parser.WordBoundaries)
            {
                while (s.Length > 0)
                {
                    if (!s.StartsWith(test))
                        break;

                    s = s.Substring(test.Length);
                }
            }

            return s;
        }

        /// <summary>
        /// Tab runs text box → first row, each row → next row, last row → button 1, button 1 →
        /// first row. Shift+Tab runs first row → button 1, button 1 → last row, text box → button
        /// 1, and goes up a row otherwise. Any other focused control gets nothing.
        /// </summary>
        private void CustomTabHandler(bool shift)
        {
            if (this.ActiveControl == linkLabelTextButton1)
            {
                if (shift)
                {
                    gridEX1.Focus();
                    // Only the row is set here, so the grid keeps whichever column was current
                    // before.
                    gridEX1.Row = gridEX1.GetRows().Length - 1;
                    gridEX1.EditMode = EditMode.EditOn;
                }
                else
                {
                    gridEX1.Focus();
                    gridEX1.Row = 0;
                    gridEX1.EditMode = EditMode.EditOn;
                }
            }
            else if (this.ActiveControl == richTextBox1)
            {
                if (shift)
                {
                    linkLabelTextButton1.Focus();
                }
                else
                {
                    gridEX1.Focus();
                    gridEX1.Row = 0;
                    gridEX1.EditMode = EditMode.EditOn;
                }
            }
            else if (this.ActiveControl == gridEX1)
            {
                // Without a current row, Tab does nothing.
                GridEXRow row = gridEX1.GetRow();
                if (row == null)
                    return;

                if (shift)
                {
                    if (row.Position == 0)
                    {
                        linkLabelTextButton1.Focus();
                    }
                    else
                    {
                        gridEX1.Row = gridEX1.Row - 1;
                        gridEX1.Col = 1;
                        gridEX1.EditMode = EditMode.EditOn;
                    }
                }
                else
                {
                    if (row.Position == gridEX1.GetRows().Length - 1)
                    {
                        linkLabelTextButton1.Focus();
                    }
                    else
                    {
                        gridEX1.Row = gridEX1.Row + 1;
                        gridEX1.Col = 1;
                        gridEX1.EditMode = EditMode.EditOn;
                    }
                }
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Returning true consumes the key, so neither the default focus move nor the grid's
            // column-to-column tab runs. Other keys report themselves as not handled.
            if (keyData == Keys.Tab)
            {
                CustomTabHandler(false);
                return true;
            }
            if (keyData == (Keys.Tab | Keys.Shift))
            {
                CustomTabHandler(true);
                return true;
            }

            return false;
        }

        private void TextPartParserForm_Load(object sender, System.EventArgs e)
        {
            // Prompt showed the form with TopMost false; here it becomes topmost and active.
            // SetErrorState checks every row, so the buttons start disabled if any part is
            // invalid.
            gridEX1.Focus();
            gridEX1.Row = 0;
            gridEX1.Col = 1;
            gridEX1.EditMode = EditMode.EditOn;
            this.TopMost = true;
            this.Activate();

            SetErrorState();        
            GoToPartEditor(this.Parser.Parts[0]);
        }

        private void richTextBox1_MouseUp(object sender, MouseEventArgs e)
        {
            // A plain click leaves no selection, so only a real selection opens the part menu.
            if (richTextBox1.SelectionLength > 0)
                UpdatePart();
        }

        private void UpdatePart()
        {
            // Rebuilt on each open. Each command's key and text are the part caption, and parts
            // with a value appear checked.
            uiContextMenuPart.Commands.Clear();

            foreach (TextPart part in this.Parts)
            {
                UICommand uiCommand = new UICommand(part.Caption, part.Caption);
                uiCommand.IsChecked = part.HasValue;
                uiContextMenuPart.Commands.Add(uiCommand);
            }

            uiContextMenuPart.Show();
        }

        private void uiContextMenuPart_Popup(object sender, EventArgs e)
        {

        }

        private void gridEX1_LoadingRow(object sender, RowLoadEventArgs e)
        {
            // Runs as each row loads, showing the caption followed by " :".
            e.Row.Cells["Caption"].Text = ((TextPart)e.Row.DataRow).Caption + " :";
        }

        private void uiContextMenuPart_CommandClick(object sender, CommandEventArgs e)
        {
            // Leaving the value column and cancelling the edit discards any typing in progress
            // before Parser.Update assigns the selection to the part named by the clicked command.
            gridEX1.Col = 0;
            gridEX1.CancelCurrentEdit();
            Parser.Update(e.Command.Text, richTextBox1.SelectionStart, richTextBox1.SelectionLength);
            // The selection is collapsed before RefreshRtf clears and refills the box. Afterwards,
            // the chosen part's row is opened for editing and revalidated.
            richTextBox1.SelectionLength = 0;
            gridEX1.Refetch();
            RefreshRtf();

            GoToPartEditor(Parser.GetPartByCaption(e.Command.Text));
            SetErrorState(gridEX1.GetRow());
        }

        private void RefreshRtf()
        {
            RefreshRtf(null);
        }

        /// <summary>
        /// The given part is drawn underlined; null underlines nothing.
        /// </summary>
        private void RefreshRtf(TextPart underlinePart)
        {
            lock (XlibLock)
                RebuildRtf(underlinePart);
        }

        private void RebuildRtf(TextPart underlinePart)
        {
            // AppendTextAsRtf adds to the end, so the box is emptied first.
            richTextBox1.Clear();
            StringBuilder textBuilder = new StringBuilder();

            // Plain characters are buffered. At an index covered by a part, the buffer is flushed
            // in black and the part's whole span from part.Start is appended in blue. index then
            // jumps to part.End, and the loop increment continues from the next position.
            for (int index = 0; index < Parser.Text.Length; index++)
            {
                TextPart part = Parser.GetPartAtPosition(index);

                if (part == null)
                {
                    textBuilder.Append(Parser.Text.Substring(index, 1));
                }
                else
                {
                    richTextBox1.AppendTextAsRtf(textBuilder.ToString(), richTextBox1.Font, RtfColor.Black);
                    textBuilder.Length = 0;

                    string colored = Parser.Text.Substring(part.Start, part.Length);
                    Font font = (part == underlinePart) ? new Font(richTextBox1.Font, FontStyle.Underline) : richTextBox1.Font;
                    richTextBox1.AppendTextAsRtf(colored, font, RtfColor.Blue);

                    index = part.End;
                }
            }

            // Plain text after the last part is flushed here.
            if (textBuilder.Length > 0)
                richTextBox1.AppendTextAsRtf(textBuilder.ToString(), new Font("Courier New", 12), RtfColor.Black);
        }

        private void gridEX1_KeyDown(object sender, KeyEventArgs e)
        {
            Keys[] navKeys = new Keys[] {Keys.Home, Keys.End, Keys.Left, Keys.Right, Keys.Up, Keys.Down, 
                Keys.ShiftKey, Keys.Shift, Keys.ControlKey, Keys.Control, Keys.Alt };

            // Navigation and modifier keys leave the part alone; any other key counts as a manual
            // edit of the current row.
            foreach (Keys nav in navKeys)
            {
                if (e.KeyCode == nav)
                    return;
            }

            ManualChangeOccured();
        }

        private void ManualChangeOccured()
        {
            // Only a part that was assigned from the text is undefined, and the redraw removes its
            // blue span; typing in a row without an assignment changes nothing here.
            TextPart part = (TextPart)gridEX1.GetRow().DataRow;
            if (part.IsDefined)
            {
                part.Undefine();
                RefreshRtf();
            }
        }

        private void uiCheckBoxAutoWordSelection_CheckedChanged(object sender, EventArgs e)
        {
            // AutoWordSelect sets both the box and the check box, so the comparison skips
            // reassigning an equal value.
            if (richTextBox1.AutoWordSelection != uiCheckBoxAutoWordSelection.Checked)
                richTextBox1.AutoWordSelection = uiCheckBoxAutoWordSelection.Checked;
        }

        private void gridEX1_SelectionChanged(object sender, EventArgs e)
        {
            // Underlines the current row's part in the text each time the grid's row changes.
            GridEXRow row = gridEX1.GetRow();
            if (row == null)
                return;

            TextPart selected = (TextPart)row.DataRow;
            RefreshRtf(selected);
        }

        private void SetErrorState()
        {
            foreach (GridEXRow row in gridEX1.GetRows())
                SetErrorState(row);
        }

        private void SetErrorState(GridEXRow row)
        {
            TextPart part = (TextPart)row.DataRow;

            string msg;
            // IsValid receives the value cell (column 1) as a string and reports its message
            // through msg, which becomes the tooltip when validation fails.
            if (part.IsValid(out msg, (string)row.Cells[1].Value))
            {
                row.Cells["Valid"].Image = null;
                row.Cells["Valid"].ToolTipText = null;
                if (_errorList.Contains(part.Caption))
                    _errorList.Remove(part.Caption);
            }
            else
            {
                row.Cells["Valid"].Image = imageList1.Images[0];
                row.Cells["Valid"].ToolTipText = msg;
                if (!_errorList.Contains(part.Caption))
                    _errorList.Add(part.Caption);
            }

            // All three buttons follow the error list, whether visible or not.
            linkLabelTextButton1.Enabled = _errorList.Count == 0;
            linkLabelTextButton2.Enabled = _errorList.Count == 0;
            linkLabelTextButton3.Enabled = _errorList.Count == 0;
        }

        private void gridEX1_RecordUpdated(object sender, EventArgs e)
        {
            SetErrorState(gridEX1.GetRow());
        }

        private void linkLabelClear_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Undefines every part, redraws the text and reloads the grid. Error marks are left as
            // they were.
            foreach (TextPart part in Parser.Parts)
                part.Undefine();

            RefreshRtf();
            gridEX1.Refetch();
        }

        /// <summary>
        /// Collapsing the selection first makes each press start a fresh word selection. Selecting scrolls the text box,
        /// so it holds XlibLock (see there). The press's capture is let go: while it holds it, Mono's text box moves the
        /// selection's end to the pointer on each move, even the one that its X11 driver hands on after a press at the same point.
        /// </summary>
        private void richTextBox1_MouseDown(object sender, MouseEventArgs e)
        {
            // With word selection off, the text box keeps its default press behaviour.
            if (AutoWordSelect)
            {
                lock (XlibLock)
                {
                    richTextBox1.SelectionLength = 0;
                    SelectWord(e.Location);
                }
                richTextBox1.Capture = false;
            }
        }

        private void SelectWord(Point p)
        {
            // Scanning left from where-1 puts the start just after the nearest boundary (0 if
            // none); scanning right from where+1 puts the end at the next boundary (the text
            // length if none). In "foo bar", a press on 'a' (index 5) selects "bar"; a press on
            // the space at 3 selects the whole "foo bar", because the scans skip the pressed
            // character. The resulting selection then passes through
            // richTextBox1_SelectionChanged.
            int where = richTextBox1.GetCharIndexFromPosition(p);
            if (where < 0)
                return;

            int start = 0, end;

            for (int index = where - 1; index >= 0; index--)
            {
                if (IsWordBoundary(richTextBox1.Text.Substring(index, 1)))
                {
                    start = index + 1;
                    break;
                }
            }

            end = richTextBox1.Text.Length;
            for (int index = where + 1; index < richTextBox1.Text.Length; index++)
            {
                if (IsWordBoundary(richTextBox1.Text.Substring(index, 1)))
                {
                    end = index;
                    break;
                }
            }

            richTextBox1.Select(start, end - start);
        }

        private void picClose_MouseEnter(object sender, EventArgs e)
        {
            // Hover shows the hot image saturated by 2; leaving restores the normal image.
            picClose.Image = Utility.SaturateImage(Utility.ActionCloseButtonHot, 2);

        }

        private void picClose_MouseLeave(object sender, EventArgs e)
        {
            picClose.Image = Utility.ActionCloseButtonNormal;
        }

        private void picClose_Click(object sender, EventArgs e)
        {
            // The close button does not close the form; it raises the abort question.
            AbortStateOn();
        }

        private void linkLabelAbortYes_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Abort();
        }

        private void linkLabelAbortNo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            AbortStateOff();
        }

        public void Abort()
        {
            // Prompt sees the Abort result and calls AbortNow on the engine.
            this.DialogResult = DialogResult.Abort;
            this.Close();
            Application.DoEvents();
        }

        public void AbortStateOn()
        {
            // The question is shown right-aligned, the Yes/No links replace the close picture, and
            // the overlay covers the client area.
            lblTitlebar.Text = "Abort execution of this action?";
            lblTitlebar.TextAlign = ContentAlignment.MiddleRight;
            panelYesNo.Visible = true;
            picClose.Visible = false;
            FadeForm();
        }

        public bool IsAbortState { get { return _fadedForm != null; } }

        public void AbortStateOff()
        {
            // Only acts in abort state, so title presses and overlay clicks do nothing otherwise.
            if (IsAbortState)
            {
                panelYesNo.Visible = false;
                UnFadeForm();
                picClose.Visible = true;
                lblTitlebar.Text = _header;
                lblTitlebar.TextAlign = ContentAlignment.MiddleLeft;
            }
        }

        public void FadeForm()
        {
            // A black borderless form at 60% opacity, placed at the form's Left and Top plus
            // panelClient's offset and one pixel larger than the panel. Clicking it cancels the
            // question; as an owned form, it stays above this form.
            _fadedForm = new Form();
            _fadedForm.BackColor = Color.Black;
            _fadedForm.ShowInTaskbar = false;
            _fadedForm.FormBorderStyle = FormBorderStyle.None;
            _fadedForm.StartPosition = FormStartPosition.Manual;
            _fadedForm.Size = new Size(panelClient.Width + 1, panelClient.Height + 1);
            _fadedForm.Left = this.Left + panelClient.Left;
            _fadedForm.Top = this.Top + panelClient.Top;
            _fadedForm.TopMost = true;
            _fadedForm.Opacity = 0.6;
            _fadedForm.Click += new EventHandler(DisabledClickHandler);
            _fadedForm.Show();

            AddOwnedForm(_fadedForm);
        }

        private void DisabledClickHandler(object sender, EventArgs e)
        {
            AbortStateOff();
        }

        public void UnFadeForm()
        {
            if (_fadedForm != null)
            {
                _fadedForm.Close();
                _fadedForm = null;
            }
        }

        private void picClose_MouseDown(object sender, MouseEventArgs e)
        {
            // Pressing saturates the current image again, darkening whatever hover image is
            // showing.
            picClose.Image = Utility.SaturateImage(picClose.Image, 2);
        }

        private void lblTitlebar_MouseDown(object sender, MouseEventArgs e)
        {
            // Any press on the title first cancels the abort question; a left press then starts a
            // window drag.
            AbortStateOff();

            // On left click drag the window
            if (e.Button == MouseButtons.Left)
            {
                TextParsingForm.ReleaseCapture();
                TextParsingForm.SendMessage(this.Handle, TextParsingForm.WM_NCLBUTTONDOWN, TextParsingForm.HT_CAPTION, 0);
            }
        }

        public string Header
        {
            set
            {
                _header = value;
                lblTitlebar.Text = value;
                this.Text = value;
            }
        }

        private void richTextBox1_MouseDoubleClick(object sender, MouseEventArgs e)
        {

        }

        private void ButtonClickHandler(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The clicked link's own text is stored, so callers tell the buttons apart by their
            // text. The OK result lets Prompt resume the engine without aborting.
            ButtonSelected = ((LinkLabel)sender).Text;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        public string ButtonSelected
        {
            get { return _buttonSelected; }
            set { _buttonSelected = value; }
        }

        public string Button1Text
        {
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    linkLabelTextButton1.Text = value;
                    linkLabelTextButton1.Visible = true;
                }
            }
        }

        public string Button2Text
        {
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    // Buttons 2 and 3 also reveal the separator panel to their left.
                    linkLabelTextButton2.Text = value;
                    linkLabelTextButton2.Visible = true;
                    panelSeparator2.Visible = true;
                }
            }
        }

        public string Button3Text
        {
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    linkLabelTextButton3.Text = value;
                    linkLabelTextButton3.Visible = true;
                    panelSeparator3.Visible = true;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components holds the command manager and the image list created with it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree and connects the handlers above. The grid's columns come from a
        /// layout string in resources, and the code relies on its Caption and Valid columns and on
        /// indexes 0 and 1.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Janus.Windows.GridEX.GridEXLayout gridEX1_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TextParsingForm));
            this.panelOuter = new System.Windows.Forms.Panel();
            this.panelClient = new System.Windows.Forms.Panel();
            this.panelStatus = new System.Windows.Forms.Panel();
            this.uiCheckBoxAutoWordSelection = new Janus.Windows.EditControls.UICheckBox();
            this.linkLabelClear = new System.Windows.Forms.LinkLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.linkLabelTextButton1 = new System.Windows.Forms.LinkLabel();
            this.panelSeparator2 = new System.Windows.Forms.Panel();
            this.linkLabelTextButton2 = new System.Windows.Forms.LinkLabel();
            this.panelSeparator3 = new System.Windows.Forms.Panel();
            this.linkLabelTextButton3 = new System.Windows.Forms.LinkLabel();
            this.panelGrid = new System.Windows.Forms.Panel();
            this.gridEX1 = new Janus.Windows.GridEX.GridEX();
            this.panelRTF = new System.Windows.Forms.Panel();
            this.uiGroupBoxPanel = new Janus.Windows.EditControls.UIGroupBox();
            this.richTextBox1 = new ExRichTextBox();
            this.panelTitlebar = new System.Windows.Forms.Panel();
            this.lblTitlebar = new System.Windows.Forms.Label();
            this.panelYesNo = new System.Windows.Forms.Panel();
            this.linkLabelAbortYes = new System.Windows.Forms.LinkLabel();
            this.linkLabelAbortNo = new System.Windows.Forms.LinkLabel();
            this.picClose = new System.Windows.Forms.PictureBox();
            this.uiCommandManager1 = new Janus.Windows.UI.CommandBars.UICommandManager(this.components);
            this.BottomRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.uiContextMenuPart = new Janus.Windows.UI.CommandBars.UIContextMenu();
            this.LeftRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.RightRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.TopRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panelOuter.SuspendLayout();
            this.panelClient.SuspendLayout();
            this.panelStatus.SuspendLayout();
            this.panelGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridEX1)).BeginInit();
            this.panelRTF.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBoxPanel)).BeginInit();
            this.uiGroupBoxPanel.SuspendLayout();
            this.panelTitlebar.SuspendLayout();
            this.panelYesNo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiCommandManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiContextMenuPart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelOuter
            // 
            this.panelOuter.BackColor = System.Drawing.Color.MidnightBlue;
            this.panelOuter.Controls.Add(this.panelClient);
            this.panelOuter.Controls.Add(this.panelTitlebar);
            this.panelOuter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelOuter.Location = new System.Drawing.Point(1, 1);
            this.panelOuter.Name = "panelOuter";
            this.panelOuter.Padding = new System.Windows.Forms.Padding(3);
            this.panelOuter.Size = new System.Drawing.Size(392, 166);
            this.panelOuter.TabIndex = 0;
            // 
            // panelClient
            // 
            this.panelClient.BackColor = System.Drawing.SystemColors.Control;
            this.panelClient.Controls.Add(this.panelStatus);
            this.panelClient.Controls.Add(this.panelGrid);
            this.panelClient.Controls.Add(this.panelRTF);
            this.panelClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelClient.Location = new System.Drawing.Point(3, 21);
            this.panelClient.Name = "panelClient";
            this.panelClient.Size = new System.Drawing.Size(386, 142);
            this.panelClient.TabIndex = 1;
            // 
            // panelStatus
            // 
            this.panelStatus.BackColor = System.Drawing.SystemColors.Control;
            this.panelStatus.Controls.Add(this.uiCheckBoxAutoWordSelection);
            this.panelStatus.Controls.Add(this.linkLabelClear);
            this.panelStatus.Controls.Add(this.panel1);
            this.panelStatus.Controls.Add(this.linkLabelTextButton1);
            this.panelStatus.Controls.Add(this.panelSeparator2);
            this.panelStatus.Controls.Add(this.linkLabelTextButton2);
            this.panelStatus.Controls.Add(this.panelSeparator3);
            this.panelStatus.Controls.Add(this.linkLabelTextButton3);
            this.panelStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelStatus.Location = new System.Drawing.Point(0, 120);
            this.panelStatus.Margin = new System.Windows.Forms.Padding(8, 8, 8, 12);
            this.panelStatus.Name = "panelStatus";
            this.panelStatus.Padding = new System.Windows.Forms.Padding(4, 4, 10, 4);
            this.panelStatus.Size = new System.Drawing.Size(386, 22);
            this.panelStatus.TabIndex = 2;
            // 
            // uiCheckBoxAutoWordSelection
            // 
            this.uiCheckBoxAutoWordSelection.Checked = true;
            this.uiCheckBoxAutoWordSelection.CheckState = System.Windows.Forms.CheckState.Checked;
            this.uiCheckBoxAutoWordSelection.Dock = System.Windows.Forms.DockStyle.Left;
            this.uiCheckBoxAutoWordSelection.Location = new System.Drawing.Point(64, 4);
            this.uiCheckBoxAutoWordSelection.Name = "uiCheckBoxAutoWordSelection";
            this.uiCheckBoxAutoWordSelection.Size = new System.Drawing.Size(89, 14);
            this.uiCheckBoxAutoWordSelection.TabIndex = 1;
            this.uiCheckBoxAutoWordSelection.Text = "Word Selection";
            this.uiCheckBoxAutoWordSelection.UseThemes = false;
            this.uiCheckBoxAutoWordSelection.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.uiCheckBoxAutoWordSelection.CheckedChanged += new System.EventHandler(this.uiCheckBoxAutoWordSelection_CheckedChanged);
            // 
            // linkLabelClear
            // 
            this.linkLabelClear.Dock = System.Windows.Forms.DockStyle.Left;
            this.linkLabelClear.Location = new System.Drawing.Point(10, 4);
            this.linkLabelClear.Name = "linkLabelClear";
            this.linkLabelClear.Size = new System.Drawing.Size(54, 14);
            this.linkLabelClear.TabIndex = 0;
            this.linkLabelClear.TabStop = true;
            this.linkLabelClear.Text = "Clear All";
            this.linkLabelClear.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelClear_LinkClicked);
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(4, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(6, 14);
            this.panel1.TabIndex = 5;
            this.panel1.Visible = false;
            // 
            // linkLabelTextButton1
            // 
            this.linkLabelTextButton1.AutoSize = true;
            this.linkLabelTextButton1.Dock = System.Windows.Forms.DockStyle.Right;
            this.linkLabelTextButton1.Location = new System.Drawing.Point(161, 4);
            this.linkLabelTextButton1.Name = "linkLabelTextButton1";
            this.linkLabelTextButton1.Size = new System.Drawing.Size(67, 13);
            this.linkLabelTextButton1.TabIndex = 2;
            this.linkLabelTextButton1.TabStop = true;
            this.linkLabelTextButton1.Text = "TextButton1";
            this.linkLabelTextButton1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ButtonClickHandler);
            // 
            // panelSeparator2
            // 
            this.panelSeparator2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelSeparator2.Location = new System.Drawing.Point(228, 4);
            this.panelSeparator2.Name = "panelSeparator2";
            this.panelSeparator2.Size = new System.Drawing.Size(6, 14);
            this.panelSeparator2.TabIndex = 4;
            this.panelSeparator2.Visible = false;
            // 
            // linkLabelTextButton2
            // 
            this.linkLabelTextButton2.AutoSize = true;
            this.linkLabelTextButton2.Dock = System.Windows.Forms.DockStyle.Right;
            this.linkLabelTextButton2.Location = new System.Drawing.Point(234, 4);
            this.linkLabelTextButton2.Margin = new System.Windows.Forms.Padding(3, 0, 3, 8);
            this.linkLabelTextButton2.Name = "linkLabelTextButton2";
            this.linkLabelTextButton2.Size = new System.Drawing.Size(67, 13);
            this.linkLabelTextButton2.TabIndex = 3;
            this.linkLabelTextButton2.TabStop = true;
            this.linkLabelTextButton2.Text = "TextButton2";
            this.linkLabelTextButton2.Visible = false;
            this.linkLabelTextButton2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ButtonClickHandler);
            // 
            // panelSeparator3
            // 
            this.panelSeparator3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelSeparator3.Location = new System.Drawing.Point(301, 4);
            this.panelSeparator3.Name = "panelSeparator3";
            this.panelSeparator3.Size = new System.Drawing.Size(6, 14);
            this.panelSeparator3.TabIndex = 3;
            this.panelSeparator3.Visible = false;
            // 
            // linkLabelTextButton3
            // 
            this.linkLabelTextButton3.AutoSize = true;
            this.linkLabelTextButton3.Dock = System.Windows.Forms.DockStyle.Right;
            this.linkLabelTextButton3.Location = new System.Drawing.Point(307, 4);
            this.linkLabelTextButton3.Margin = new System.Windows.Forms.Padding(4);
            this.linkLabelTextButton3.Name = "linkLabelTextButton3";
            this.linkLabelTextButton3.Size = new System.Drawing.Size(69, 13);
            this.linkLabelTextButton3.TabIndex = 4;
            this.linkLabelTextButton3.TabStop = true;
            this.linkLabelTextButton3.Text = "lTextButton3";
            this.linkLabelTextButton3.Visible = false;
            this.linkLabelTextButton3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ButtonClickHandler);
            // 
            // panelGrid
            // 
            this.panelGrid.Controls.Add(this.gridEX1);
            this.panelGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGrid.Location = new System.Drawing.Point(0, 34);
            this.panelGrid.Name = "panelGrid";
            this.panelGrid.Padding = new System.Windows.Forms.Padding(8);
            this.panelGrid.Size = new System.Drawing.Size(386, 108);
            this.panelGrid.TabIndex = 1;
            // 
            // gridEX1
            // 
            this.gridEX1.BackColor = System.Drawing.SystemColors.Control;
            this.gridEX1.BorderStyle = Janus.Windows.GridEX.BorderStyle.None;
            this.gridEX1.ColumnAutoResize = true;
            this.gridEX1.ColumnHeaders = Janus.Windows.GridEX.InheritableBoolean.False;
            gridEX1_DesignTimeLayout.LayoutString = resources.GetString("gridEX1_DesignTimeLayout.LayoutString");
            this.gridEX1.DesignTimeLayout = gridEX1_DesignTimeLayout;
            this.gridEX1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridEX1.EnterKeyBehavior = Janus.Windows.GridEX.EnterKeyBehavior.NextCell;
            this.gridEX1.FocusStyle = Janus.Windows.GridEX.FocusStyle.Solid;
            this.gridEX1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.gridEX1.GridLineColor = System.Drawing.SystemColors.Control;
            this.gridEX1.GridLines = Janus.Windows.GridEX.GridLines.Horizontal;
            this.gridEX1.GroupByBoxVisible = false;
            this.gridEX1.Location = new System.Drawing.Point(8, 8);
            this.gridEX1.Name = "gridEX1";
            this.gridEX1.SelectedFormatStyle.BackColor = System.Drawing.Color.Empty;
            this.gridEX1.SelectedFormatStyle.ForeColor = System.Drawing.Color.Empty;
            this.gridEX1.Size = new System.Drawing.Size(370, 92);
            this.gridEX1.TabIndex = 1;
            this.gridEX1.TabKeyBehavior = Janus.Windows.GridEX.TabKeyBehavior.ColumnToColumn;
            this.gridEX1.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.gridEX1.LoadingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.gridEX1_LoadingRow);
            this.gridEX1.RecordUpdated += new System.EventHandler(this.gridEX1_RecordUpdated);
            this.gridEX1.SelectionChanged += new System.EventHandler(this.gridEX1_SelectionChanged);
            this.gridEX1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridEX1_KeyDown);
            // 
            // panelRTF
            // 
            this.panelRTF.Controls.Add(this.uiGroupBoxPanel);
            this.panelRTF.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelRTF.Location = new System.Drawing.Point(0, 0);
            this.panelRTF.Name = "panelRTF";
            this.panelRTF.Padding = new System.Windows.Forms.Padding(8, 0, 8, 8);
            this.panelRTF.Size = new System.Drawing.Size(386, 34);
            this.panelRTF.TabIndex = 0;
            // 
            // uiGroupBoxPanel
            // 
            this.uiGroupBoxPanel.Controls.Add(this.richTextBox1);
            this.uiGroupBoxPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uiGroupBoxPanel.Location = new System.Drawing.Point(8, 0);
            this.uiGroupBoxPanel.Name = "uiGroupBoxPanel";
            this.uiGroupBoxPanel.Size = new System.Drawing.Size(370, 26);
            this.uiGroupBoxPanel.TabIndex = 2;
            this.uiGroupBoxPanel.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2007;
            // 
            // richTextBox1
            // 
            this.richTextBox1.BackColor = System.Drawing.SystemColors.Window;
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox1.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.richTextBox1.HiglightColor = RtfColor.White;
            this.richTextBox1.Location = new System.Drawing.Point(3, 8);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new System.Drawing.Size(364, 15);
            this.richTextBox1.TabIndex = 1;
            this.richTextBox1.TabStop = false;
            this.richTextBox1.Text = resources.GetString("richTextBox1.Text");
            this.richTextBox1.TextColor = RtfColor.Black;
            this.richTextBox1.SelectionChanged += new System.EventHandler(this.richTextBox1_SelectionChanged);
            this.richTextBox1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.richTextBox1_MouseDoubleClick);
            this.richTextBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.richTextBox1_MouseDown);
            this.richTextBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.richTextBox1_MouseUp);
            // 
            // panelTitlebar
            // 
            this.panelTitlebar.BackColor = System.Drawing.Color.MidnightBlue;
            this.panelTitlebar.Controls.Add(this.lblTitlebar);
            this.panelTitlebar.Controls.Add(this.panelYesNo);
            this.panelTitlebar.Controls.Add(this.picClose);
            this.panelTitlebar.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTitlebar.ForeColor = System.Drawing.Color.White;
            this.panelTitlebar.Location = new System.Drawing.Point(3, 3);
            this.panelTitlebar.Name = "panelTitlebar";
            this.panelTitlebar.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.panelTitlebar.Size = new System.Drawing.Size(386, 18);
            this.panelTitlebar.TabIndex = 2;
            // 
            // lblTitlebar
            // 
            this.lblTitlebar.AutoEllipsis = true;
            this.lblTitlebar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTitlebar.Location = new System.Drawing.Point(3, 0);
            this.lblTitlebar.Name = "lblTitlebar";
            this.lblTitlebar.Size = new System.Drawing.Size(318, 18);
            this.lblTitlebar.TabIndex = 0;
            this.lblTitlebar.Text = "####";
            this.lblTitlebar.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTitlebar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblTitlebar_MouseDown);
            // 
            // panelYesNo
            // 
            this.panelYesNo.Controls.Add(this.linkLabelAbortYes);
            this.panelYesNo.Controls.Add(this.linkLabelAbortNo);
            this.panelYesNo.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelYesNo.Location = new System.Drawing.Point(321, 0);
            this.panelYesNo.Name = "panelYesNo";
            this.panelYesNo.Size = new System.Drawing.Size(47, 18);
            this.panelYesNo.TabIndex = 3;
            this.panelYesNo.Visible = false;
            // 
            // linkLabelAbortYes
            // 
            this.linkLabelAbortYes.AutoSize = true;
            this.linkLabelAbortYes.LinkColor = System.Drawing.Color.White;
            this.linkLabelAbortYes.Location = new System.Drawing.Point(3, 2);
            this.linkLabelAbortYes.Name = "linkLabelAbortYes";
            this.linkLabelAbortYes.Size = new System.Drawing.Size(24, 13);
            this.linkLabelAbortYes.TabIndex = 1;
            this.linkLabelAbortYes.TabStop = true;
            this.linkLabelAbortYes.Text = "Yes";
            this.linkLabelAbortYes.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.linkLabelAbortYes.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelAbortYes_LinkClicked);
            // 
            // linkLabelAbortNo
            // 
            this.linkLabelAbortNo.AutoSize = true;
            this.linkLabelAbortNo.LinkColor = System.Drawing.Color.White;
            this.linkLabelAbortNo.Location = new System.Drawing.Point(27, 2);
            this.linkLabelAbortNo.Name = "linkLabelAbortNo";
            this.linkLabelAbortNo.Size = new System.Drawing.Size(20, 13);
            this.linkLabelAbortNo.TabIndex = 2;
            this.linkLabelAbortNo.TabStop = true;
            this.linkLabelAbortNo.Text = "No";
            this.linkLabelAbortNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.linkLabelAbortNo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelAbortNo_LinkClicked);
            // 
            // picClose
            // 
            this.picClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.picClose.Image = Properties.Resources.CloseButtonNormal;
            this.picClose.Location = new System.Drawing.Point(368, 0);
            this.picClose.Name = "picClose";
            this.picClose.Size = new System.Drawing.Size(18, 18);
            this.picClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picClose.TabIndex = 1;
            this.picClose.TabStop = false;
            this.picClose.Click += new System.EventHandler(this.picClose_Click);
            this.picClose.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picClose_MouseDown);
            this.picClose.MouseEnter += new System.EventHandler(this.picClose_MouseEnter);
            this.picClose.MouseLeave += new System.EventHandler(this.picClose_MouseLeave);
            // 
            // uiCommandManager1
            // 
            this.uiCommandManager1.BottomRebar = this.BottomRebar1;
            this.uiCommandManager1.ContainerControl = this;
            this.uiCommandManager1.ContextMenus.AddRange(new Janus.Windows.UI.CommandBars.UIContextMenu[] {
            this.uiContextMenuPart});
            this.uiCommandManager1.Id = new System.Guid("6b3bd6cb-ca8d-40ab-bbca-86da87a332b8");
            this.uiCommandManager1.LeftRebar = this.LeftRebar1;
            this.uiCommandManager1.RightRebar = this.RightRebar1;
            this.uiCommandManager1.TopRebar = this.TopRebar1;
            this.uiCommandManager1.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // BottomRebar1
            // 
            this.BottomRebar1.CommandManager = this.uiCommandManager1;
            this.BottomRebar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.BottomRebar1.Location = new System.Drawing.Point(1, 167);
            this.BottomRebar1.Name = "BottomRebar1";
            this.BottomRebar1.Size = new System.Drawing.Size(392, 0);
            // 
            // uiContextMenuPart
            // 
            this.uiContextMenuPart.CommandManager = this.uiCommandManager1;
            this.uiContextMenuPart.Key = "ContextMenuPart";
            this.uiContextMenuPart.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
            this.uiContextMenuPart.CommandClick += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.uiContextMenuPart_CommandClick);
            this.uiContextMenuPart.Popup += new System.EventHandler(this.uiContextMenuPart_Popup);
            // 
            // LeftRebar1
            // 
            this.LeftRebar1.CommandManager = this.uiCommandManager1;
            this.LeftRebar1.Dock = System.Windows.Forms.DockStyle.Left;
            this.LeftRebar1.Location = new System.Drawing.Point(1, 1);
            this.LeftRebar1.Name = "LeftRebar1";
            this.LeftRebar1.Size = new System.Drawing.Size(0, 166);
            // 
            // RightRebar1
            // 
            this.RightRebar1.CommandManager = this.uiCommandManager1;
            this.RightRebar1.Dock = System.Windows.Forms.DockStyle.Right;
            this.RightRebar1.Location = new System.Drawing.Point(393, 1);
            this.RightRebar1.Name = "RightRebar1";
            this.RightRebar1.Size = new System.Drawing.Size(0, 166);
            // 
            // TopRebar1
            // 
            this.TopRebar1.CommandManager = this.uiCommandManager1;
            this.TopRebar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopRebar1.Location = new System.Drawing.Point(1, 1);
            this.TopRebar1.Name = "TopRebar1";
            this.TopRebar1.Size = new System.Drawing.Size(392, 0);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "redx.bmp");
            // 
            // TextParsingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(394, 168);
            this.Controls.Add(this.panelOuter);
            this.Controls.Add(this.LeftRebar1);
            this.Controls.Add(this.RightRebar1);
            this.Controls.Add(this.TopRebar1);
            this.Controls.Add(this.BottomRebar1);
            this.Font = new System.Drawing.Font("Tahoma", 8F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "TextParsingForm";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Text = "XXXXXXXXXXXX";
            this.Load += new System.EventHandler(this.TextPartParserForm_Load);
            this.panelOuter.ResumeLayout(false);
            this.panelClient.ResumeLayout(false);
            this.panelStatus.ResumeLayout(false);
            this.panelStatus.PerformLayout();
            this.panelGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridEX1)).EndInit();
            this.panelRTF.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBoxPanel)).EndInit();
            this.uiGroupBoxPanel.ResumeLayout(false);
            this.panelTitlebar.ResumeLayout(false);
            this.panelYesNo.ResumeLayout(false);
            this.panelYesNo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiCommandManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiContextMenuPart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
