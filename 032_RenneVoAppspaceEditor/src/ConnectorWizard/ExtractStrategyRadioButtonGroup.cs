using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Text.RegularExpressions;
using RenneVo.Core;
using RenneVo.Scripting.Connectors;

namespace RenneVo.AppspaceEditor.ConnectorWizard
{

        /// <summary>
        /// An extract strategy used with a paste strategy to control a radiobutton group.
        /// </summary>
        public class ExtractStrategyRadioButtonGroup : ExtractStrategy
        {
            private List<RadioGroupParticipantInfo> _participantInfoList = new List<RadioGroupParticipantInfo>();
            
            /// <summary>
            /// Creator, used by TypeNamer.
            /// </summary>
            public ExtractStrategyRadioButtonGroup() : base()
            { }

            /// <summary>
            /// Creator.
            /// </summary>
            /// <param name="manager"></param>
            public ExtractStrategyRadioButtonGroup(ICWizManager manager) : base(manager)
            { 
                // If complex, set up the participantInfo for each selected key.
                if (manager.ComplexSnippetKeys == null || manager.ComplexSnippetKeys.Length == 0)
                { return; }

                // One participant per selected snippet; its initial value is the node's Name,
                // which the user may change.
                foreach (string key in manager.ComplexSnippetKeys)
                {
                    
                    Snippet sn = manager.RegWin.GetSnippetByKey(key);
                    // A snippet path that resolves to no node leaves nl null, so reading Name
                    // throws.
                    NodeLink nl = manager.RegWin.GetNodeLink(sn.Path, null, true, null, false);
                    ParticipantInfoList.Add(new RadioGroupParticipantInfo(sn.ID, nl.Name));
                }
            }

            /// <inheritdoc />
            public override object[] GetPropertyGridObjects()
            {
                object[] objs = ParticipantInfoList.ToArray();
                return objs;
            }

            /// <inheritdoc />
            public override string Caption
            {
                get { return "Radiobutton Group"; }
            }

            /// <inheritdoc />
            public override string Description
            {
                get { return "Returns the string value of the selected radio button within the defined group."; }
            }

            /// <inheritdoc />
            public override string Test()
            {
                return Extract();
            }

            /// <inheritdoc />
            public override string Extract()
            {
                return RadioGroupExtract(ItemsAsArray);
            }

            /// <inheritdoc />
            public override bool IsComplex
            {
                get { return true; }
            }

            /// <inheritdoc />
            public override string GetCode()
            {
                return string.Format("data = RadioGroupExtract({0});",
                                        ItemsAsCode);
            }

            /// <inheritdoc />
            public override string GetSupportingMethods()
            {
                // The embedded template supplies the RadioGroupExtract method used in the
                // generated code.
                return base.GetSupportingMethods() + "\n\n" + ConnectorWizard.GetEmbeddedCodeTemplate("ExtractStrategyRadioButtonGroup.code");
            }

            /// <summary>
            /// Fetches the ParticipantInfoList as an array.
            /// </summary>
            [Browsable(false)]
            public string[][] ItemsAsArray
            {
                get
                {
                    string[][] array = new string[ParticipantInfoList.Count][];
                    for (int i = 0; i < ParticipantInfoList.Count; i++)
                    {
                        array[i] = new string[2];
                        array[i][0] = ParticipantInfoList[i].SnippetID;
                        array[i][1] = ParticipantInfoList[i].Value;
                    }
                    return array;
                }
            }

            /// <summary>
            /// Fetches the ParticipantInfoList for code ouput.
            /// </summary>
            [Browsable(false)]
            public string ItemsAsCode
            {
                get
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("new string[][]{");
                    foreach (RadioGroupParticipantInfo info in ParticipantInfoList)
                    {
                        sb.Append("new string[]{");
                        // The ID and value go into normal string literals without escaping, so
                        // quotes or backslashes in a value alter the generated code.
                        sb.AppendFormat("\"{0}\",\"{1}\"", info.SnippetID, info.Value);
                        sb.Append("},");
                    }
                    // Removes the trailing comma; on an empty list it removes the opening brace
                    // instead.
                    sb.Remove(sb.Length - 1, 1);
                    sb.Append("}");

                    return sb.ToString();
                }
            }

            /// <summary>
            /// Gets the ParticipantInfo (radio button/snippet data) for this strategy.
            /// </summary>
            public List<RadioGroupParticipantInfo> ParticipantInfoList
            {
                get { return _participantInfoList; }
                // The paste strategy reads this same list through the manager, so replacing it
                // also changes what the paste side sees.
                set { _participantInfoList = value; }
            }

            private ScreenLink GetScreenLink(string snippetID)
            {
                // The exception also covers a snippet whose path no longer resolves to a node.
                if (Manager.RegWin.Snippets.ContainsKey(snippetID))
                {
                    Snippet sn = Manager.RegWin.Snippets[snippetID];
                    NodeLink nl = Manager.RegWin.GetNodeLink(sn.Path, null, true, null, false);
                    if (nl != null)
                        return nl.CreateScreenLink(Manager.RegWin);
                }
                throw new Exception("SnippetID not found: " + snippetID);
            }

            /// <summary>
            /// Perform the extraction.
            /// </summary>
            /// <param name="rows"></param>
            /// <returns></returns>
            public string RadioGroupExtract(string[][] rows)
            {
                // Rows are checked in order and the first checked button's value wins; if none is
                // checked the result is empty.
                foreach (string[] row in rows)
                {
                    ScreenLink screenLink = GetScreenLink(row[0]);
                    // Each row builds a fresh screen link, so the check reads the live state of
                    // the button.
                    if (screenLink.IsChecked)
                        return row[1];
                }
                return "";
            }
        }

    /// <summary>
    /// Container to hold info about participants in a radio button group.
    /// </summary>
    public class RadioGroupParticipantInfo
    {
        private string _value = null;
        private string _snippetID = null;

        /// <summary>
        /// Creator, needed by TypeNamer.
        /// </summary>
        public RadioGroupParticipantInfo(){}

        /// <summary>
        /// Creator.
        /// </summary>
        /// <param name="snippetID">The snippet this object represents.</param>
        /// <param name="value">The value of this snippet.</param>
        public RadioGroupParticipantInfo(string snippetID, string value)
        {
            SnippetID = snippetID;
            Value = value;
        }

        /// <summary>
        /// Gets or sets the string value of the radio button group when this snippet is selected.
        /// </summary>
        [Description("The string value of this radio button group when this snippet is selected.")]
        [Browsable(true)]
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// Gets or sets the ID of the participating snippet.
        /// </summary>
        [Browsable (false)]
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
}
