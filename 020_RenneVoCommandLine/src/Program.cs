/*
 * The entry point shows help when there are no arguments or the first one is /help. Otherwise it
 * parses every token as /NAME=VALUE, finds the command whose ID matches /command ignoring case,
 * checks that command's mandatory parameters, and returns its Process result as the exit code.
 * Every failure, including a bad token, an unknown command or a missing parameter, becomes an
 * exception that Main prints with a hint about /help and turns into exit code 500.
 */
using System;
using System.Linq;
using System.IO;
using System.Text;
using System.Reflection;
using System.Diagnostics;
using RenneVo.Core;

namespace RenneVo.CommandLine
{
    using System;
    using System.IO;
    using System.Text;
    using System.Reflection;
    using System.Diagnostics;
    using RenneVo.Core;

    class Program
    {
        static int Main(string[] args)
        {

            // This check runs before parsing because /help has no '=' and would fail the Arguments
            // pattern.
            if (args.Length == 0 || args[0].ToLower() == "/help")
            {
                ShowHelp();
                return 0;
            }

            Console.WriteLine("");

            try
            {
                Arguments a = new Arguments(args);

                if (!a.Exists("command"))
                {
                    // RaiseError always throws, so this path ends in the catch below with exit
                    // code 500.
                    Program.RaiseError("No commmand parameter was provided");
                    return 0;
                }


                string commandID = a.GetArgumentValueAsString("command", null);
                if (commandID == null)
                {
                    Program.RaiseError("No command parameter was provided");
                    return 0;
                }


                // validate the arguments
                bool error = false;
                // Both sides are lowercased before comparing, so /command=getstatus runs the
                // GetStatus command.
                foreach (Command c in Command.GetAll())
                {

                    if (c.ID.ToLower() == commandID.ToLower())
                    {

                        string[] mandatoryKeys = c.GetMandatoryParamKeys();

                        foreach (string key in mandatoryKeys)
                        {

                            // The first missing mandatory key throws through RaiseError, so
                            // Process never runs while any mandatory key is absent.
                            if (!a.Exists(key))
                            {
                                Program.RaiseError(
                                    "Mandatory parameters are missing for command " +
                                    c.ID);
                                error = true;
                                break;
                            }
                        }

                        if (!error)
                            return c.Process(a);

                    }
                }

                // Reached only when no command ID matched; this also throws and yields exit code
                // 500.
                Program.RaiseError("Invalid command:" + commandID);


            }
            catch (Exception X)
            {
                Console.WriteLine(
                    "Error: " + X.Message + 
                    "\r\n\r\nFor help, use command line argument \"/help\""
                    );

                return 500;
            }

            return 0;

        }

        private static void RaiseError(string message)
        {
            throw new Exception(message);
        }

        /// <summary>
        /// Prints the embedded Help.txt, then each command's ID, description and parameters, with
        /// descriptions wrapped and aligned after a 23-character label.
        /// </summary>
        private static void ShowHelp()
        {
            Console.WriteLine(GetEmbeddedFile("Help.txt"));

            Console.WriteLine("\r\n  AVAILABLE COMMANDS: \r\n");

            foreach (Command c in Command.GetAll())
            {
                Console.WriteLine("  -------------------------------------------------------------------------");
                Console.WriteLine("  Command:         {0}", c.ID);
                Console.WriteLine("  Description:     {0}", Program.ConvertToIndentedString(c.Description, 23));

                int i = 0;

                foreach (CommandParameter p in c.GetParameters())
                {
                    i++;

                    Console.WriteLine("");
                    Console.WriteLine("      Parameter:   {0}", p.ID);
                    Console.WriteLine("      Description: {0}", Program.ConvertToIndentedString(p.Description, 23));
                    Console.WriteLine("      Mandatory:   {0}\r\n", p.Mandatory);
                    
                }
            }
        }

        /// <summary>
        /// Wraps s to 80 - indent columns and pads each piece to fill one 80-character row, then
        /// joins the pieces with no newlines. The first piece is padded to 80 - indent because it
        /// follows a label of width indent; later pieces get indent leading spaces. With indent 23,
        /// pieces of 50 and 45 characters become 57 + 80 characters, which an 80-column console
        /// shows as an indented block. Pieces already at or past their width are not padded.
        /// </summary>
        public static string ConvertToIndentedString(string s, int indent)
        {

            string[] a = WordWrap.WrapToArray(s, 80 - indent);

            for (int i = 0; i < a.Length; i++)
            {
                if (i > 0)
                {
                    a[i] = new string(' ', indent) + a[i];

                    if (a[i].Length < 80)
                    {
                        a[i] += new string(' ', 80 - a[i].Length);
                    }
                }
                else
                {
                    if (a[i].Length < (80 - indent))
                    {
                        a[i] += new string(' ', 80 - indent - a[i].Length);
                    }
                }

            }

            StringBuilder b = new StringBuilder();

            foreach (string s2 in a)
            {
                b.Append(s2);
            }

            return b.ToString();
        }

        public static string GetEmbeddedFile(string fileName)
        {
            // The resource name is "RenneVo.CommandLine." plus fileName. A missing resource gives
            // a null stream, and the StreamReader constructor then throws.
            StreamReader sr = 
                new StreamReader(
                    System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(
                        "RenneVo.CommandLine." + fileName)
                    );

            return sr.ReadToEnd();
        }

    }
}
