using System;
using System.Collections.Generic;

namespace RenneVo.Core
{
	/// <summary>
	/// Breaks text into lines of at most a given width, at spaces where possible; a word longer than the width is cut.
	/// Existing line breaks are kept.
	/// </summary>
	public static class WordWrap
	{
		public static string Wrap(string text, int width)
		{
			return string.Join(Environment.NewLine, WrapToArray(text, width));
		}

		public static string[] WrapToArray(string text, int width)
		{
			var lines = new List<string>();
			if (string.IsNullOrEmpty(text))
				return lines.ToArray();

			width = Math.Max(1, width);
			foreach (var paragraph in text.Replace("\r\n", "\n").Split('\n'))
			{
				var line = "";
				foreach (var word in paragraph.Split(' '))
				{
					var rest = word;
					if (line.Length > 0 && line.Length + 1 + rest.Length <= width)
					{
						line += " " + rest;
						continue;
					}

					if (line.Length > 0)
						lines.Add(line);
					while (rest.Length > width)
					{
						lines.Add(rest.Substring(0, width));
						rest = rest.Substring(width);
					}
					line = rest;
				}
				lines.Add(line);
			}
			return lines.ToArray();
		}
	}
}
