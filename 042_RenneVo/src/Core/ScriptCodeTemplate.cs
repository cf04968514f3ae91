/*
 * Subclasses the SyntaxEditor CodeSnippet and passes the title, language and code text straight to
 * the base class.
 */
using ActiproSoftware.SyntaxEditor;

namespace RenneVo.Core
{
	public class ScriptCodeTemplate : CodeSnippet
	{
        public ScriptCodeTemplate(string title, string codeLanguage, string codeText) : base(title, codeLanguage, codeText)
        {
        }
	}
}
