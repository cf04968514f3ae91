using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LorveNor.UI.Input
{
	public class MtMouseFormHook : LorveNor.UI.Input.MtMouseAppHook
	{
		private Form m_Form = null;

		public MtMouseFormHook()
			: this(null, null)
		{
		}

		public MtMouseFormHook(Form frm)
			: this(null, frm)
		{
		}

		public MtMouseFormHook(LorveNor.UI.Input.MtAppHook appHook, Form frm)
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
			get { return m_Form; }
			set
			{
				// Also sets Control, so disposing the form uninstalls this hook.
				m_Form = value;
				this.Control = value;
			}
		}

		public override LorveNor.UI.Input.MtHookScopes Scope
		{
			get { return LorveNor.UI.Input.MtHookScopes.Form; }
		}

		public override LorveNor.UI.Input.MtHookTypes Type
		{
			get { return LorveNor.UI.Input.MtHookTypes.MouseForm; }
		}
	}
}
