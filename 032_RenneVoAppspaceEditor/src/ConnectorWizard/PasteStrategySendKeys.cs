using System;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;

using RenneVo.Core;
using RenneVo.Core.MacroEditor;

using RenneVo.AccessibleObject;

using RenneVo.Scripting.Connectors;

namespace RenneVo.AppspaceEditor.ConnectorWizard
{
	/// <summary>
	/// PasteStrategySendKeys implements an ECS using Macro text
	/// to drive the pasting.
	/// </summary>
	public class PasteStrategySendKeys : PasteStrategyBase, IMacroTypeEditable
	{
		/// <summary>
		/// The DefaultValue attribute on PasteMacro repeats this literal; change both together.
		/// {PasteData} marks where the escaped data goes.
		/// </summary>
		private string _template = @"{AutoPause:20} {MouseMoveScreenLink:1,1} {MouseLeft} {Ctrl+Home} {Ctrl+Shift+End} {Delete} {PasteData}";

		private string _newLineMacro = @"{Ctrl+Enter}";
		

		/// <summary>
		/// Default constructor.
		/// </summary>
		public PasteStrategySendKeys()
		{
		}

		/// <summary>
		/// Constructor that takes manager reference
		/// </summary>
		/// <param name="manager"></param>
		public PasteStrategySendKeys(ICWizManager manager) : base (manager)
		{
		}

		/// <summary>
		/// Caption for this strategy.
		/// </summary>
		public override string Caption
		{
			get
			{
				return "Send Keystrokes Macro";
			}
		}

		/// <summary>
		/// Description for this strategy.
		/// </summary>
		public override string Description
		{
			get
			{
				return "This paste strategy runs a macro to simulate keyboard and mouse actions.";
			}
		}

		/// <summary>
		/// Macro to send keystrokes 
		/// </summary>
		[Editor(typeof(MacroTypeEditor), typeof(UITypeEditor))]
		[Description("A macro to send keystrokes. Ex: {{ABC}}{Ctrl:Down}{Enter}{PasteData} would send ABC, a control-Enter and the data being pasted.  See docs for a complete list.")]
		[Browsable(true)]
		[DefaultValue(@"{AutoPause:20} {MouseMoveScreenLink:1,1} {MouseLeft} {Ctrl+Home} {Ctrl+Shift+End} {Delete} {PasteData}")]
		[PropertyOrder(5)]
		public string PasteMacro
		{
			get
			{
				return _template;
			}
			set
			{
				_template = value;
			}
		}
		
		/// <summary>
		/// Macro to use in place of new-lines in the paste data.
		/// </summary>
		[Description("A keystroke macro to be used as replacement for new-line characters found in the pasted data. For example: \"{Ctrl:Down}{Enter}\" is Control-Enter.")]
		[Browsable(true)]
		[DefaultValue(@"{Ctrl+Enter}")]
		[PropertyOrder(4)]
		public string NewLineMacro
		{
			get
			{
				return _newLineMacro;
			}
			set
			{
				_newLineMacro = value;
			}
		}

		/// <summary>
		/// Pastes the data using a macro.
		/// </summary>
		public override void Paste(string data)
		{
			// A fresh runtime is created for each paste and bound to the registered window before
			// the macro runs.
			TestConnectorRuntime ctx = new TestConnectorRuntime();
			ctx.SetRuntimeContext(Manager.RegWin);
			ctx.ExecutePasteMacro(Manager.NodeLink.CreateScreenLink(Manager.RegWin) , data, PasteMacro, NewLineMacro);
		}

		/// <summary>
		/// For MacroEditor callback.
		/// </summary>
		public string PasteDataRetrieveHandler()
		{
			// A cancelled prompt gives an empty string, so the macro editor never receives null.
			string s = PasteDataForm.Edit(60);
			Application.DoEvents(); 
			if(s==null)
				return "";
			else
				return s;
		}
		
		/// <summary>
		/// Returns the main code for paste
		/// </summary>
		/// <returns></returns>
		public override string GetCode()
		{
			// Both macros are placed inside C# string literals with backslashes and quotes escaped.
			return base.GetCode() + "\n\n" + string.Format("ExecutePasteMacro(screenLink, data, \"{0}\", \"{1}\");",PasteMacro.Replace("\\", "\\\\").Replace("\"", "\\\""), NewLineMacro.Replace("\\", "\\\\").Replace("\"", "\\\""));
		}

		/// <summary>
		/// Returns the supporting methods code for this strategy.
		/// </summary>
		/// <returns></returns>
		public override string GetSupportingMethods()
		{
			return base.GetSupportingMethods() + ConnectorWizard.GetEmbeddedCodeTemplate("PasteStrategySendKeys.code");
		}
		
		/// <summary>
		/// Returns usings for this strategy.
		/// </summary>
		/// <returns></returns>
		public override string [] GetUsings()
		{
			// IdentityCWizItem drops duplicate usings, so repeating one here does no harm.
			return  new string [] {"using System.Text;"};
		}

		
		#region IMacroTypeEditable Members

		string IMacroTypeEditable.GetMacroForDisplayName(string displayName)
		{
			// The display name is not consulted; PasteMacro is the only macro this strategy edits.
			return PasteMacro;
		}

		RegWin IMacroTypeEditable.GetRegWin()
		{
			return Manager.RegWin;
		}

		NodeLink IMacroTypeEditable.GetNodeLink()
		{
			return Manager.NodeLink;
		}

		PasteDataRetrieverDelegate IMacroTypeEditable.GetPasteDataHandler()
		{
			return new PasteDataRetrieverDelegate(this.PasteDataRetrieveHandler);
		}
		#endregion

		/// <summary>
		/// Implements a "test" for paste to execute a macro.
		/// </summary>
		public class TestConnectorRuntime : ConnectorRuntime
		{
			/// <summary>
			/// Returns the Description for this Connector, overridden
			/// from Connector
			/// </summary>
			public override string GetDescription()
			{
				return "";
			}

			/// <summary>
			/// Drives the prestored macro.
			/// </summary>
			public void ExecutePasteMacro(ScreenLink screenLink, string data, string macro, string newLineMacro)
			{
                
                // Wraps the data in {{ }} as one literal block. Each character is examined
                // together with the next one: CR is dropped, LF closes the block, inserts
                // newLineMacro and reopens it, and a "}}" pair adds {CloseBrace:2}. Example:
                // "a\r\nb" with {Ctrl+Enter} gives "{{a}}{Ctrl+Enter}{{b}}". Empty data gives
                // "{{}}", and null data throws.
                StringBuilder sb = new StringBuilder();
                
                sb.Append("{{");
                    
                for(int i=0 ; i < data.Length ; i++)
                {
                    string s = null;

                    // The last character has no partner, so only that one character is taken.
                    if (i == data.Length-1)
                        s = data.Substring(i,1);
                    else
                        s = data.Substring(i,2);
                    
                    if (s.StartsWith("\r"))
                    {
                        sb.Append("");
                    } else if (s.StartsWith("\n")) {
                        sb.Append("}}" + newLineMacro + "{{");
                    } else if (s=="}}") {
                        sb.Append("}}{CloseBrace:2}{{");
                        i++;
                    } else {
                        sb.Append(s.Substring(0,1));
                    }
                }

                sb.Append("}}");

                data = sb.ToString();

				// Every {PasteData} token in the macro receives the escaped data.
				macro = macro.Replace("{PasteData}", data);
				ExecuteMacro(screenLink, macro);
			}
		} // end TestConnectorRuntime		
	}
}
