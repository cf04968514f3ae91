using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ActiproSoftware.SyntaxEditor;
using RenneVo.ScriptEditor;
using Xunit;

namespace ScriptEditor.Tests
{
	public class ScriptEditorControlTests
	{
		private static ScriptEditorControl OpenOnForm(Form form)
		{
			var control = new ScriptEditorControl { Dock = DockStyle.Fill };
			form.Controls.Add(control);
			form.Show();
			Application.DoEvents();
			return control;
		}

		[Fact]
		public void ControlOnFormShowsCodeAndHandsItBackWithLineFeedLineEnds()
		{
			using (var form = new Form())
			{
				var control = OpenOnForm(form);
				control.ShowCode("using System;\r\nclass A { }");
				Application.DoEvents();
				Assert.Equal("using System;\nclass A { }", control.syntaxEditor1.Text);
				Assert.Equal("using System;\nclass A { }", control.GetCurrentScript());
				Assert.False(control.IsModified);
			}
		}

		[Fact]
		public void EditRaisesMadeDirtyOnceAndDisablesButtonsThatNeedAValidScript()
		{
			using (var form = new Form())
			{
				var control = OpenOnForm(form);
				var always = new EditorButtonEnabledAlways(null, "Always", delegate { });
				var whenValid = new EditorButtonEnabledWhenValid(null, "When valid", delegate { });
				control.AddButton(always);
				control.AddButton(whenValid);
				control.ShowCode("class A { }");
				int dirty = 0, clean = 0;
				control.MadeDirty += delegate { dirty++; };
				control.MadeClean += delegate { clean++; };

				control.syntaxEditor1.Select(11, 0);
				control.syntaxEditor1.SelectedText = "//";
				control.syntaxEditor1.SelectedText = "x";

				Assert.Equal(1, dirty);
				Assert.True(control.IsModified);
				Assert.True(always.Enabled);
				Assert.False(whenValid.Enabled);
				Assert.Equal("class A { }//x", control.GetCurrentScript());
				Assert.Equal(0, clean);
			}
		}

		[Fact]
		public void ReadingCodeThatIsBackToTheLoadedOneMakesTheEditorClean()
		{
			using (var form = new Form())
			{
				var control = OpenOnForm(form);
				control.ShowCode("class A { }");
				int clean = 0;
				control.MadeClean += delegate { clean++; };
				control.syntaxEditor1.Select(0, 0);
				control.syntaxEditor1.SelectedText = "x";
				control.syntaxEditor1.Select(0, 1);
				control.syntaxEditor1.SelectedText = "";

				Assert.True(control.IsModified);
				Assert.Equal("class A { }", control.GetCurrentScript());
				Assert.False(control.IsModified);
				Assert.Equal(1, clean);
			}
		}

		[Fact]
		public void ActivatingAnErrorPutsTheCaretAtItsLineAndColumn()
		{
			using (var form = new Form())
			{
				var control = OpenOnForm(form);
				control.ShowCode("using System;\r\nclass A\r\n{ int x }");
				control.AddError("CS1002", "; expected", 3, 9, false);
				Assert.Equal(new[] { "CS1002", "; expected", "3", "9" },
					control.listErrors.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));

				control.listErrors.Items[0].Selected = true;
				typeof(ListView).GetMethod("OnItemActivate", BindingFlags.NonPublic | BindingFlags.Instance)
					.Invoke(control.listErrors, new object[] { EventArgs.Empty });

				Assert.Equal("using System;\nclass A\n".Length + 8, control.syntaxEditor1.SelectionStart);
			}
		}

		[Fact]
		public void TemplateFieldsAreMarkedUntilTheUserChangesThem()
		{
			using (var form = new Form())
			{
				var control = OpenOnForm(form);
				var template = new CodeSnippet("New Action", "csharp", "namespace $namespace$\r\n{\r\n\tclass $className$ { }\r\n}");
				template.Declarations.Add(new CodeSnippetLiteral("namespace", "Namespace", "Enter a namespace."));
				template.Declarations.Add(new CodeSnippetLiteral("className", "Action1", "Enter a name."));
				int dirty = 0;
				control.MadeDirty += delegate { dirty++; };

				control.InsertTemplate(template);

				Assert.Equal("namespace Namespace\n{\n\tclass Action1 { }\n}", control.GetCurrentScript());
				Assert.Equal(1, dirty);
				Assert.Equal(new[] { "Namespace", "Action1" },
					control.changeAdvisoryLayer.Select(i => control.syntaxEditor1.Document.GetSubstring(i.TextRange)));
				control.syntaxEditor1.Select(28, 0);
				Assert.Equal(Color.Yellow, control.syntaxEditor1.SelectionBackColor);

				control.syntaxEditor1.Select(28, 7);
				control.syntaxEditor1.SelectedText = "Greeter";

				Assert.Equal(new[] { "Namespace" },
					control.changeAdvisoryLayer.Select(i => control.syntaxEditor1.Document.GetSubstring(i.TextRange)));
			}
		}
	}
}
