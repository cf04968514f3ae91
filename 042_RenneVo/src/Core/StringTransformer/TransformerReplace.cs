/*
 * Replaces every occurrence of one string with another. Target and ReplaceWith can be edited in a
 * property grid.
 */
using System;
using System.ComponentModel;

namespace RenneVo.Core.StringTransformer
{
	public class TransformerReplace : Transformer
	{
		private string _target = "";
		private string _replaceWith = "";

		public override string Caption => "Replace Characters";

		public override string Description =>
			"Replace up to 3 substrings with others.  For example:  replace \".\" with \"-\" in phone number \"212.555.1212\" resulting in \"212-555-1212\"";

		public override string FullDescription => $"Replace all occurances of \"{Target}\" with \"{ReplaceWith}\"";

		/// <summary>
		/// Counts as valid when either field is set, even though an empty Target makes Perform
		/// return its input unchanged.
		/// </summary>
		public override bool Valid() => !string.IsNullOrEmpty(Target) || !string.IsNullOrEmpty(ReplaceWith);

		public override string Perform(string data)
		{
			if (data == null)
				return "";

			// String.Replace throws on an empty search string, so this case returns the input
			// unchanged.
			if (string.IsNullOrEmpty(Target))
				return data;

			return data.Replace(Target, ReplaceWith);
		}

		[Browsable(true)]
		[Description("The target string to replace.")]
		public string Target
		{
			get => _target;
			set => _target = value;
		}

		[Browsable(true)]
		[Description("The replacement value to use.")]
		public string ReplaceWith
		{
			get => _replaceWith;
			set => _replaceWith = value;
		}
	}
}
