using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.ComponentModel;

using RenneVo.Core;

namespace RenneVo.AppspaceEditor.ConnectorWizard
{

    /// <summary>
    /// A paste strategy allowing a single data paste to be seperated out into multple snippets game data strings.
    /// </summary>
    public class PasteStrategyCombiner : PasteStrategyBase
    {

        /// <summary>
        /// Contains information about the participating snippets and their values.
        /// </summary>
        public class CombinerParticipantInfo
        {
            /// <summary>
            /// A regex whose first match in the paste data is sent to the snippet.
            /// </summary>
            private string _regexTemplate = null;
            private string _snippetID = null;

            /// <summary>
            /// Creator, needed by TypeNamer.
            /// </summary>
            public CombinerParticipantInfo(){}

            /// <summary>
            /// Creator.
            /// </summary>
            /// <param name="snippetID">The snippet this object represents.</param>
            /// <param name="value">The value or regex of this snippet.</param>
            public CombinerParticipantInfo(string snippetID, string value)
            {
                SnippetID = snippetID;
                RegexTemplate = value;
            }

            /// <summary>
            /// Gets or sets a string value used in regular expression when parsing the paste data into snippets.
            /// </summary>
            [Description("The string value of this radio button group when this snippet is selected.")]
            [Browsable(true)]
            public string RegexTemplate
            {
                get { return _regexTemplate; }
                set { _regexTemplate = value; }
            }

            /// <summary>
            /// Gets or sets the ID of the participating snippet.
            /// </summary>
            [Browsable(false)]
            public string SnippetID
            {
                get { return _snippetID; }
                set { _snippetID = value; }
            }

            /// <inheritdoc />
            public override string ToString()
            {
                return "Snippet: " + SnippetID;
            }
        }

        private List<CombinerParticipantInfo> _item = new List<CombinerParticipantInfo>();

        /// <summary>
        /// Paste style creator - used by TypeNamer.
        /// </summary>
        public PasteStrategyCombiner()
            : base()
        { }

        /// <summary>
        /// Paste style creator.
        /// </summary>
        /// <param name="manager"></param>
        public PasteStrategyCombiner(ICWizManager manager)
            : base(manager)
        {
            // Without complex snippet keys the item list starts empty and is filled through the
            // property grid.
            if (manager.ComplexSnippetKeys == null || manager.ComplexSnippetKeys.Length == 0)
            { return; }

            foreach (string key in manager.ComplexSnippetKeys)
            {
                Snippet sn = manager.RegWin.GetSnippetByKey(key);
                // ".*" matches the whole first line of the data, since "." does not match a
                // newline.
                Items.Add(new CombinerParticipantInfo(sn.ID, ".*"));
            }
        }

        /// <inheritdoc />
        public override string Caption
        {
            get { return "Combiner"; }
        }

        /// <inheritdoc />
        public override string Description
        {
            get { return "Splits an incoming string into multiple snippets using regex."; }
        }

        /// <inheritdoc />
        public override void Paste(string data)
        {
            CombinerPaste(data, ItemsAsArray);
        }

        /// <inheritdoc />
        public override string Test()
        {
            string pasteData = PasteDataForm.Edit();
            if (pasteData == null)
                return "";
            // Runs the manager's current paste strategy, which is not necessarily this instance.
            Manager.PasteStrategy.Paste(pasteData);
            return ("Paste concluded, please check the results in the host application.");
        }

        private void PasteTo(string snippetID, string data)
        {
            // An unknown snippet ID stops the whole paste with an exception.
            if (Manager.RegWin.Snippets.ContainsKey(snippetID))
                Manager.RegWin.Snippets[snippetID].Paste(data);
            else
                throw new Exception("SnippetID not found: " + snippetID);
        }

        /// <summary>
        /// Performs the combining paste logic.
        /// </summary>
        /// <param name="data">Str of data to split into various snippets.</param>
        /// <param name="rows"></param>
        public void CombinerPaste(string data, string[][] rows)
        {
            // Every row is tried against the full data in list order; a row whose regex does not
            // match leaves its snippet untouched.
            foreach (string[] row in rows)
            {
                // Only the first match is pasted, e.g. "\d+" on "ab 12 cd 34" pastes "12".
                Match m = Regex.Match(data, row[1]);
                if (m.Success)
                    PasteTo(row[0], m.Value);
            }
        }

        /// <inheritdoc />
        public override string GetCode()
        {
            // The base code comes first so the generated data is prepared before CombinerPaste
            // runs.
            return base.GetCode() + "\n\n" +
                                    string.Format("CombinerPaste(data,{0}); ",
                                        ItemsAsCode);
        }

        /// <inheritdoc />
        public override string GetSupportingMethods()
        {

            return base.GetSupportingMethods() + ConnectorWizard.GetEmbeddedCodeTemplate("PasteStrategyCombiner.code");
        }

        /// <inheritdoc />
        public override string[] GetUsings()
        {
            return new string[] { "using System.Text.RegularExpressions;" };
        }

        /// <inheritdoc />
        public override bool IsComplex
        {
            get { return true; }
        }

        /// <inheritdoc />
        public override object[] GetPropertyGridObjects()
        {
            // Each participant is shown as its own object in the property grid.
            object[] objs = Items.ToArray();
            return objs;

        }

        /// <summary>
        /// Fetches the Items as an array.
        /// </summary>
        [Browsable(false)]
        public string[][] ItemsAsArray
        {
            get
            {
                string[][] array = new string[Items.Count][];
                for (int i = 0; i < Items.Count; i++)
                {
                    array[i] = new string[2];
                    array[i][0] = Items[i].SnippetID;
                    array[i][1] = Items[i].RegexTemplate;
                }
                return array;
            }
        }

        /// <summary>
        /// Fetches the items as a string of code ready to output into a sub.
        /// </summary>
        [Browsable(false)]
        public string ItemsAsCode
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("new string[][]{");
                foreach (CombinerParticipantInfo info in Items)
                {
                    sb.Append("new string[]{");
                    // The regex is written into a verbatim string, so a double quote in it is
                    // doubled; the ID goes into a normal literal.
                    sb.AppendFormat("\"{0}\",@\"{1}\"", info.SnippetID, (info.RegexTemplate ?? "").Replace("\"", "\"\""));
                    sb.Append("},");
                }
                // Drops the trailing comma. With no items there is no comma to drop.
                if (Items.Count > 0)
                    sb.Remove(sb.Length - 1, 1);
                sb.Append("}");

                return sb.ToString();
            }
        }

        /// <summary>
        /// Gets the Items (snippet/regex data) for this strategy.
        /// </summary>
        [Browsable(false)]
        public List<CombinerParticipantInfo> Items
        {
            get
            {
                return _item;
            }
        }

        /// <inheritdoc />
        public override string TestCaption
        {
            get
            {
                return "Paste";
            }
        }
    }
}
