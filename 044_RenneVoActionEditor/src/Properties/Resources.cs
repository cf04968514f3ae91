using System.Drawing;

namespace RenneVo.ActionEditor.Properties
{
	/// <summary>
	/// The script editor's toolbar images, embedded from the Resources folder.
	/// </summary>
	internal static class Resources
	{
		internal static Bitmap Keyboard => Load("Keyboard");
		internal static Bitmap Interface => Load("Interface");
		internal static Bitmap SampleCodeLib => Load("SampleCodeLib");
		internal static Bitmap Run => Load("Run");

		private static Bitmap Load(string name)
		{
			// A copy, because a bitmap read from a stream needs the stream for as long as it lives.
			using (var stream = typeof(Resources).Assembly.GetManifestResourceStream("RenneVo.ActionEditor.Resources." + name + ".png"))
			using (var bitmap = new Bitmap(stream))
			{
				return new Bitmap(bitmap);
			}
		}
	}
}
