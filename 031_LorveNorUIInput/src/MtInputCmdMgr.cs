using System;
using System.Collections;
using System.Windows.Forms;

namespace LorveNor.UI.Input
{
	/// <summary>
	/// Helper class for input macro command management tasks.
	/// </summary>
	public class MtInputCmdMgr
	{
		private static ArrayList s_CmdRegistry;
		private static Hashtable s_CmdLookup;


		private MtInputCmdMgr()
		{
		}
		
		static MtInputCmdMgr()
		{
			Initialize();
		}

		private static void Initialize()
		{
			if (s_CmdRegistry == null)
			{
				s_CmdRegistry = new ArrayList();
				s_CmdLookup = new Hashtable();
				

				// Registration order is parse order, because ParseToken returns the first command
				// whose Parse accepts the token. The text command has to come after the whitespace
				// command.
				RegisterCommand(new MtCommentCmd());
				RegisterCommand(new MtUnknownCmd());
				RegisterCommand(new MtWhitespaceCmd());
				RegisterCommand(new MtTextCmd());	// this one MUST be after MtWhitespaceCmd registration
				RegisterCommand(new MtKeyCmd());
				RegisterCommand(new MtMouseCmd());
				RegisterCommand(new MtPauseCmd());
				RegisterCommand(new MtRunCmd());
				RegisterCommand(new MtWindowCmd());
				RegisterCommand(new MtBeepCmd());
				RegisterCommand(new MtSoundCmd());
			}
		}


		/// <summary>
		/// Gets an MtInputCmd by its type.
		/// </summary>
		/// <param name="cmdType">The Guid representing the command type to find.</param>
		/// <returns>Returns the MtInputCmd instance of the given command type.</returns>
		public static MtInputCmd GetCmd(Guid cmdType)
		{
			MtInputCmd cmd = null;
			object o = s_CmdLookup[cmdType];
			if ( (o != null) && (o is MtInputCmd) )
			{
				cmd = (MtInputCmd) o;
			}
			return cmd;
		}


		/// <summary>
		/// Registers a command so that it may be parsed properly from an object
		/// macro.
		/// </summary>
		/// <param name="command">An MtInputCmd instance.</param>
		public static void RegisterCommand(MtInputCmd command)
		{
			// Commands are keyed by Type, so a second registration of the same Type is ignored and
			// the first one registered wins.
			if ( (command != null) && (!s_CmdLookup.ContainsKey(command.Type)) )
			{
				s_CmdRegistry.Add(command);
				s_CmdLookup.Add(command.Type, command);
			}
		}


		/// <summary>
		/// Parses the specified macroToken, presumably returned from a MtMacroTokenizer.
		/// </summary>
		/// <param name="macroToken">A string token from a tokenized input macro.</param>
		/// <returns>An MtInputCmd instance associated with the token.</returns>
		public static MtInputCmd ParseToken(MtMacroToken macroToken)
		{
			MtInputCmd command = null;

			if (macroToken != null)
			{
				foreach (MtInputCmd cmd in s_CmdRegistry)
				{
					command = cmd.Parse(macroToken);
					if (command != null)
						break;
				}
				// no command was understood, create an unknown type
				if (command == null)
					command = new MtUnknownCmd(macroToken.OriginalText);
			}
			return command;
		}
	}
}
