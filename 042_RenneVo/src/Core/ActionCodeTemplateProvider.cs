/*
 * Builds the code snippets offered to the script editor. GetActionCodeTemplates creates two
 * ScriptCodeTemplate objects, declares the placeholders their $name$ markers in CodeText refer to,
 * and returns them as an array. CodeSnippetProxy is a plain holder of four strings that only its
 * constructor sets.
 */
using System;
using ActiproSoftware.SyntaxEditor;

namespace RenneVo.Core
{
	class CodeSnippetProxy
	{
		public string Type;
		public string ID;
		public string Default;
		public string Tip;

		public CodeSnippetProxy(string type, string id, string dflt, string tip)
		{
			Type = type;
			ID = id;
			Default = dflt;
			Tip = tip;
		}
	}

	public class ActionCodeTemplateProvider : IActionCodeTemplateProvider
	{
		public ScriptCodeTemplate[] GetActionCodeTemplates()
		{
			ScriptCodeTemplate ssh = new ScriptCodeTemplate("Create State Handler Method)", "csharp", null);
			ssh.Description = "Create a state handler method.";
            ssh.Declarations.Add(new CodeSnippetLiteral("methodName", "MethodName", "Enter an appropriate method name."));
			// Handler is appended after $methodName$, so entering Save yields a method named
			// SaveHandler whose body returns a null WaitCondition.
			ssh.CodeText = @"
public WaitCondition $methodName$Handler(ActionContext context, ActionState state)
{
    return null; 
}";

			ScriptCodeTemplate ras = new ScriptCodeTemplate("RegWin availability   (ActionState)", "csharp", null);
			ras.Description = "Generates a state that is used to check a RegWin's availability on the desktop.";
            ras.Declarations.Add(new CodeSnippetLiteral("regWin", "RegWin", "Enter the name of the RegWinState object"));
            ras.Declarations.Add(new CodeSnippetObject("regWin", "RegWin", "Enter the name of the RegWinState object"));
            // $regWin$ appears three times, so a single entry such as Foo produces FooState,
            // FooInfo and FooFoundHandler.
            ras.CodeText = "RegWinState $regWin$State = new RegWinState($regWin$Info, $regWin$FoundHandler);";
			return new ScriptCodeTemplate[] {ssh, ras};
		}
	}
}
