/*
 * Represents a macro comment. Parse turns a command token whose original text starts with the
 * comment prefix into a command holding the rest of that text. GetText rebuilds the command by
 * placing the prefix and the comment between the command begin and end texts. The static helpers
 * reuse one shared instance to format text, and InsertCmd puts that text into a TextBox with the
 * comment part selected.
 */
using System;
using System.Windows.Forms;

namespace LorveNor.UI.Input
{
	public class MtCommentCmd : MtInputCmd
	{
		private Guid s_Type = new Guid("079EDD45-7F92-40cc-A670-41746B24E1D3");
		private string m_Comment;
		private static MtCommentCmd s_Cmd;

		public MtCommentCmd() {}
		public MtCommentCmd(string commentText) { m_Comment = commentText; }

		public string Comment
		{
			get { return m_Comment; }
			set { m_Comment = value; }
		}

		/// <summary>
		/// A comment has no effect when the macro runs, so execution does nothing.
		/// </summary>
		protected override void ExecuteDerived(MtMacro macro)
		{
		}

		public static void InsertCmd(string commentText, TextBox textBox)
		{
			if (textBox != null)
			{
				string s = GetText(commentText, MtInputTextTypes.Command);
				int cmdSelectionLength = (commentText == null) ? 0 : commentText.Length;
				// Finds where the comment starts inside the formatted text so that InsertCmdText
				// can select it for editing. A null or empty comment gives -1, which leaves
				// nothing selected.
				int cmdSelectionStart = (cmdSelectionLength == 0) ? -1 : s.IndexOf(commentText);
				MtInputCmd.InsertCmdText(s, textBox, cmdSelectionStart, cmdSelectionLength);
			}
		}
		
		public override MtInputCmd Parse(MtMacroToken macroToken)
		{
			MtInputCmd command = null;
			if ( (macroToken != null) && (macroToken.IsCommand) )
			{
				string originalText = macroToken.OriginalText;
				string commentPrefix = MtInputText.Current.GetText(MtInputTextEntries.CommandComment, MtInputTextTypes.Command);
				if ( (originalText != null) && (originalText.Length > 0) && (commentPrefix != null) && (commentPrefix.Length > 0) &&
					(MtInputUtils.StartsWith(originalText, commentPrefix)) )
				{
					// Everything after the prefix becomes the comment. For example, with a
					// one-character prefix and original text of length 5, startIndex is 1 and the
					// last four characters are kept.
					int startIndex = commentPrefix.Length;
					command = new MtCommentCmd(originalText.Substring(startIndex, originalText.Length - startIndex));
				}
			}
			return command;
		}

		/// <summary>
		/// Returns a string containing the appropriate input macro command string which identifies
		/// the comment as being a comment. Typically this takes the form similar to
		/// "{;Comment goes here}".
		/// </summary>
		public override string GetText(MtInputTextTypes textType)
		{
			MtInputText it = MtInputText.Current;
			return it.GetText(MtInputTextEntries.CommandBegin, textType) +
				it.GetText(MtInputTextEntries.CommandComment, textType) +
				Comment + it.GetText(MtInputTextEntries.CommandEnd, textType);
		}

		/// <summary>
		/// The shared s_Cmd has its Comment overwritten on every call and is never handed out. Only
		/// its formatted text is returned.
		/// </summary>
		public static string GetText(string commentText, MtInputTextTypes textType)
		{
			if (s_Cmd == null)
				s_Cmd = new MtCommentCmd();
			s_Cmd.Comment = commentText;

			return s_Cmd.GetText(textType);
		}

		public override Guid Type { get { return s_Type; } }
	}
}
