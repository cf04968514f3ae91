/*
 * Replaces or adds a file as an embedded object inside an action file. It loads the action, drops
 * any embedded object whose ID matches the given id ignoring case, appends a new object built from
 * the file, and saves back to the same path. Exit code 0 means success, 1001 a load failure and
 * 1002 a save failure.
 */
using System;
using RenneVo.Core;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;


namespace RenneVo.CommandLine
{
    using System;

    /// <summary>
    /// this command embeds a file in an action.  if the embed file already exists, it will be overwritten.
    /// </summary>
    public class CommandActionEmbed:Command
    {
        public override string ID
        {
            get { return "ActionEmbed"; }
        }

        public override string Description
        {
            get { return "Embeds (or re-embeds) a file in a specified acion"; }
        }

        public override int Process(Arguments args)
        {

            // The result is discarded; the call is there for its throw when /action names no
            // existing file, which Main turns into exit code 500. The next call does the same for
            // /embed.
            args.GetArgumentValueAsFileInfo( "action", null);
            FileInfo embedFileInfo = args.GetArgumentValueAsFileInfo( "embed", null);
            string actionPath = args.GetArgumentValueAsString("action", null);
            string embedPath = args.GetArgumentValueAsString("embed", null);
            string id = args.GetArgumentValueAsString("id", null);

            RenneVo.Core.Action a; 

            try
            {
                a = RenneVo.Core.Action.LoadFromFile(actionPath);
            }
            catch ( Exception X )
            { 
                Console.WriteLine("Unable to open action file: " + X.Message );

                return 1001; 
            }

            EmbeddedObject newEO
                = EmbeddedObject.CreateFromFile(
                    id,
                    embedPath               
                    );

            // Rebuilding the list without matching IDs keeps the other objects in order and puts
            // the new one last. For example, IDs [Logo, data] with id "LOGO" become [data, LOGO].
            List<EmbeddedObject> eb = new List<EmbeddedObject>();

            foreach ( EmbeddedObject eo in a.EmbeddedObjects)
            { 
                if ( !string.Equals(eo.ID, id, StringComparison.OrdinalIgnoreCase))
                    eb.Add(eo);
            }

            eb.Add(newEO);

            a.EmbeddedObjects = eb.ToArray();

            try
            { 
                a.SaveLocally( actionPath);
            }
            catch ( Exception X )
            { 
                Console.WriteLine("Unable to save action file: " + X.Message );

                return 1002; 
            }

            Console.WriteLine("ActionEmbed: Success: {0} embedded in {1}", id, actionPath);

            return 0; // success!

        }

        public override CommandParameter[] GetParameters()
        {
            CommandParameter p1 = 
                new CommandParameter(
                    "action",
                    "path to the target action file.",
                    true
                    );

            CommandParameter p2 = 
                new CommandParameter(
                    "id",
                    "ID of the embedded file within the action. If this id exists it will be overwritten",
                    true);

            CommandParameter p3 = 
                new CommandParameter(
                    "embed",
                    "path to the file to be embedded.",
                    true);

            return new CommandParameter[] { p1, p2, p3 };
        }
    }
}
