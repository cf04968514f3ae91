/*
 * Drives a radio button group. Given a value, it finds the participant whose Value matches
 * ignoring case, then invokes the default action on that participant's screen element. It keeps no
 * participant list of its own: Items reads the list held by the manager's
 * ExtractStrategyRadioButtonGroup, so an extract strategy of that type must already be chosen.
 * ItemsAsArray feeds the in-editor paste, and ItemsAsCode writes the same rows as an array literal
 * for RadioGroupPaste in generated connector code.
 */
using System;
using System.Collections.Generic;
using System.Text;
using RenneVo.Core;
using RenneVo.Scripting.Connectors;
using System.Text.RegularExpressions;
using System.ComponentModel;



namespace RenneVo.AppspaceEditor.ConnectorWizard
{

        /// <summary>
        /// A paste strategy selecting the radio button within a group that matches the pasted value.
        /// </summary>
        public class PasteStrategyRadioButtonGroup : PasteStrategyBase
        {

            /// <summary>
            /// Paste style creator - used by TypeNamer.
            /// </summary>
            public PasteStrategyRadioButtonGroup() : base()
            { }

            /// <summary>
            /// Paste style creator.
            /// </summary>
            /// <param name="manager"></param>
            public PasteStrategyRadioButtonGroup(ICWizManager manager)
                : base(manager)
            { }

            /// <inheritdoc />
            public override string Caption
            {
                get { return "Radiobutton Group"; }
            }

            /// <inheritdoc />
            public override string Description
            {
                get { return "Used in conjuction with the Radiobutton Group extract strategy to control a group of radio buttons to return a string value.  See extract strategy for associated values."; }
            }

            /// <inheritdoc />
            public override void Paste(string data)
            {
                // Rows are rebuilt from Items on every paste, so edits to the extract strategy's
                // participants take effect at once.
                RadioGroupPaste(data, ItemsAsArray);
            }

            /// <inheritdoc />
            public override string Test()
            {
                string pasteData = PasteDataForm.Edit();

                // A null result from the edit form skips the paste and returns an empty string.
                if (pasteData == null)
                    return "";

                // Calls the manager's current paste strategy rather than this instance, so the
                // test uses whatever strategy the wizard holds.
                Manager.PasteStrategy.Paste(pasteData);
                
                return ("Paste concluded, please check the results in the host application.");
            }

            private ScreenLink GetScreenLink(string snippetID)
            {
                if (Manager.RegWin.Snippets.ContainsKey(snippetID))
                {
                    Snippet sn = Manager.RegWin.Snippets[snippetID];
                    // Resolves the snippet's Path to a node link in the registered window. An
                    // unknown snippet ID and a null node link both end in the exception below.
                    NodeLink nl = Manager.RegWin.GetNodeLink(sn.Path, null, true, null, false);
                    if (nl != null)
                        return nl.CreateScreenLink(Manager.RegWin);
                }
                throw new Exception("SnippetID not found: " + snippetID);
            }

            /// <summary>
            /// Does the pasteing.
            /// </summary>
            /// <param name="data"></param>
            /// <param name="rows"></param>
            public void RadioGroupPaste(string data, string[][] rows)
            {
                foreach (string[] row in rows)
                {
                    // Both sides are upper-cased. With rows {s1,"Yes"} and {s2,"No"}, data "no"
                    // matches the second row and triggers s2's button. The first match wins, so a
                    // duplicate value only ever reaches the earlier participant.
                    if (row[1].ToUpper() == data.ToUpper())
                    {
                        GetScreenLink(row[0]).DoDefaultAction();
                        return;
                    }
                }
                // Reached when no row matches, including an empty row set, so an unmatched value
                // raises an error instead of doing nothing.
                throw new Exception("No matching radio group item.");
            }

            /// <inheritdoc />
            public override string GetCode()
            {
                // With participants (s1,"A") and (s2,"B"), this appends RadioGroupPaste(data,new
                // string[][]{new string[]{"s1","A"},new string[]{"s2","B"}}); directly after the
                // base code.
                return base.GetCode() + string.Format("RadioGroupPaste(data,{0}); ",
                                                  ItemsAsCode);
            }

            /// <inheritdoc />
            public override string GetSupportingMethods()
            {
                // The RadioGroupPaste method used by the generated call comes from an embedded
                // template, added after the base class's supporting methods.
                return base.GetSupportingMethods() + "\n\n" + ConnectorWizard.GetEmbeddedCodeTemplate("PasteStrategyRadioButtonGroup.code");
            }

            /// <inheritdoc />
            public override bool IsComplex
            {
                get { return true; }
            }

            /// <summary>
            /// Fetches the Participant list as an array.
            /// </summary>
            [Browsable(false)]
            public string[][] ItemsAsArray
            {
                get 
                { 
                    // Each row is {SnippetID, Value}, and RadioGroupPaste reads the ID from index
                    // 0 and the value from index 1.
                    string[][] array = new string[Items.Count][];
                    for (int i = 0; i < Items.Count; i++)
                    {
                        array[i] = new string[2];
                        array[i][0] = Items[i].SnippetID;
                        array[i][1] = Items[i].Value;
                    }
                    return array;
                }
            }

            /// <summary>
            /// Fetches the Participant list as code for the host connector.
            /// </summary>
            [Browsable(false)]
            public string ItemsAsCode
            {
                get
                {
                    StringBuilder sb = new StringBuilder();
                    // With no items this yields new string[][]{}.
                    sb.Append("new string[][]{");
                    foreach (RadioGroupParticipantInfo info in Items)
                    {
                        sb.Append("new string[]{");
                        sb.AppendFormat("\"{0}\",\"{1}\"", info.SnippetID, info.Value);
                        sb.Append("},");
                    }
                    // Removes the trailing comma; with no items there is none to remove.
                    if (sb[sb.Length - 1] == ',')
                        sb.Remove(sb.Length - 1, 1);
                    sb.Append("}");

                    return sb.ToString();
                }
            }

            /// <summary>
            /// Gets a reference to the participant list represented in the extract strategy.
            /// </summary>
            [Browsable(false)]
            public List<RadioGroupParticipantInfo> Items
            {
                get
                {
                    // When Manager is null there is no list and null is returned. With a manager
                    // whose extract strategy is of another type, reading Items throws.
                    if (Manager != null)
                    {
                        if (!(Manager.ExtractStrategy is ExtractStrategyRadioButtonGroup))
                            throw new Exception("Missing RadioGroup in Extract");
                        else
                            return ((ExtractStrategyRadioButtonGroup)Manager.ExtractStrategy).ParticipantInfoList;
                    }

                    return null;
                }
            }

            /// <inheritdoc />
            public override string TestCaption
            {
                get
                {
                    return "";
                }
            }

        }
}
