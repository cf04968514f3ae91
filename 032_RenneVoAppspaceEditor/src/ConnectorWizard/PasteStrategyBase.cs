/*
 * Base paste strategy whose property-grid settings both generate C# source for a connector and
 * drive a live test paste. GetCode emits focus and block-check calls as text, and
 * GetSupportingMethods emits a Confirm override only when a confirm method is chosen. Test
 * performs the same steps directly: ask for data, focus and block check, paste, then read back
 * through Manager.ExtractStrategy and compare. PropertySorter with PropertyOrder lists the
 * settings as BlockCheck, ConfirmMethod, ConfirmDelay, Focus.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.ComponentModel;
using RenneVo.Scripting.Connectors;
using RenneVo.Core.MacroEditor;

namespace RenneVo.AppspaceEditor.ConnectorWizard
{
	/// <summary>
	/// Summary description for PasteStrategyBase.
	/// </summary>
	 [TypeConverter(typeof(PropertySorter))]
    public abstract class PasteStrategyBase : PasteStrategy
	{
        /// <summary>
        /// None turns readback off; each other value selects the matching ConnectorRuntime
        /// comparison, both in generated code and in PerformConfirm.
        /// </summary>
        public enum ConfirmMethods { None, Exact, IgnoreCase, IgnoreCaseLetterDigitOnly }

		private ConfirmMethods _confirmMethod;
        private int _confirmDelay;
		private bool _focus;
		private bool _blockCheck;

		public PasteStrategyBase()
		{ 
		}

		public PasteStrategyBase(ICWizManager manager) : base(manager)
		{ 
		}

		/// <summary>
		/// True for any method but None; gates emission of the Confirm override in
		/// GetSupportingMethods.
		/// </summary>
		private bool Confirm
		{ 
			get 
			{ 
				return ConfirmMethod != ConfirmMethods.None;
			}
		}

		[Description("After pasting, a readback confirmation can be performed to insure correct data transfer.  This defines the method used to compare the values.")]
		[Browsable(true)]
		[DefaultValue(ConfirmMethods.None)]
		[PropertyOrder(1)]
        public virtual ConfirmMethods ConfirmMethod 
		{
			get 
			{ 
				return _confirmMethod;
			}
			set 
			{ 
				_confirmMethod = value;
				// Switching to None clears the delay to 0; picking another method afterwards does
				// not bring back the earlier delay.
				if (value == ConfirmMethods.None)
				{
                    ConfirmDelay = 0;
				}
			}
		}

        [Description("If confirming, this integer represents the delay in milliseconds prior to performing readback.")]
		[Browsable(true)]
		[DefaultValue(0)]
		[PropertyOrder(2)]
        public virtual int ConfirmDelay
		{ 
			get 
			{ 
				return _confirmDelay;
			}
			set 
			{ 
                _confirmDelay = value;
			}
		}

		[Description("If true, attempts to give focus to the snippet prior to pasting.")]
		[Browsable(true)]
		[DefaultValue(false)]
		[PropertyOrder(3)]
		public virtual bool Focus
		{ 
			get 
			{ 
				return _focus;
			}
			set 
			{ 
				_focus = value;
			}
		}

		[Description("Prompts user prior to paste if node is invisible, readonly or not available")]
		[Browsable(true)]
		[DefaultValue(false)]		
		[PropertyOrder(0)]
		public virtual bool BlockCheck
		{ 
			get 
			{ 
				return _blockCheck;
			}
			set 
			{ 
				_blockCheck = value;
			}
		}

		public override string GetCode()
		{
			string code = "";
            // Focus comes before the block check, the same order PerformBlockCheck uses; with
            // Focus true and BlockCheck false the result is just "SetFocus(screenLink);\n", and
            // with both false it is empty.
            code += Focus ? "SetFocus(screenLink);\n" : "";
			code += BlockCheck ? "PromptIfBlocked(screenLink);\n" : "";
			return code;
		}

		public override string GetSupportingMethods()
		{
			if (Confirm)
			{
				string code = "public override bool Confirm(string pasteData, ScreenLink screenLink)\n{\n";
                // A zero delay emits no Sleep line; ConfirmDelay 500 emits
                // "\tSystem.Threading.Thread.Sleep(500);\n" ahead of the return.
                code += ConfirmDelay != 0 ? String.Format("\tSystem.Threading.Thread.Sleep({0});\n", ConfirmDelay):"";
				switch (ConfirmMethod)
				{
					case ConfirmMethods.Exact: 
						code += "\treturn ConfirmExact(pasteData, Extract(screenLink));\n";
						break;
					case ConfirmMethods.IgnoreCase: 
						code += "\treturn ConfirmIgnoreCase(pasteData, Extract(screenLink));\n";
						break;
					case ConfirmMethods.IgnoreCaseLetterDigitOnly: 
						code += "\treturn ConfirmIgnoreCaseLetterDigitOnly(pasteData, Extract(screenLink));\n";
						break;
				}
				code += "\n}";
				return code;
			}
			return "";
		}

		public override string Test()
		{
			// A null result from the data prompt returns an empty string and nothing is pasted.
			string data = PasteDataForm.Edit();
			Application.DoEvents();
			if (data == null)
			{
				return "";
			}
			// Focus and block check run before Paste and the readback after it, mirroring the
			// order of the generated code.
			PerformBlockCheck();
			Paste(data);
			PerformConfirm(data);
			return "Paste attempt concluded.  Check the snippet for data";
		}

		/// <summary>
		/// Sleeps ConfirmDelay milliseconds on the calling thread, extracts the current value and
		/// compares it with the pasted data; any mismatch throws, so a caller such as Test never
		/// reaches its success message.
		/// </summary>
		public void PerformConfirm(string data)
		{
			if (ConfirmMethod != ConfirmMethods.None)
			{
                Thread.Sleep(ConfirmDelay);
				string readBack = Manager.ExtractStrategy.Extract();
				bool ok = false;
				switch (ConfirmMethod)
				{
					case ConfirmMethods.IgnoreCase: 
						ok = ConnectorRuntime.ConfirmIgnoreCase(data, readBack);
						break;
					case ConfirmMethods.IgnoreCaseLetterDigitOnly: 
						ok = ConnectorRuntime.ConfirmIgnoreCaseLetterDigitOnly(data, readBack);
						break;
					case ConfirmMethods.Exact: 
						ok = ConnectorRuntime.ConfirmExact(data, readBack);
						break;
				}
				if (!ok)
				{
					// The message carries the readback text so the mismatch can be seen next to
					// what was pasted.
					throw new Exception("Confirm failed: readback value = \"" + readBack + "\"");
				}
			}
		}

		public void PerformBlockCheck()
		{
			// A runtime bound to Manager.RegWin and a ScreenLink made from Manager.NodeLink let
			// SetFocus and PromptIfBlocked run live, as the generated code would call them.
			TestConnectorRuntime crt = new TestConnectorRuntime();
			crt.SetRuntimeContext(Manager.RegWin);
			ScreenLink scrLink = Manager.NodeLink.CreateScreenLink(Manager.RegWin);
			if (Focus)
			{
				crt.SetFocus(scrLink);
			}
			if (BlockCheck)
			{
				crt.PromptIfBlocked(scrLink);
			}
		}
    }

    /// <summary>
    /// Concrete ConnectorRuntime with an empty description, used by PerformBlockCheck to call
    /// runtime methods outside a generated connector.
    /// </summary>
    public class TestConnectorRuntime : ConnectorRuntime
    {
        public override string GetDescription()
        {
            return "";
        }
    }

}
