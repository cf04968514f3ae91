using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LorveNor.UI.Input
{
	public class MtMouseControlHook : LorveNor.UI.Input.MtMouseAppHook
	{
		public MtMouseControlHook()
			: this(null, null)
		{
		}

		public MtMouseControlHook(System.Windows.Forms.Control control)
			: this(null, control)
		{
		}

		public MtMouseControlHook(LorveNor.UI.Input.MtAppHook appHook, System.Windows.Forms.Control control)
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
				// Null when the control is not yet placed on a form.
				return (control != null) ? control.FindForm() : null;
			}
		}

		public override LorveNor.UI.Input.MtHookScopes Scope
		{
			get { return LorveNor.UI.Input.MtHookScopes.Control; }
		}

		public override LorveNor.UI.Input.MtHookTypes Type
		{
			get { return LorveNor.UI.Input.MtHookTypes.MouseControl; }
		}
	}
}
