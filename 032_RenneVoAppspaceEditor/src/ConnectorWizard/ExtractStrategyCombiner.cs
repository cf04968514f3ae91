using System;
using System.Text.RegularExpressions;
using System.ComponentModel;
using RenneVo.Core;

namespace RenneVo.AppspaceEditor.ConnectorWizard
{
        /// <summary>
        /// An extract strategy assembling a string from multiple snippet values via a template.
        /// </summary>
        public class ExtractStrategyCombiner : ExtractStrategy
        {

            private string _regex = null;
            
            /// <summary>
            /// Creator, used by TypeNamer.
            /// </summary>
            public ExtractStrategyCombiner() : base()
            { }

            /// <summary>
            /// Creator.
            /// </summary>
            /// <param name="manager"></param>
            public ExtractStrategyCombiner(ICWizManager manager) : base(manager)
            {
                if (manager.ComplexSnippetKeys == null || manager.ComplexSnippetKeys.Length == 0)
                    return;

                foreach (string key in manager.ComplexSnippetKeys)
                {
                    Snippet sn = manager.RegWin.GetSnippetByKey(key);
                    // Builds a template such as "{A}{B}" for snippets A and B, concatenating their
                    // values with nothing between them.
                    Template = Template + "{" + sn.ID + "}";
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
                get { return "Returns a string assembled from multiple snippet values via a template."; }
            }

            /// <inheritdoc />
            public override string Test()
            {
                return Extract();
            }

            /// <inheritdoc />
            public override string Extract()
            {
                return CombinerExtract(Template);
            }

            /// <inheritdoc />
            public override bool IsComplex
            {
                get { return true; }
            }

            /// <inheritdoc />
            public override string GetCode()
            {
                // The template goes into a normal string literal unescaped, so quotes or
                // backslashes in it change the generated code.
                return string.Format("data = CombinerExtract(\"{0}\");",
                                     Template);
            }

            /// <inheritdoc />
            public override string[] GetUsings()
            {
                return new string[] {"using System.Text.RegularExpressions;"};
            }

            /// <inheritdoc />
            public override string GetSupportingMethods()
            {
                return base.GetSupportingMethods() +
                "\n\n" + ConnectorWizard.GetEmbeddedCodeTemplate("ExtractStrategyCombiner.code");
 
            }  

            private string ExtractFrom(string snippetID)
            {
                if (Manager.RegWin.Snippets.ContainsKey(snippetID))
                {
                    Snippet snippet = Manager.RegWin.Snippets[snippetID];
                    // A snippet that fails to extract contributes an empty string instead of
                    // stopping the whole extract.
                    if (snippet != null)
                    {
                        string extr;
                        string prevExtr;
                        
                        if (snippet.Extract(out extr, out prevExtr))
                            return extr;
                        else
                            return "";
                    }
                }
                throw new Exception("SnippetID not found: " + snippetID);
            }

            /// <summary>
            /// Perform the extraction.
            /// </summary>
            /// <param name="template"></param>
            public string CombinerExtract(string template)
            {
                // Finds each brace-free name inside braces, e.g. "ID" in "x{ID}y", and replaces
                // it in a single pass, so extracted values are never read as placeholders.
                return Regex.Replace(template, "\\{([^{}]*)\\}", delegate(Match m)
                {
                    return ExtractFrom(m.Groups[1].Value);
                });
            }

            /// <summary>
            /// Gets or sets a the expression (template) used to stitch together this extractors results.
            /// </summary>
            /// <remarks>
            /// The setter reads the provided template, takes the first member enclosed in braces, and checks that it
            /// references a Snippets member.  If it does not, an exception will be thrown.
            /// </remarks>
            [Description("The regular expression used to extract value of this radio button group when this snippet is selected.")]
            [Browsable(true)]
            public string Template
            {
                get { return _regex; }
                set 
                {
                    // The check is skipped while there is no manager, as when created for
                    // TypeNamer, so any template is accepted then.
                    if (!Utility.IsBlank(value) && Manager != null)
                    {
                        // Only the first placeholder is checked; later ones are checked only when
                        // the template is extracted.
                        Match m = Regex.Match(value, "(?<={)[^{}]*(?=})");
                        if (m.Success)
                        {
                            if (!Manager.RegWin.Snippets.ContainsKey(m.Value))
                                throw new Exception("Invalid snippet id: " + m.Value);
                        }
                    }
                    _regex = value; 
                }
            }
        }
}
