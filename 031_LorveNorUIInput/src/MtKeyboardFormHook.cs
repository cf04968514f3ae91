/*
 * Keyboard hook that works through the application hook and is tied to one form. The form is
 * stored here and also passed to Control, so the base class uninstalls the hook when the form is
 * disposed.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace LorveNor.UI.Input
{
	[
	ToolboxBitmap(typeof(LorveNor.UI.Input.MtKeyboardFormHook), "Art.KeyboardHook.bmp")
	]
	public class MtKeyboardFormHook : LorveNor.UI.Input.MtKeyboardAppHook
	{
    // Persistent Properties
    private Form m_Form = null;

		public MtKeyboardFormHook()
      : this(null, null)
		{
		}

		public MtKeyboardFormHook(Form frm)
      : this(null, frm)
		{
		}

		public MtKeyboardFormHook(LorveNor.UI.Input.MtAppHook appHook, Form frm)
      : base(appHook)
		{
      this.Form = frm;
		}

		[
		Category("Data"), 
		Description("Form that is being monitored by this hook."),
		DefaultValue(null)
		]
		public Form Form 
		{
			get
			{
				return m_Form;
			}
			set
			{ 
        m_Form = value; 
				// Also moves the Disposed subscription to the new form, or removes it when value
				// is null.
				this.Control = value;
			}
		}

		public override LorveNor.UI.Input.MtHookScopes Scope
		{
			get
			{
				return LorveNor.UI.Input.MtHookScopes.Form;
			}
		}

		public override LorveNor.UI.Input.MtHookTypes Type
		{
			get
			{
				return LorveNor.UI.Input.MtHookTypes.KeyboardForm;
			}
		}
	}
}
