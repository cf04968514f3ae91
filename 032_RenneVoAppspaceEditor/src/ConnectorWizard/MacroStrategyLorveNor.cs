/*
 * Supplies the macro step of the connector wizard. The abstract MacroStrategy declares four code
 * hooks around extract and paste, and MacroStrategyLorveNor fills them from four editable macro
 * strings. Each non-blank macro becomes one ExecuteMacro(screenLink, ...) statement in generated
 * code, and a blank macro gives an empty string. Test lets the user run one macro against the live
 * window through a context menu, using a small ConnectorRuntime subclass. The IMacroTypeEditable
 * members hand the macro editor the current macro text, the registered window and the selected
 * node link.
 */
using System.ComponentModel;
using Janus.Windows.UI.CommandBars;
using RenneVo.Core;
using RenneVo.Core.MacroEditor;
using RenneVo.Scripting.Connectors;

namespace RenneVo.AppspaceEditor.ConnectorWizard
{
    /// <summary>
    /// Subclasses return a C# statement for each of the four points before and after extract and
    /// paste.
    /// </summary>
    [TypeConverter(typeof(PropertySorter))]
    public abstract class MacroStrategy : CWizItem
    {
        public enum ActivationConditions { None, Invisible, ReadOnly, Unavailable, Checked, Unchecked, Selected, Unselected, Offscreen }

        public abstract string GetCodePreExtract();
        public abstract string GetCodePostExtract();
        public abstract string GetCodePrePaste();
        public abstract string GetCodePostPaste();

        public MacroStrategy() { }

        public MacroStrategy(ICWizManager manager)
            : base(manager)
        { }

        [Browsable(false)]
        public override string TestCaption
        {
            get { return "Test Macro"; }
        }
    }

    public class MacroStrategyLorveNor : MacroStrategy, IMacroTypeEditable
    {
        public MacroStrategyLorveNor(ICWizManager manager)
            : base(manager)
        { }

        public MacroStrategyLorveNor()
        {}

        /// <summary>
        /// Concrete runtime so that the test handler can call SetRuntimeContext and ExecuteMacro.
        /// It has an empty description.
        /// </summary>
        public class TestConnectorRuntime : ConnectorRuntime
        {
            public override string GetDescription()
            {
                return "";
            }
        }

        /// <summary>
        /// The four macro texts, one per hook. Each one feeds one GetCode method and one command in
        /// the Test menu.
        /// </summary>
        private string _preExtractMacro = null;
        private string _postExtractMacro = null;
        private string _prePasteMacro = null;
        private string _postPasteMacro = null;

        public override string GetCodePreExtract()
        {
            if (!Core.Utility.IsBlank(PreExtractMacro))
            {
                // The macro goes into a verbatim string, so each double quote inside it is
                // doubled in the generated code.
                return string.Format("ExecuteMacro(screenLink, @\"{0}\");", PreExtractMacro.Replace("\"", "\"\""));
            }
            return "";

        }

        public override string GetCodePostExtract()
        {
            if (!Core.Utility.IsBlank(PostExtractMacro))
            {
                // Uses the same verbatim-string escaping as the pre-extract hook: a macro text a"b
                // is emitted as @"a""b".
                return string.Format("ExecuteMacro(screenLink, @\"{0}\");", PostExtractMacro.Replace("\"", "\"\""));
            }
            return "";
     
        }

        public override string GetCodePrePaste()
        {
            if (!Core.Utility.IsBlank(PrePasteMacro))
            {
                return string.Format("ExecuteMacro(screenLink, @\"{0}\");", PrePasteMacro.Replace("\"", "\"\""));
            }
            return "";
        }

        public override string GetCodePostPaste()
        {
            if (!Core.Utility.IsBlank(PostPasteMacro))
            {
                return string.Format("ExecuteMacro(screenLink, @\"{0}\");", PostPasteMacro.Replace("\"", "\"\""));
            }
            return "";
        }

        [Browsable(false)]
        public override string Caption
        {
            get { return "Macro Events"; }
        }

        [Browsable(false)]
        public override string Description
        {
            get { return "Sends mouse and keyboard actions to a snippet both before and after extract and paste."; }
        }


        [Browsable(true)]
        [PropertyOrder(1)]
        [Description("Macro to exectute just before snippet extract. See docs for macro language definition")]
        [Editor(typeof(MacroTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string PreExtractMacro
        {
            get { return _preExtractMacro; }
            set { _preExtractMacro = value; }
        }

        [Browsable(true)]
        [PropertyOrder(2)]
        [Description("Macro to exectute just after snippet extract. See docs for macro language definition")]
        [Editor(typeof(MacroTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string PostExtractMacro
        {
            get { return _postExtractMacro; }
            set { _postExtractMacro = value; }
        }

        [Browsable(true)]
        [PropertyOrder(3)]
        [Description("Macro to exectute just before snippet paste.  See docs for macro language definition")]
        [Editor(typeof(MacroTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string PrePasteMacro
        {
            get { return _prePasteMacro; }
            set { _prePasteMacro = value; }
        }

        [Browsable(true)]
        [PropertyOrder(4)]
        [Description("Macro to exectute just after snippet paste. See docs for macro language definition")]
        [Editor(typeof(MacroTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string PostPasteMacro
        {
            get { return _postPasteMacro; }
            set { _postPasteMacro = value; }
        }

        /// <summary>
        /// Returns an empty string as soon as the menu is shown. The chosen macro runs later in
        /// TestCommandClick, so the returned text never reports what the macro did.
        /// </summary>
        public override string Test()
        {
            UIContextMenu menu = new UIContextMenu();
            menu.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            menu.UseThemes = Janus.Windows.UI.InheritableBoolean.False;
            menu.Commands.Add(new UICommand("PreExtract", "Test PreExtract Macro"));
            menu.Commands.Add(new UICommand("PostExtract", "Test PostExtract"));
            menu.Commands.Add(new UICommand("PrePaste", "Test PrePaste Macro"));
            menu.Commands.Add(new UICommand("PostPaste", "Test PostPaste Macro"));
            // A new menu is built on each call, so each Test opens its own menu with a single
            // click subscription.
            menu.CommandClick += new CommandEventHandler(TestCommandClick);
            menu.Show();

            return "";
        }

        private void TestCommandClick(object sender, CommandEventArgs e)
        {

            string key = e.Command.Key;

            // Any key other than the first three falls through to PostPasteMacro. These keys must
            // match the command keys added in Test.
            string action = key == "PreExtract" ? PreExtractMacro :
                                key == "PostExtract" ? PostExtractMacro :
                                key == "PrePaste" ? PrePasteMacro :
                                PostPasteMacro;

            // The runtime gets the registered window as its context before ExecuteMacro runs the
            // macro on a screen link made from the wizard's node.
            TestConnectorRuntime tester = new TestConnectorRuntime();
            tester.SetRuntimeContext(Manager.RegWin);
            tester.ExecuteMacro(Manager.NodeLink.CreateScreenLink(Manager.RegWin), action);

        }

        #region IMacroTypeEditor Members

        /// <summary>
        /// Maps a property name to that property's macro text. An unknown name gives an empty
        /// string rather than null.
        /// </summary>
        public string GetMacroForDisplayName(string displayName)
        {
            switch (displayName)
            {
                case "PostExtractMacro":
                    return PostExtractMacro;
                case "PreExtractMacro":
                    return PreExtractMacro;
                case "PostPasteMacro":
                    return PostPasteMacro;
                case "PrePasteMacro":
                    return PrePasteMacro;
            }
            return "";
        }

        public RegWin GetRegWin()
        {
            return Manager.RegWin;
        }

        public NodeLink GetNodeLink()
        {
            return Manager.NodeLink;
        }

        /// <summary>
        /// Returns null, so this item provides no paste data handler to the macro editor.
        /// </summary>
        public PasteDataRetrieverDelegate GetPasteDataHandler()
        {
            return null;
        }

        #endregion
    }
}
