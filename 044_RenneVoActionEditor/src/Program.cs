using System;
using System.Windows.Forms;

namespace RenneVo.ActionEditor
{
	static class Program
	{
		/// <summary>
		/// The editor's entry point; the form's Load runs Init, which checks the licence and opens the arguments.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.Run(new ActionEditorForm());
		}
	}
}
