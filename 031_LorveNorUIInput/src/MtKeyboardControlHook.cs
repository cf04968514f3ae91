/*
 * Keyboard hook that works through the application hook and is tied to one control. Setting
 * Control in the constructor subscribes to that control's Disposed event, so disposing the control
 * uninstalls the hook.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace LorveNor.UI.Input
{
	[
	ToolboxBitmap(typeof(LorveNor.UI.Input.MtKeyboardControlHook), "Art.KeyboardHook.bmp")
	]
	public class MtKeyboardControlHook : LorveNor.UI.Input.MtKeyboardAppHook
	{
		public MtKeyboardControlHook()
      : this(null, null)
		{
		}

		public MtKeyboardControlHook(System.Windows.Forms.Control control)
      : this(null, control)
		{
		}

		public MtKeyboardControlHook(LorveNor.UI.Input.MtAppHook appHook, System.Windows.Forms.Control control)
      : base(appHook)
		{
			this.Control = control;
		}

		[Browsable(false)]
		public System.Windows.Forms.Form Form
		{
			get
			{
				Control control = this.Control;
				if (control != null)
				{
					// Null when no control is set or when the control is not on a form.
					return (Form)control.FindForm();
				}
				return null;
			}
		}     

		public override LorveNor.UI.Input.MtHookScopes Scope
		{
			get
			{
				return LorveNor.UI.Input.MtHookScopes.Control;
			}
		}

		public override LorveNor.UI.Input.MtHookTypes Type
		{
			get
			{
				return LorveNor.UI.Input.MtHookTypes.KeyboardControl;
			}
		}
	}
}
