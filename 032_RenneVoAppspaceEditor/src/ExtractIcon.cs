using System.Drawing;
using System.Windows.Forms;

namespace RenneVo.AppspaceEditor
{
	/// <summary>
	/// The icon a file (a program, or a file of a registered type) shows in the shell.
	/// </summary>
	public static class ExtractIcon
	{
		public static Icon GetIcon(string fileName, bool large)
		{
			Icon icon = Icon.ExtractAssociatedIcon(fileName);
			return large ? icon : new Icon(icon, SystemInformation.SmallIconSize);
		}
	}
}
