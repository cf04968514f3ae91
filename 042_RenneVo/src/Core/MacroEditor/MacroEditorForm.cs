/*
 * Provides a modal macro editor that shows a grid of available macro commands beside a text box
 * holding the macro source. The static Edit method builds the form, fills the snippet and click-it
 * ID lists from the editable's RegWin, loads the command list from GetCommands, and returns the
 * edited text only when the dialog ends with OK. Double-clicking a command splices its signature
 * in at the caret. The Execute button runs a copy of the text through MacroEngine, and Format
 * normalises spacing. An optional mode turns keystrokes typed between commands into bracketed key
 * commands, using _keyHandled to carry state from KeyDown to the following KeyPress.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Text;
using RenneVo.Core;

namespace RenneVo.Core.MacroEditor
{
	/// <summary>
	/// Dialog form that owns the command grid, the macro edit box and the button bar; its data
	/// comes from the IMacroTypeEditable assigned through Mte.
	/// </summary>
	public class MacroEditorForm : Form
	{
		/// <summary>
		/// IDs of the RegWin's snippets, used to build extra mouse-move choices and the Text
		/// command's target list; GetCommands iterates it, so it must be non-null before that call.
		/// </summary>
		private string[] _snippetIDs;
		/// <summary>
		/// IDs of the RegWin's click-its, used only to build extra mouse-move choices in
		/// GetCommands; like the snippet IDs it must be set before GetCommands runs.
		/// </summary>
		private string[] _clickItIDs;
        /// <summary>
        /// Source of the RegWin, the paste-data handler and the node link that the form reads when
        /// enabling buttons, building commands and executing.
        /// </summary>
        private IMacroTypeEditable _mTE;
        /// <summary>
        /// Set by KeyDown when a keystroke was converted into a command, so the KeyPress that
        /// follows can swallow the character; KeyPress clears it again.
        /// </summary>
        private bool _keyHandled;
        /// <summary>
        /// Lazily built map from a Keys value to the command name inserted when keystroke
        /// conversion is on; it is built once per form on first use.
        /// </summary>
        private  Hashtable _translationTable;

        private System.ComponentModel.IContainer components;
        private Janus.Windows.GridEX.EditControls.EditBox editBoxMacro;
        private Janus.Windows.GridEX.GridEX gridEX1;
        private Janus.Windows.EditControls.UIButton btnOK;
        private Janus.Windows.EditControls.UIButton btnCancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblDescription;
        private Janus.Windows.EditControls.UIGroupBox uiGroupBox1;
        private System.Windows.Forms.Label label3;
        private Janus.Windows.EditControls.UIButton btnValidate;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Panel panelSpacer1;
        private System.Windows.Forms.Panel panelLeft;
        private System.Windows.Forms.Panel panelRight;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Panel panel1;
        private Janus.Windows.EditControls.UIButton btnFormat;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Splitter splitter1;
        private Janus.Windows.EditControls.UICheckBox chkConvert;
        private System.Windows.Forms.Label lblConvertMessage;
        
		/// <summary>
		/// GetCommands needs SnippetIDs, ClickItIDs and Mte set before it runs, which Edit does
		/// right after constructing the form.
		/// </summary>
		public MacroEditorForm()
		{
			InitializeComponent();
		}

        public string[] SnippetIDs { get { return _snippetIDs; } set { _snippetIDs = value; } }
        /// <summary>
        /// Collects the ID of each snippet in the RegWin's order; a RegWin with no snippets yields
        /// an empty array, which GetCommands handles as no extra choices.
        /// </summary>
        private static string[] GetSnippetIDs(RegWin rw)
        {
            
            List<string> strings = new List<string>();
            foreach (Snippet snip in rw.Snippets)
            {
                strings.Add(snip.ID);
            }

            return strings.ToArray();
        }

        public string[] ClickItIDs { get { return _clickItIDs; } set { _clickItIDs = value; } }
        /// <summary>
        /// Same as GetSnippetIDs but for the RegWin's click-its; an empty collection gives an empty
        /// array.
        /// </summary>
        private static string[] GetClickItIDs(RegWin rw)
        {

            List<string> strings = new List<string>();
            foreach (ClickIt snip in rw.ClickIts)
            {
                strings.Add(snip.ID);
            }

            return strings.ToArray();
        }

        
        
        /// <summary>
        /// Normalises spacing in macro text: one space between adjacent commands and no whitespace
        /// inside single-brace commands with up to three arguments. The lookbehind and lookahead on
        /// each pattern skip braces that are doubled, so literal text such as {{ a b }} is left as
        /// typed. Each match is fed to string.Replace, which rewrites every identical occurrence at
        /// once; that is harmless because all copies normalise the same way. Example: "{Tab}{ Enter
        /// : 2 }" becomes "{Tab} {Enter:2}".
        /// </summary>
        private static string PrettyFormat(string macro)
        {
            // Blank input is returned unchanged so the regex passes never see it.
            if (Utility.IsBlank(macro))
            {
                return macro;
            }

            // Inserts a space between commands written back to back, e.g. "{Tab}{Enter}" becomes
            // "{Tab} {Enter}".
            macro = Regex.Replace(macro, "\\}\\{", "} {");

            // remove extra spaces
            macro = Regex.Replace(macro, "\\}\\s{2,}\\{", "} {");

            // Trim extra spaces within commands
            MatchCollection matches =
                Regex.Matches(macro, @"(?<!{)\{\s*?([a-zA-Z]*)\s*?\}(?!})", RegexOptions.IgnoreCase);

            // Handles commands with no argument: "{ Tab }" becomes "{Tab}".
            foreach (Match m in matches)
            {
                macro = macro.Replace(m.Groups[0].Value, string.Format("{{{0}}}", m.Groups[1].Value));
            }

            matches =
                Regex.Matches(macro, @"(?<!{)\{\s*?([a-zA-Z]*)\s*?:\s*?([0-9A-Za-z.-]{1,})\s*?\s*?\}(?!})",
                                RegexOptions.IgnoreCase);

            // Handles one argument: "{ Pause : 500 }" becomes "{Pause:500}"; argument values may
            // hold letters, digits, dots and hyphens only, so others are not touched.
            foreach (Match m in matches)
            {
                macro = macro.Replace(m.Groups[0].Value, string.Format("{{{0}:{1}}}", m.Groups[1].Value, m.Groups[2].Value));
            }

            matches =
                Regex.Matches(macro, @"(?<!{)\{\s*?([a-zA-Z]*)\s*?:\s*?([0-9A-Za-z.-]{1,})\s*?,\s*?([0-9A-Za-z.-]{1,})\s*?\s*?\}(?!})",
                                RegexOptions.IgnoreCase);

            // Handles two arguments: "{MouseMoveOffset: 5 , -3 }" becomes
            // "{MouseMoveOffset:5,-3}".
            foreach (Match m in matches)
            {
                macro = macro.Replace(m.Groups[0].Value, string.Format("{{{0}:{1},{2}}}", m.Groups[1].Value, m.Groups[2].Value, m.Groups[3].Value));
            }

            matches =
                Regex.Matches(macro, @"(?<!{)\{\s*?([a-zA-Z]*)\s*?:\s*?([0-9A-Za-z.-]{1,})\s*?,\s*?([0-9A-Za-z.-]{1,})\s*?,\s*?([0-9A-Za-z.-]{1,})\s*?\}(?!})",
                                RegexOptions.IgnoreCase);

            // Handles three arguments, the longest form this method normalises; commands with more
            // arguments keep their inner spacing.
            foreach (Match m in matches)
            {
                macro = macro.Replace(m.Groups[0].Value, string.Format("{{{0}:{1},{2},{3}}}", m.Groups[1].Value, m.Groups[2].Value, m.Groups[3].Value, m.Groups[4].Value));
            }

            return macro;
        }
        

		/*
		 * Edit : Main Editor function
		*/

        public static string Edit(string macro, IMacroTypeEditable mte)
        {
            // Kept so that any result other than OK, including Cancel or closing the window,
            // returns the macro exactly as it was passed in.
            string origMacro = macro;
            MacroEditorForm m = new MacroEditorForm();
            m.Mte = mte;
            // Without a RegWin the ID lists are set to empty arrays rather than left null, because
            // GetCommands iterates them.
            if (m.Mte.GetRegWin() == null)
            {
                m.SnippetIDs = new string[0];
                m.ClickItIDs = new string[0];
            }
            else
            {
                m.SnippetIDs = MacroEditorForm.GetSnippetIDs(mte.GetRegWin());
                m.ClickItIDs = MacroEditorForm.GetClickItIDs(mte.GetRegWin());
                // The handler is attached for the lifetime of the dialog only and removed after it
                // closes, so the RegWin does not keep calling into a closed form.
                mte.GetRegWin().AvailabilityChanged += m.MacroEditorForm_AvailabilityChanged;
            }

            // The text is formatted before display, so even a cancelled edit shows normalised
            // spacing while the caller still gets the unformatted original back.
            m.editBoxMacro.Text = MacroEditorForm.PrettyFormat(macro);
            // Position cursor at end of macro text
            m.editBoxMacro.SelectionStart = m.editBoxMacro.Text.Length;

            // Mte and both ID arrays are set by this point, which GetCommands and SetEnabledState
            // depend on.
            BindingList<MacroCommandDescriptor> items = m.GetCommands();
            m.gridEX1.SetDataBinding(items, null);
           
            m.gridEX1.RootTable.SortKeys.Clear();
            // The grid is sorted by Caption on top of the list's own Sort in GetCommands.
            m.gridEX1.RootTable.SortKeys.Add("Caption");

           
            // Sets the Execute button's initial state; later changes arrive through
            // AvailabilityChanged.
            m.SetEnabledState();

            // Blocks until the dialog closes; the OK and Cancel buttons set DialogResult in
            // InitializeComponent.
            DialogResult result = Animate.ShowDialogLeft(m, 40);
            if (mte.GetRegWin() != null)
            {
                mte.GetRegWin().AvailabilityChanged -= m.MacroEditorForm_AvailabilityChanged;
            }
            if (result == DialogResult.OK)
            {
                // On OK the edit box text is returned as it stands, without a second PrettyFormat
                // pass.
                return m.editBoxMacro.Text;
            }
            else
            {
                return origMacro;
            }
        }

        public IMacroTypeEditable Mte { get { return _mTE; } set { _mTE = value; } }

        /// <summary>
        /// The RegWin may raise AvailabilityChanged on a thread other than the form's, so the call
        /// is re-posted through Invoke onto the UI thread before controls are touched.
        /// </summary>
        private void MacroEditorForm_AvailabilityChanged(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new EventHandler(MacroEditorForm_AvailabilityChanged), new object[] { sender, e });
                return;
            }

            SetEnabledState();
        }

        private void SetEnabledState()
        {
            // Execute is allowed only when a RegWin exists and reports IsAvailable; with no RegWin
            // it stays disabled.
            bool available = ((Mte.GetRegWin() != null) ? Mte.GetRegWin().IsAvailable : false);
            btnValidate.Enabled = available;
        }

        
       /*
        * Fill the combo boxes with entries for Args
       */
        private MacroArgumentChoice[] GetIntegerChoiceList()
        {
            List<MacroArgumentChoice> values = new List<MacroArgumentChoice>();
            values.Add(new MacroArgumentChoice("Default (once)"));

            for (int i = 1; i <= 100; i++)
            {
                values.Add(new MacroArgumentChoice(i.ToString()));
            }
            return values.ToArray();
        }

        /// <summary>
        /// Builds 26 choices, one per uppercase letter A through Z, by stepping a char.
        /// </summary>
        private MacroArgumentChoice[] GetLetterChoiceList()
        {
            List<MacroArgumentChoice> values = new List<MacroArgumentChoice>();
            for (char i = 'A'; i <= 'Z'; i++)
            {
                values.Add(new MacroArgumentChoice(i.ToString()));
            }
            return values.ToArray();
        }

        /// <summary>
        /// Builds the full command catalogue as descriptors with a caption, description, signature
        /// template and argument definitions; a "?" in a template marks where argument values go.
        /// The result depends on state: mouse-move targets grow with SnippetIDs and ClickItIDs, the
        /// Text command's targets with SnippetIDs, and PasteData appears only when Mte has a
        /// paste-data handler. The list is sorted before being wrapped for grid binding.
        /// </summary>
        public BindingList<MacroCommandDescriptor> GetCommands()
        {
            List<MacroCommandDescriptor> items = new List<MacroCommandDescriptor>();

            // One Count argument instance is shared by every key command below, so changing its
            // range or default changes all of them together.
            MacroArgumentStringList CountList = new MacroArgumentStringListPlusPositiveInteger(
                "Count",
                "The number of times to press and release the key.\n\nDefault is once.",
                false,
                GetIntegerChoiceList(),
                "Default (Once)");

            items.Add(new MacroCommandDescriptor("AutoPause Setting", 
                "AutoPause defines the wait time (in milliseconds) between macro commands during execution. Can also assist with debugging to slow execution so it can been seen and understood. If not explicitly set, the default is zero (no wait time). AutoPause setting remains in effect until the next AutoPause command is issued. AutoPause has no effect on explicitly stated Pause commands.",
                "{AutoPause:?}", false,
                new MacroArgument[] { new MacroArgumentInteger("Duration (milliseconds)", "The number of milliseconds to pause processing between each command.\nFor example: 0 runs with no delay, 100 runs with 100 millisecond delay\nand 1000 pauses 1 second.  Mininum is 0 and maximum is 2000", 50, 0, 2000) }, ArgStyles.ArgsMandatory));
             items.Add(new MacroCommandDescriptor("CursorUp",
				"Press and release the cursor up key", "{CursorUp:?}", true,
				new MacroArgument[] { CountList }, ArgStyles.ArgsMandatory));
			items.Add(new MacroCommandDescriptor("CursorDown",
				"Press and release the cursor down key", "{CursorDown:?}", true,
				new MacroArgument[] { CountList }, ArgStyles.ArgsMandatory));
			items.Add(new MacroCommandDescriptor("CursorLeft",
				"Press and release the cursor left key", "{CursorLeft:?}", true,
				new MacroArgument[] { CountList }, ArgStyles.ArgsMandatory));
			items.Add(new MacroCommandDescriptor("CursorRight",
				"Press and release the cursor right key", "{CursorRight:?}", true,
				new MacroArgument[] { CountList }, ArgStyles.ArgsMandatory));
			items.Add(new MacroCommandDescriptor("Digit Keys",
				"Press and release a digit key (0, 1, 2, ...9)", "{D?:?}", true,
				new MacroArgument[] {
				new MacroArgumentStringList(
					"Digit", "The specific digit key to press (0,1,2,...9))", true,
					new MacroArgumentChoice[] {
                                                      new MacroArgumentChoice("0"),
                                                      new MacroArgumentChoice("1"),
                                                      new MacroArgumentChoice("2"),
                                                      new MacroArgumentChoice("3"),
                                                      new MacroArgumentChoice("4"),
                                                      new MacroArgumentChoice("5"),
                                                      new MacroArgumentChoice("6"),
                                                      new MacroArgumentChoice("7"),
                                                      new MacroArgumentChoice("8"),
                                                      new MacroArgumentChoice("9"),
                                                  }, "0"),
					CountList }, ArgStyles.ArgsMandatory));
			items.Add(new MacroCommandDescriptor("Backspace",
				"Press and release the Backspace key", "{Backspace:?}", true,
				new MacroArgument[] { CountList }, ArgStyles.ArgsMandatory));
			items.Add(new MacroCommandDescriptor("Delete",
				"Press and release the Del (Delete) key", "{Delete:?}", true,
				new MacroArgument[] { CountList }, ArgStyles.ArgsMandatory));
			items.Add(new MacroCommandDescriptor("Enter",
				"Press and release the Enter key", "{Enter:?}", true,
				new MacroArgument[] { CountList }, ArgStyles.ArgsMandatory));
			items.Add(new MacroCommandDescriptor("Escape",
				"Press and release the Escape key", "{Escape:?}", true,
				new MacroArgument[] { CountList }, ArgStyles.ArgsMandatory));
			items.Add(new MacroCommandDescriptor("Insert",
				"Press and release the Insert key", "{Insert:?}", true,
				new MacroArgument[] { CountList }, ArgStyles.ArgsMandatory));
			items.Add(new MacroCommandDescriptor("Space",
				"Press and release the Space bar", "{Space:?}", true,
				new MacroArgument[] { CountList }, ArgStyles.ArgsMandatory));
			items.Add(new MacroCommandDescriptor("Tab",
				"Press and release the Tab key", "{Tab:?}", true,
				new MacroArgument[] { CountList }, ArgStyles.ArgsMandatory));
			items.Add(new MacroCommandDescriptor("Function Keys",
				"Press and release a function key (F1, F2, F3, ...F12)", "{?:?}",
				true,
				new MacroArgument[] {
					new MacroArgumentStringList("Function Key", "The specific function key to press.\n(Ex: F1, F2, F3 ... F12)", true,
					new MacroArgumentChoice[] {
                                                      new MacroArgumentChoice("F1"),
                                                      new MacroArgumentChoice("F2"),
                                                      new MacroArgumentChoice("F3"),
                                                      new MacroArgumentChoice("F4"),
                                                      new MacroArgumentChoice("F5"),
                                                      new MacroArgumentChoice("F6"),
                                                      new MacroArgumentChoice("F7"),
                                                      new MacroArgumentChoice("F8"),
                                                      new MacroArgumentChoice("F9"),
                                                      new MacroArgumentChoice("F10"),
                                                      new MacroArgumentChoice("F11"),
                                                      new MacroArgumentChoice("F12"),
                                                  }, "F1"),
					CountList }, ArgStyles.ArgsMandatory));
			items.Add(new MacroCommandDescriptor("Letter Keys",
				"Press and release an alphabetic character (A, B, C,...Z)", "{?:?}", true,
				new MacroArgument[] {
				new MacroArgumentStringList(
					"Letter", "The specific letter key to press.\n (Ex: A, B, C...Z)", true, GetLetterChoiceList(), "A"),
					CountList }, ArgStyles.ArgsMandatory));
			// The Action argument offers Press, Down or Up for the modifier command, with Down
			// preselected.
			MacroArgumentStringList actionArg = new MacroArgumentStringList(
				"Action", "The type of Keypress:\n(Ex: key pressed (and released), key down only, key up only", true,
				new MacroArgumentChoice[] {
				                          	new MacroArgumentChoice("Press"),
				                          	new MacroArgumentChoice("Down"),
				                          	new MacroArgumentChoice("Up"),
				                          }, "Down");
			items.Add(new MacroCommandDescriptor("Modifier Keys",
				"Press and optionally release a modifier key (Alt, Ctrl, Shift, etc...)", "{?:?}", false, 
				new MacroArgument[] {
					new MacroArgumentStringList("Modifier Key", "The specific modifier key to press.", true,
					new MacroArgumentChoice[] {
				                          	new MacroArgumentChoice("Alt"),
				                          	new MacroArgumentChoice("LAlt", "Alt (Left)"),
				                          	new MacroArgumentChoice("RAlt", "Alt (Right)"),
				                          	new MacroArgumentChoice("Ctrl"),
				                          	new MacroArgumentChoice("LCtrl", "Ctrl (Left)"),
				                          	new MacroArgumentChoice("RCtrl", "Ctrl (Right)"),
				                          	new MacroArgumentChoice("Shift"),
				                          	new MacroArgumentChoice("LShift", "Shift (Left)"),
				                          	new MacroArgumentChoice("RShift", "Shift (Right)"),
				                          }, "Alt"),
					actionArg }, ArgStyles.ArgsMandatory));
			items.Add(new MacroCommandDescriptor("End",
				"Press and release the End key", "{End:?}", true, new MacroArgument[] { CountList }, ArgStyles.ArgsMandatory));
			items.Add(new MacroCommandDescriptor("Home",
				"Press and release the Home key", "{Home:?}", true, new MacroArgument[] { CountList }, ArgStyles.ArgsMandatory));
			items.Add(new MacroCommandDescriptor("PageDown",
				"Press and release the PageDown key", "{PageDown:?}", true, new MacroArgument[] { CountList }, ArgStyles.ArgsMandatory));
			items.Add(new MacroCommandDescriptor("PageUp",
				"Press and release the PageUp key", "{PageUp:?}", true, new MacroArgument[] { CountList }, ArgStyles.ArgsMandatory));
			// Each move choice is itself a command template ending in "?", where the chosen click
			// type is placed; the "No Move" entry uses the PreprocessIgnore command in place of a
			// move.
			List<MacroArgumentChoice> mouseMoveChoiceList = new List<MacroArgumentChoice>();
			mouseMoveChoiceList.Add(new MacroArgumentChoice("{PreprocessIgnore:?,?}?", "No Move"));// Select the mouse click (left/right/double Left/Double Right) command to add at the end of the choice
			mouseMoveChoiceList.Add(new MacroArgumentChoice("{MouseMoveScreenLink:?,?}?", "Target ScreenLink"));
			mouseMoveChoiceList.Add(new MacroArgumentChoice("{MouseMoveOffset:?,?}?", "Offset"));
			mouseMoveChoiceList.Add(new MacroArgumentChoice("{MouseMoveRegWin:?,?}?", "RegWin"));
			mouseMoveChoiceList.Add(new MacroArgumentChoice("{MouseMoveDesktop:?,?}?", "Desktop"));
			// Each snippet adds a ScreenLink move that carries the snippet ID as a third argument,
			// e.g. a snippet "S1" yields "{MouseMoveScreenLink:?,?,S1}?".
			foreach(string snippetId in SnippetIDs)
			{
				mouseMoveChoiceList.Add(new MacroArgumentChoice("{MouseMoveScreenLink:?,?," + snippetId + "}?", "Snippet:\"" + snippetId + "\""));
			}
			// Click-its are added the same way as snippets, with the click-it ID as the third
			// argument and a "ClickIt:" label.
			foreach(string clickItId in ClickItIDs)
			{
				mouseMoveChoiceList.Add(new MacroArgumentChoice("{MouseMoveScreenLink:?,?," + clickItId + "}?", "ClickIt:\"" + clickItId + "\""));
			}
			items.Add(new MacroCommandDescriptor("Mouse Actions",
				"Move the mouse cursor to a specific location on screen and optionally click it.", "?", false,
				new MacroArgument[] {
					new MacroArgumentStringList(
						"Move To", "\"ScreenLink\" moves the mouse to the X/Y offset relative to the associated ScreenLink's upper left corner.\n" +
							"\"Offset\" moves the mouse to the X/Y offset relative to its current location.\n" +
							"\"RegWin\" moves the mouse to the X/Y offset relative to the target window's upper left corner.\n" +
							"\"Desktop\" moves the mouse to the X/Y position relative to the entire screen's upper left.", true, mouseMoveChoiceList.ToArray(), "Target ScreenLink"),
					new MacroArgumentInteger("X Offset", "The number of pixels to the right from the upper left corner of the target.", 1, -10000, 10000),
					new MacroArgumentInteger("Y Offset", "The number of pixels down from the upper left corner of the target.", 1, -10000, 10000),
					new MacroArgumentStringList(
						"Click Type", "The specific type of click to perform.", true,
					new MacroArgumentChoice[] {
				                          	new MacroArgumentChoice("", "None"),
				                          	new MacroArgumentChoice("{MouseLeft}", "Left Click"),
				                          	new MacroArgumentChoice("{MouseLeft:2}", "Left Double Click"),
				                          	new MacroArgumentChoice("{MouseLeft:Down}", "Left Down"),
				                          	new MacroArgumentChoice("{MouseLeft:Up}", "Left Up"),
				                          	new MacroArgumentChoice("{MouseRight}", "Right Click"),
				                          	new MacroArgumentChoice("{MouseRight:Down}", "Right Down"),
				                          	new MacroArgumentChoice("{MouseRight:Up}", "Right Up"),
				                          }, "Left Click")
					}, ArgStyles.ArgsMandatory)
					);
            // PasteData is offered only when a paste-data handler exists; btnValidate_Click relies
            // on the same handler to expand it.
            if (Mte.GetPasteDataHandler() != null)
            {
                items.Add(new MacroCommandDescriptor("PasteData",
                    "Insert data which is ready to be pasted.  Command only available in Send Keystrokes Macro.",
                    "{PasteData}", false));
            }
			items.Add(new MacroCommandDescriptor("Pause",
				"Pause processing at point of insertion in the macro for a given amount of time (in milliseconds). If you want to set an automatic pause value that will be used between each subsequent command in the macro, use the AutoPause command.", "{Pause:?}", false,
				new MacroArgument[] { new MacroArgumentInteger("Duration (Seconds)", "The number of milliseconds to pause processing.\nFor example: 1000 pauses 1 second", 1000, 0, 10000) }, ArgStyles.ArgsMandatory));
			items.Add(new MacroCommandDescriptor("Apostrophe",
				"Press and release the Apostrophe key", "{Apostrophe:?}", true,
					new MacroArgument[] { CountList }, ArgStyles.ArgsMandatory));
			items.Add(new MacroCommandDescriptor("BackSlash",
				"Press and release the BackSlash key", "{BackSlash:?}", true,
					new MacroArgument[] { CountList }, ArgStyles.ArgsMandatory));
			items.Add(new MacroCommandDescriptor("BackTick",
				"Press and release the BackTick key", "{BackTick:?}", true,
					new MacroArgument[] { CountList }, ArgStyles.ArgsMandatory));
			items.Add(new MacroCommandDescriptor("CloseBracket",
				"Press and release the CloseBracket (]) key", "{CloseBracket:?}",
				true,
					new MacroArgument[] { CountList }, ArgStyles.ArgsMandatory));
			items.Add(new MacroCommandDescriptor("Comma",
				"Press and release the Comma key", "{Comma:?}", true,
					new MacroArgument[] { CountList }, ArgStyles.ArgsMandatory));
			items.Add(new MacroCommandDescriptor("Equals",
				"Press and release the Equals key", "{Equals:?}", true,
					new MacroArgument[] { CountList }, ArgStyles.ArgsMandatory));
			items.Add(new MacroCommandDescriptor("Hyphen",
				"Press and release the Hyphen key", "{Hyphen:?}", true,
					new MacroArgument[] { CountList }, ArgStyles.ArgsMandatory));
			items.Add(new MacroCommandDescriptor("OpenBracket",
				"Press and release the OpenBracket ([) key", "{OpenBracket:?}",
				true,
					new MacroArgument[] { CountList }, ArgStyles.ArgsMandatory));
			items.Add(new MacroCommandDescriptor("Period",
				"Press and release the Period key", "{Period:?}", true,
					new MacroArgument[] { CountList }, ArgStyles.ArgsMandatory));
			items.Add(new MacroCommandDescriptor("SemiColon",
				"Press and release the SemiColon key", "{SemiColon:?}", true,
					new MacroArgument[] { CountList }, ArgStyles.ArgsMandatory));
			items.Add(new MacroCommandDescriptor("Slash",
				"Press and release the Slash key", "{Slash:?}", true,
					new MacroArgument[] { CountList }, ArgStyles.ArgsMandatory));
			// The Text command passes SendTextSyntaxHandler in place of a template string, so its
			// output is built from the chosen argument values instead of filled placeholders.
			items.Add(new MacroCommandDescriptor("Text",
                                                 "Enters a sequence of characters, like \"Apple\" or \"$125.00\"",
				SendTextSyntaxHandler, false,
				new MacroArgument[] {
				new MacroArgumentString("Character Sequence", "A sequence of characters which will be typed exactly as entered here.  For example \"ABC\" would type A then B then C", ""), 
					new MacroArgumentStringList(
						"Clear Existing", "When yes, this will add the default commands to clear a standard textbox by either Keyboard or API.", true,
				new MacroArgumentChoice[] {
					new MacroArgumentChoice("No"),
					new MacroArgumentChoice("Yes"),
				}, "No"),
					new MacroArgumentStringList(
						"Type", "Text can be sent via Keyboard emulation or by using the Windows API and targeting a specific window.", true,
				new MacroArgumentChoice[] {
					new MacroArgumentChoice("Keyboard Emulation"),
					new MacroArgumentChoice("Win API Message")
					}, "Keyboard Emulation"),
					new MacroArgumentStringList(
						"Target", "*For Win API type only* Use \"this\" to represent the associated ScreenLink or use a valid SnippetID to target a specific window.", true, GetTargetArguments(), "this") }, ArgStyles.ArgsMandatory));

			// Orders the list by MacroCommandDescriptor's own comparison before binding.
			items.Sort();
			return new BindingList<MacroCommandDescriptor>(items);
        }
        
        /// <summary>
        /// Turns the Text command's four arguments into macro text; the indexes follow the argument
        /// array in GetCommands: 0 text, 1 clear, 2 type, 3 target. Any type other than "Keyboard
        /// Emulation" is treated as the Win API path.
        /// </summary>
        private string SendTextSyntaxHandler(MacroArgument[] args)
		{
			string text = args[0].GetRealValue();
			string type = args[2].GetRealValue();
			string target = args[3].GetRealValue();
			string clear = args[1].GetRealValue();

			if(type == "Keyboard Emulation")
			{
				// Keyboard path: text "ABC" with clear "Yes" gives
				// "{Ctrl+Home}{Ctrl+Shift+End}{Delete}{{ABC}}"; with clear "No" it is just
				// "{{ABC}}".
				return (clear == "Yes" ? "{Ctrl+Home}{Ctrl+Shift+End}{Delete}" : "") + "{{" + text + "}}";
			}
			else
			{
				if(target == "this")
				{
					// API path aimed at the associated window: text "ABC" with clear "No" gives
					// "{SendTextAPI:ABC}".
					return (clear == "Yes" ? "{SelectText}" : "") + "{SendTextAPI:" + text + "}";
				}
				else
				{
					// API path aimed at a snippet: target "S1" with clear "Yes" gives
					// "{SelectText:S1}{SendTextAPI:ABC,S1}".
					string selectTextPrefixString = (clear == "Yes" ? "{SelectText:" + target + "}" : "");
					return selectTextPrefixString + "{SendTextAPI:" + text + "," + target + "}";
				}
			}
		}

		/// <summary>
		/// Target choices are "this" followed by every snippet ID; click-it IDs are not offered
		/// here.
		/// </summary>
		private MacroArgumentChoice[] GetTargetArguments()
		{
			List<MacroArgumentChoice> choices = new List<MacroArgumentChoice>();

			choices.Add(new MacroArgumentChoice("this"));
			foreach(string snippetId in _snippetIDs)
			{
				choices.Add(new MacroArgumentChoice(snippetId));
			}
			return choices.ToArray();
		}

		private void gridEX1_SelectionChanged(object sender, EventArgs e)
		{
			// GetRow returns null when no row is current, e.g. while the list is empty, so the
			// handler returns early.
			Janus.Windows.GridEX.GridEXRow row = gridEX1.GetRow();
			if(row == null) { return; }
			MacroCommandDescriptor d = ((MacroCommandDescriptor)row.DataRow);
			lblDescription.Text = d.Description;
			// The label may cut off long text with an ellipsis, so the tooltip carries a wrapped
			// copy of the full description.
			toolTip1.SetToolTip(this.lblDescription, WordWrap.Wrap(d.Description, 100));
		}

		private void gridEX1_RowDoubleClick(object sender, Janus.Windows.GridEX.RowActionEventArgs e)
		{
			Janus.Windows.GridEX.GridEXRow row = gridEX1.GetRow();
			if(row == null) { return; }
			MacroCommandDescriptor d = ((MacroCommandDescriptor)row.DataRow);
			// A null signature leaves the edit box untouched.
			string macro = d.GetSignature();
			if(macro != null)
			{
				string orig = this.editBoxMacro.Text;
				int start = this.editBoxMacro.SelectionStart;
				int end = this.editBoxMacro.SelectionStart + this.editBoxMacro.SelectionLength;
				// Replaces the current selection, or inserts at the caret when nothing is
				// selected. Example: text "{Tab} {End}" with the caret at 6 and signature
				// "{Enter:1} " becomes "{Tab} {Enter:1} {End}".
				this.editBoxMacro.Text = String.Format("{0}{1}{2}", orig.Substring(0, start), macro, orig.Substring(end));
				// The caret is placed just after the inserted signature so further inserts follow
				// it.
				this.editBoxMacro.SelectionStart = start + macro.Length;
				this.editBoxMacro.Focus();
			}
		}

		/// <summary>
		/// Runs the current macro once against the RegWin. All four buttons are disabled first and
		/// re-enabled after, because Execute runs on the UI thread and blocks until the engine
		/// returns.
		/// </summary>
		private void btnValidate_Click(object sender, System.EventArgs e)
		{
			lblMessage.Text = "Executing...";
			lblMessage.ForeColor = Color.Black;
			btnOK.Enabled = false;
			btnCancel.Enabled = false;
			btnValidate.Enabled = false;
			btnFormat.Enabled = false;

			string origText = this.editBoxMacro.Text;
			PasteDataRetrieverDelegate ph = Mte.GetPasteDataHandler();  
			// PasteData is expanded only in this local copy, never in the edit box, so the saved
			// macro keeps the placeholder.
			if (ph != null 
				&&
				Regex.IsMatch(origText, @"\{\s*PasteData\s*\}", RegexOptions.IgnoreCase)
				)
			{
				// The pasted data is wrapped in double braces, the same form used for literal text
				// in this editor.
				string pasteText = "{{" + ph() + "}}";
				// A MatchEvaluator is used so characters such as "$" in the pasted data are
				// inserted as they are, instead of being read as Regex substitution syntax.
				origText = Regex.Replace(origText, @"\{\s*PasteData\s*\}", new MatchEvaluator(delegate(Match pm) { return pasteText; }), RegexOptions.IgnoreCase);
			}

			MacroEngine engine = new MacroEngine();
			bool success = engine.Execute(origText, Mte.GetRegWin(), Mte.GetNodeLink(), false, true);
			lblMessage.Text = (success ? "Execution successful" : "Execution failed");
			lblMessage.ForeColor = (success ? Color.Green : Color.Red);
			btnOK.Enabled = true;
			btnCancel.Enabled = true;
			btnValidate.Enabled = true;
			btnFormat.Enabled = true;
		}

		private void editBoxMacro_TextChanged(object sender, EventArgs e)
		{
			// Any edit clears the last Execute or Format message, since it no longer describes the
			// current text.
			lblMessage.Text = "";
			SetConvertEnabled();
		}

		private void gridEX1_LoadingRow(object sender, Janus.Windows.GridEX.RowLoadEventArgs e)
		{
			MacroCommandDescriptor d = ((MacroCommandDescriptor)e.Row.DataRow);
			// Fills the Caption cell from the bound descriptor each time the grid loads a row.
			e.Row.Cells["Caption"].Text = d.Caption;
		}

		private void btnFormat_Click(object sender, System.EventArgs e)
		{
			lblMessage.Text = "Formatted";
			lblMessage.ForeColor = Color.Green;
			// Reformats the text in place; this raises TextChanged, which clears the message, so
			// the "Formatted" text is assigned again only if formatting left the text unchanged.
			editBoxMacro.Text = MacroEditorForm.PrettyFormat(editBoxMacro.Text);
		}

		private void chkConvert_Click(object sender, System.EventArgs e)
		{
			// Gives focus back to the edit box so keys typed next are converted without the user
			// clicking into it.
			editBoxMacro.Focus();
		}

		private void editBoxMacro_KeyDown(object sender, KeyEventArgs e)
		{
			// Conversion happens only with the option on and the caret between commands; keys
			// pressed inside a command are typed as normal characters.
			if(chkConvert.Checked && IsBetweenCommands())
			{
				string newMacro = ConvertKeystroke(e);
				if(newMacro != null)
				{
					// Handled alone does not suppress the KeyPress that follows, so the flag also
					// tells editBoxMacro_KeyPress to swallow the character.
					_keyHandled = e.Handled = true;

					string before = editBoxMacro.Text.Substring(0, editBoxMacro.SelectionStart);
					string after = (editBoxMacro.SelectionStart < editBoxMacro.TextLength - 1 ? editBoxMacro.Text.Substring(editBoxMacro.SelectionStart) : "");
					editBoxMacro.Text = before + newMacro + after;
					// Moves the caret past the inserted command so consecutive keystrokes append
					// in order.
					editBoxMacro.SelectionStart = (before + newMacro).Length;
				}
			}
		}

		/// <summary>
		/// True when there is no selection and the caret sits only among spaces between a closing
		/// brace on the left and an opening brace on the right, or at either end of the text.
		/// Example: in "{Tab}  {End}" carets at 5, 6 and 7 return true, while a caret at 2, inside
		/// "{Tab}", finds "a" on its left and returns false. Spaces that run back to the start or
		/// on to the end also count as a boundary.
		/// </summary>
		private bool IsBetweenCommands()
		{
			// no text selection
			if(editBoxMacro.SelectionLength > 0) { return false; }
			int pos = editBoxMacro.SelectionStart;

			// at very beginning
			if(pos == 0) { return true; }

			// at very end
			if(pos == editBoxMacro.TextLength) { return true; }

			// check before (only spaces) till a "}"
			for(int i = editBoxMacro.SelectionStart - 1; i >= 0; i--)
			{
				string c = editBoxMacro.Text.Substring(i, 1);
				if(c == "}") { break; }
				if(c != " ") { return false; }
			}

			// check after (only spaces) till a "{"
			for(int i = editBoxMacro.SelectionStart; i < editBoxMacro.TextLength; i++)
			{
				string c = editBoxMacro.Text.Substring(i, 1);
				if(c == "{") { break; }
				if(c != " ") { return false; }
			}

			return true;
		}

		// http://support.microsoft.com/kb/919537 was a good reference for a list of keys
		private string ConvertKeystroke(KeyEventArgs e)
		{
			// Alt, Shift and Ctrl pressed on their own produce nothing, so holding a modifier does
			// not insert a command before the real key arrives.
			if(e.KeyCode == Keys.Menu || e.KeyCode == Keys.ShiftKey || e.KeyCode == Keys.ControlKey)
			{
				return null;
			}
			// Modifiers always appear in the order Ctrl, Alt, Shift; for example Ctrl+Shift+End
			// yields "{Ctrl+Shift+End}".
			string prefix = String.Format("{0}{1}{2}", (e.Control ? "Ctrl+" : ""), (e.Alt ? "Alt+" : ""), (e.Shift ? "Shift+" : ""));
			if(_translationTable == null)
			{
				// this could be problematic due to AZERTY and other keyboard layouts
				_translationTable = new Hashtable();
				// These loops rely on Keys.A to Z, F1 to F12 and D0 to D9 being consecutive enum
				// values; the digit names come out as "D0" to "D9", matching the Digit Keys
				// command.
				for(Keys k = Keys.A; k <= Keys.Z; k++) { _translationTable.Add(k, k.ToString()); }
				for(Keys k = Keys.F1; k <= Keys.F12; k++) { _translationTable.Add(k, k.ToString()); }
				for(Keys k = Keys.D0; k <= Keys.D9; k++) { _translationTable.Add(k, k.ToString()); }
				_translationTable.Add(Keys.Back, "Backspace");
				_translationTable.Add(Keys.Tab, "Tab");
				_translationTable.Add(Keys.Return, "Enter");
				_translationTable.Add(Keys.Escape, "Escape");
				_translationTable.Add(Keys.Space, "Space");
				_translationTable.Add(Keys.Prior, "PageUp");
				_translationTable.Add(Keys.Next, "PageDown");
				_translationTable.Add(Keys.End, "End");
				_translationTable.Add(Keys.Home, "Home");
				_translationTable.Add(Keys.Insert, "Insert");
				_translationTable.Add(Keys.Delete, "Delete");
				_translationTable.Add(Keys.Snapshot, "PrintScreen");
				_translationTable.Add(Keys.Multiply, "Multiply");
				_translationTable.Add(Keys.Divide, "Divide");
				_translationTable.Add(Keys.Add, "Add");
				_translationTable.Add(Keys.Subtract, "Subtract");
				_translationTable.Add(Keys.Decimal, "Decimal");
				_translationTable.Add(Keys.Up, "CursorUp");
				_translationTable.Add(Keys.Down, "CursorDown");
				_translationTable.Add(Keys.Left, "CursorLeft");
				_translationTable.Add(Keys.Right, "CursorRight");
				_translationTable.Add(Keys.OemOpenBrackets, "OpenBracket");
				_translationTable.Add(Keys.OemPipe, "BackSlash");
				_translationTable.Add(Keys.OemCloseBrackets, "CloseBracket");
				_translationTable.Add(Keys.OemQuotes, "Apostrophe");
				_translationTable.Add(Keys.OemSemicolon, "SemiColon");
				_translationTable.Add(Keys.Oemcomma, "Comma");
				_translationTable.Add(Keys.OemMinus, "Hyphen");
				_translationTable.Add(Keys.OemPeriod, "Period");
				_translationTable.Add(Keys.OemQuestion, "Slash");
				_translationTable.Add(Keys.Oemtilde, "BackTick");
				_translationTable.Add(Keys.Oemplus, "Equals");
				_translationTable.Add(Keys.Pause, "Pause");
			}
			// Keys not in the table return null, so KeyDown leaves them to the edit box and they
			// are typed as normal characters.
			if(_translationTable.ContainsKey(e.KeyCode))
			{
				return ApplyBrackets(prefix + _translationTable[e.KeyCode]);
			}
			return null;
		}

		/// <summary>
		/// Wraps a command body in single braces, e.g. "Ctrl+A" becomes "{Ctrl+A}".
		/// </summary>
		private string ApplyBrackets(string s)
		{
			return "{" + s + "}";
		}

		private void editBoxMacro_KeyPress(object sender, KeyPressEventArgs e)
		{
			// if the KeyDown ran ConvertKeystroke successfully then we don't want the character to be handled by the default editbox behavior
			e.Handled = _keyHandled;
			// The flag is cleared straight away so only the one character tied to the converted
			// keystroke is swallowed.
			_keyHandled = false;
		}

		private void chkConvert_CheckedChanged(object sender, EventArgs e)
		{
			// While converting, Enter and Tab are accepted as input so they reach KeyDown and
			// become commands instead of acting on the dialog.
			editBoxMacro.AcceptsReturn = chkConvert.Checked;
			editBoxMacro.AcceptsTab = chkConvert.Checked;
			lblConvertMessage.Text = (chkConvert.Checked ? "Converting Keystrokes" : "Convert Keystrokes to Commands");
			// Bold marks the mode as active; unchecking restores the regular style and the default
			// label text.
			lblConvertMessage.Font = (chkConvert.Checked ? new Font(lblConvertMessage.Font, FontStyle.Bold) : new Font(lblConvertMessage.Font, FontStyle.Regular));
		}

		private void editBoxMacro_MouseClick(object sender, MouseEventArgs e)
		{
		}

		/// <summary>
		/// Greys out the conversion label whenever the caret is not between commands, giving a hint
		/// that keystrokes will not be converted there; it runs after text changes, mouse-up and
		/// key-up.
		/// </summary>
		private void SetConvertEnabled()
		{
			lblConvertMessage.Enabled = IsBetweenCommands();
		}

		/// <summary>
		/// Sets the convert message enabled on a mouse 'up' event
		/// This seems to be the best way to track if the selection point is between commands
		/// </summary>
		private void editBoxMacro_MouseUp(object sender, MouseEventArgs e)
		{
			SetConvertEnabled();
		}

		/// <summary>
		/// Sets the convert message enabled on a key 'up' event
		/// This seems to be the best way to track if the selection point is between commands
		/// </summary>
		private void editBoxMacro_KeyUp(object sender, KeyEventArgs e)
		{
			SetConvertEnabled();
		}

		/// <summary>
		/// Disposes the component container, which holds the tooltip, before the base form cleanup.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates and lays out every control and wires their events; the grid's column layout is
		/// loaded from a resource string. Docked controls in a panel are placed in reverse order of
		/// adding, so in the bottom panel Cancel, added last, takes the right edge first, then the
		/// spacer and OK, while the message label, added first, fills what is left.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Janus.Windows.GridEX.GridEXLayout gridEX1_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MacroEditorForm));
			this.editBoxMacro = new Janus.Windows.GridEX.EditControls.EditBox();
			this.gridEX1 = new Janus.Windows.GridEX.GridEX();
			this.btnOK = new Janus.Windows.EditControls.UIButton();
			this.btnCancel = new Janus.Windows.EditControls.UIButton();
			this.label1 = new System.Windows.Forms.Label();
			this.lblDescription = new System.Windows.Forms.Label();
			this.uiGroupBox1 = new Janus.Windows.EditControls.UIGroupBox();
			this.label3 = new System.Windows.Forms.Label();
			this.btnValidate = new Janus.Windows.EditControls.UIButton();
			this.panelBottom = new System.Windows.Forms.Panel();
			this.lblMessage = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnFormat = new Janus.Windows.EditControls.UIButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panelSpacer1 = new System.Windows.Forms.Panel();
			this.panelLeft = new System.Windows.Forms.Panel();
			this.panelRight = new System.Windows.Forms.Panel();
			this.chkConvert = new Janus.Windows.EditControls.UICheckBox();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.lblConvertMessage = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.gridEX1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).BeginInit();
			this.uiGroupBox1.SuspendLayout();
			this.panelBottom.SuspendLayout();
			this.panelLeft.SuspendLayout();
			this.panelRight.SuspendLayout();
			this.SuspendLayout();
			// 
			// editBoxMacro
			// 
			this.editBoxMacro.AcceptsReturn = true;
			this.editBoxMacro.AcceptsTab = true;
			this.editBoxMacro.Dock = System.Windows.Forms.DockStyle.Fill;
			this.editBoxMacro.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.editBoxMacro.Location = new System.Drawing.Point(4, 20);
			this.editBoxMacro.Multiline = true;
			this.editBoxMacro.Name = "editBoxMacro";
			this.editBoxMacro.Size = new System.Drawing.Size(494, 156);
			this.editBoxMacro.TabIndex = 1;
			this.editBoxMacro.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
			this.editBoxMacro.TextChanged += new System.EventHandler(this.editBoxMacro_TextChanged);
			this.editBoxMacro.KeyDown += new System.Windows.Forms.KeyEventHandler(this.editBoxMacro_KeyDown);
			this.editBoxMacro.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.editBoxMacro_KeyPress);
			this.editBoxMacro.KeyUp += new System.Windows.Forms.KeyEventHandler(this.editBoxMacro_KeyUp);
			this.editBoxMacro.MouseClick += new System.Windows.Forms.MouseEventHandler(this.editBoxMacro_MouseClick);
			this.editBoxMacro.MouseUp += new System.Windows.Forms.MouseEventHandler(this.editBoxMacro_MouseUp);
			// 
			// gridEX1
			// 
			this.gridEX1.ColumnAutoResize = true;
			this.gridEX1.ColumnHeaders = Janus.Windows.GridEX.InheritableBoolean.False;
			gridEX1_DesignTimeLayout.LayoutString = resources.GetString("gridEX1_DesignTimeLayout.LayoutString");
			this.gridEX1.DesignTimeLayout = gridEX1_DesignTimeLayout;
			this.gridEX1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridEX1.GridLines = Janus.Windows.GridEX.GridLines.None;
			this.gridEX1.GroupByBoxVisible = false;
			this.gridEX1.HideSelection = Janus.Windows.GridEX.HideSelection.HighlightInactive;
			this.gridEX1.Location = new System.Drawing.Point(4, 20);
			this.gridEX1.Name = "gridEX1";
			this.gridEX1.Size = new System.Drawing.Size(118, 214);
			this.gridEX1.TabIndex = 0;
			this.gridEX1.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
			this.gridEX1.RowDoubleClick += new Janus.Windows.GridEX.RowActionEventHandler(this.gridEX1_RowDoubleClick);
			this.gridEX1.LoadingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.gridEX1_LoadingRow);
			this.gridEX1.SelectionChanged += new System.EventHandler(this.gridEX1_SelectionChanged);
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnOK.HighlightActiveButton = false;
			this.btnOK.Location = new System.Drawing.Point(464, 4);
			this.btnOK.Name = "btnOK";
			this.btnOK.ShowFocusRectangle = false;
			this.btnOK.Size = new System.Drawing.Size(75, 28);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			this.btnOK.UseThemes = false;
			this.btnOK.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnCancel.HighlightActiveButton = false;
			this.btnCancel.Location = new System.Drawing.Point(549, 4);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.ShowFocusRectangle = false;
			this.btnCancel.Size = new System.Drawing.Size(75, 28);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseThemes = false;
			this.btnCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			// 
			// label1
			// 
			this.label1.Dock = System.Windows.Forms.DockStyle.Top;
			this.label1.Location = new System.Drawing.Point(4, 4);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(118, 16);
			this.label1.TabIndex = 4;
			this.label1.Text = "Available Commands: ";
			// 
			// lblDescription
			// 
			this.lblDescription.AutoEllipsis = true;
			this.lblDescription.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblDescription.Location = new System.Drawing.Point(7, 12);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(480, 36);
			this.lblDescription.TabIndex = 6;
			this.lblDescription.Text = "Available Commands:";
			// 
			// uiGroupBox1
			// 
			this.uiGroupBox1.Controls.Add(this.lblDescription);
			this.uiGroupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.uiGroupBox1.Location = new System.Drawing.Point(4, 179);
			this.uiGroupBox1.Name = "uiGroupBox1";
			this.uiGroupBox1.Padding = new System.Windows.Forms.Padding(4);
			this.uiGroupBox1.Size = new System.Drawing.Size(494, 55);
			this.uiGroupBox1.TabIndex = 7;
			this.uiGroupBox1.UseThemes = false;
			this.uiGroupBox1.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2007;
			// 
			// label3
			// 
			this.label3.Dock = System.Windows.Forms.DockStyle.Top;
			this.label3.Location = new System.Drawing.Point(4, 4);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(494, 16);
			this.label3.TabIndex = 8;
			this.label3.Text = "Macro text : edit manually or double click command in list";
			// 
			// btnValidate
			// 
			this.btnValidate.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnValidate.HighlightActiveButton = false;
			this.btnValidate.Location = new System.Drawing.Point(4, 4);
			this.btnValidate.Name = "btnValidate";
			this.btnValidate.ShowFocusRectangle = false;
			this.btnValidate.Size = new System.Drawing.Size(75, 28);
			this.btnValidate.TabIndex = 0;
			this.btnValidate.Text = "Execute";
			this.btnValidate.UseThemes = false;
			this.btnValidate.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.btnValidate.Click += new System.EventHandler(this.btnValidate_Click);
			// 
			// panelBottom
			// 
			this.panelBottom.Controls.Add(this.lblMessage);
			this.panelBottom.Controls.Add(this.panel2);
			this.panelBottom.Controls.Add(this.btnFormat);
			this.panelBottom.Controls.Add(this.panel1);
			this.panelBottom.Controls.Add(this.btnValidate);
			this.panelBottom.Controls.Add(this.btnOK);
			this.panelBottom.Controls.Add(this.panelSpacer1);
			this.panelBottom.Controls.Add(this.btnCancel);
			this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelBottom.Location = new System.Drawing.Point(8, 246);
			this.panelBottom.Name = "panelBottom";
			this.panelBottom.Padding = new System.Windows.Forms.Padding(4);
			this.panelBottom.Size = new System.Drawing.Size(628, 36);
			this.panelBottom.TabIndex = 11;
			// 
			// lblMessage
			// 
			this.lblMessage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblMessage.Location = new System.Drawing.Point(174, 4);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(290, 28);
			this.lblMessage.TabIndex = 12;
			this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panel2
			// 
			this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel2.Location = new System.Drawing.Point(164, 4);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(10, 28);
			this.panel2.TabIndex = 15;
			// 
			// btnFormat
			// 
			this.btnFormat.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnFormat.HighlightActiveButton = false;
			this.btnFormat.Location = new System.Drawing.Point(89, 4);
			this.btnFormat.Name = "btnFormat";
			this.btnFormat.ShowFocusRectangle = false;
			this.btnFormat.Size = new System.Drawing.Size(75, 28);
			this.btnFormat.TabIndex = 1;
			this.btnFormat.Text = "Format";
			this.btnFormat.UseThemes = false;
			this.btnFormat.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.btnFormat.Click += new System.EventHandler(this.btnFormat_Click);
			// 
			// panel1
			// 
			this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel1.Location = new System.Drawing.Point(79, 4);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(10, 28);
			this.panel1.TabIndex = 13;
			// 
			// panelSpacer1
			// 
			this.panelSpacer1.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelSpacer1.Location = new System.Drawing.Point(539, 4);
			this.panelSpacer1.Name = "panelSpacer1";
			this.panelSpacer1.Size = new System.Drawing.Size(10, 28);
			this.panelSpacer1.TabIndex = 11;
			// 
			// panelLeft
			// 
			this.panelLeft.Controls.Add(this.gridEX1);
			this.panelLeft.Controls.Add(this.label1);
			this.panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelLeft.Location = new System.Drawing.Point(8, 8);
			this.panelLeft.Name = "panelLeft";
			this.panelLeft.Padding = new System.Windows.Forms.Padding(4);
			this.panelLeft.Size = new System.Drawing.Size(126, 238);
			this.panelLeft.TabIndex = 12;
			// 
			// panelRight
			// 
			this.panelRight.Controls.Add(this.lblConvertMessage);
			this.panelRight.Controls.Add(this.chkConvert);
			this.panelRight.Controls.Add(this.editBoxMacro);
			this.panelRight.Controls.Add(this.splitter1);
			this.panelRight.Controls.Add(this.label3);
			this.panelRight.Controls.Add(this.uiGroupBox1);
			this.panelRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelRight.Location = new System.Drawing.Point(134, 8);
			this.panelRight.Name = "panelRight";
			this.panelRight.Padding = new System.Windows.Forms.Padding(4);
			this.panelRight.Size = new System.Drawing.Size(502, 238);
			this.panelRight.TabIndex = 13;
			// 
			// chkConvert
			// 
			this.chkConvert.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chkConvert.Location = new System.Drawing.Point(307, 2);
			this.chkConvert.Name = "chkConvert";
			this.chkConvert.Size = new System.Drawing.Size(188, 17);
			this.chkConvert.TabIndex = 0;
			this.chkConvert.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.chkConvert.CheckedChanged += new System.EventHandler(this.chkConvert_CheckedChanged);
			this.chkConvert.Click += new System.EventHandler(this.chkConvert_Click);
			// 
			// splitter1
			// 
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter1.Location = new System.Drawing.Point(4, 176);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(494, 3);
			this.splitter1.TabIndex = 9;
			this.splitter1.TabStop = false;
			// 
			// lblConvertMessage
			// 
			this.lblConvertMessage.AutoSize = true;
			this.lblConvertMessage.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblConvertMessage.Location = new System.Drawing.Point(325, 4);
			this.lblConvertMessage.Name = "lblConvertMessage";
			this.lblConvertMessage.Size = new System.Drawing.Size(172, 13);
			this.lblConvertMessage.TabIndex = 10;
			this.lblConvertMessage.Text = "Convert Keystrokes To Commands";
			// 
			// MacroEditorForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(644, 290);
			this.Controls.Add(this.panelRight);
			this.Controls.Add(this.panelLeft);
			this.Controls.Add(this.panelBottom);
			this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MacroEditorForm";
			this.Padding = new System.Windows.Forms.Padding(8);
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Macro Editor";
			this.TopMost = true;
			((System.ComponentModel.ISupportInitialize)(this.gridEX1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).EndInit();
			this.uiGroupBox1.ResumeLayout(false);
			this.panelBottom.ResumeLayout(false);
			this.panelLeft.ResumeLayout(false);
			this.panelRight.ResumeLayout(false);
			this.panelRight.PerformLayout();
			this.ResumeLayout(false);
		}

	}
}
