using System;
using System.Windows.Forms;

namespace RenneVo.MyCRM
{
	static class Program
	{
		/// <summary>
		/// The sample target program that the Commander starts from its Samples folder for demos.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new MainForm());
		}
	}
}
