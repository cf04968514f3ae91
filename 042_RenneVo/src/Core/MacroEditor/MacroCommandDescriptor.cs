/*
 * Describes one macro command and turns it into the text inserted into a macro. GetSignature reads
 * the modifier keys currently held and, when the command has arguments, asks
 * MacroArgumentForm.Edit for their values. It then either passes those values to the Handler or
 * fills the '?' slots of SignatureTemplate in order, dropping separators around defaulted slots
 * and inserting modifier names. Descriptors sort by caption, and Clone gives the copy its own
 * argument objects.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;


namespace RenneVo.Core.MacroEditor
{
    public class MacroCommandDescriptor : ICloneable, IComparable
    {
        public delegate String SyntaxHandler(MacroArgument[] args);

        private SyntaxHandler _handler;
        private ArgStyles _argStyle;
        private Boolean _canBeModifiedWithKey;
        private string _caption;
        private string _description;
        private MacroArgument[] _arguments;
        private string _SignatureTemplate;

        /// <summary>
        /// In this handler-based form SignatureTemplate is empty, so a command without arguments
        /// yields an empty string from GetSignature. With arguments, the Handler builds the text.
        /// </summary>
        public MacroCommandDescriptor(string caption, string description, SyntaxHandler handler, Boolean canBeModifiedWithKey, MacroArgument[] args, ArgStyles argStyle)
        {
            Caption = caption;
            Description = description;
            Handler = handler;
            SignatureTemplate = "";
            Arguments = args;
            CanBeModifiedWithKey = canBeModifiedWithKey;
            ArgStyle = argStyle;            
        }

        public override string ToString()
        {
            return Caption;
        }

        public Int32 CompareTo(Object obj)
        {
            // Compares captions case-insensitively with the invariant culture; obj must be a
            // MacroCommandDescriptor or the cast throws.
            return StringComparer.Create(CultureInfo.InvariantCulture, true).Compare(Caption, ((MacroCommandDescriptor)obj).Caption);
        }

        /// <summary>
        /// Builds a command from a template string, with no arguments and ArgStyles.ArgsNone.
        /// </summary>
        public MacroCommandDescriptor(string caption, string description, string signature, bool canBeModifiedWithKey)
            : this(caption, description, signature, canBeModifiedWithKey, new MacroArgument[0], ArgStyles.ArgsNone)
        {
        }

        /// <summary>
        /// Leaves Handler null, so GetSignature substitutes the arguments into the template.
        /// </summary>
        public MacroCommandDescriptor(string caption, string description, string signature, bool canBeModifiedWithKey, MacroArgument[] args, ArgStyles argStyle)
        {
            Caption = caption;
            Description = description;
            SignatureTemplate = signature;
            Arguments = args;
            CanBeModifiedWithKey = canBeModifiedWithKey;
            ArgStyle = argStyle;
        }

        public SyntaxHandler Handler
        {
            get { return _handler; }
            set { _handler = value; }
        }

        public ArgStyles ArgStyle
        {
            get { return _argStyle; }
            set { _argStyle = value; }
        }

        public Boolean CanBeModifiedWithKey
        {
            get { return _canBeModifiedWithKey; }
            set { _canBeModifiedWithKey = value; }
        }

        public string Caption
        {
            get { return _caption; }
            set { _caption = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        
        public MacroArgument[] Arguments
        {
            get { return _arguments; }
            set { _arguments = value; }
        }

        public string SignatureTemplate
        {
           get { return _SignatureTemplate; }
           set { _SignatureTemplate = value; }
        }

        public string GetSignature()
        {
            // Spaces are stripped first, so the index arithmetic below finds separators directly
            // next to each '?'.
            String signature = SignatureTemplate.Replace(" ", "");

            // The modifier keys held at call time seed the dialog's checkboxes.
            bool ctrlKey = (Control.ModifierKeys & Keys.Control) != Keys.None;
            bool altKey = (Control.ModifierKeys & Keys.Alt) != Keys.None;
            bool shiftKey = (Control.ModifierKeys & Keys.Shift) != Keys.None;

            // Without arguments the template is returned as it is, with no modifiers, no
            // PreprocessIgnore removal and no trailing space.
            if (Arguments.Length == 0)
            {
                return signature;
            }
            
            MacroArgument[] filledArgs;
            // Cancelling the dialog yields null.
            if (!MacroArgumentForm.Edit(this, out filledArgs, ref ctrlKey, ref altKey, ref shiftKey))
                return null;

            //If a syntax handler is defined, call it now.
            if (Handler != null)
            {
                // The handler's result is returned directly, skipping the steps below, and
                // filledArgs is null when the user chose defaults.
                return Handler(filledArgs);
            }
            else
            {
                if (filledArgs != null)
                {
                    //Now substitue
                    foreach (MacroArgument arg in filledArgs)
                    {
                        //Do all arguments contain '?' in the syntax?
                        Int32 index = signature.IndexOf("?");
                        // Each argument fills the first remaining '?', so arguments map to slots
                        // in order. For "M:?,?" with "5" and then a value starting with "Default",
                        // the first gives "M:5,?". The second finds '?' at index 4 after a comma,
                        // and removing both characters gives "M:5".
                        if (index >= 0)
                        {
                            //yes we already checked for Arguments.Length == 0, so there are arguments.
                            if (arg.GetRealValue().StartsWith("Default")) //Don't insert "DefaultGTD"
                            {
                                //First Back up two characters and grab them for further processing.
                                String charBefore = signature.Substring((index - 1), 1);
                                // With "M:?,?" and the first value defaulted, ':' precedes and ','
                                // follows, so the '?' and the comma go, leaving "M:?" for the next
                                // argument. A lone "M:?" with a default loses both ':' and '?',
                                // giving "M".
                                String charAfter = signature.Substring((index + 1), 1);
                                
                                if (charBefore == ",") //Leading comma
                                {
                                    //Remove preceding comma and question mark
                                    signature = signature.Substring(0, (index - 1)) + signature.Substring((index + 1));
                                }
                                else if (charBefore == ":" && charAfter != ",") //Trailing sym group not the last one.
                                {
                                    //Remove both chars.
                                    signature = signature.Substring(0, (index - 1)) + signature.Substring((index + 1));
                                }
                                else if (charBefore == ":" && charAfter == ",") //Trailing sym group, not last one.
                                {
                                    //Remove the question mark and the following comma
                                    signature = signature.Substring(0, (index)) + signature.Substring((index + 2));
                                }
                            }
                            else
                            {
                                // A non-default value replaces only the '?' character.
                                signature = signature.Substring(0, (index)) + arg.GetRealValue() + signature.Substring((index + 1));
                            }
                        }
                    }
                }
                else
                {
                    //Remove Optionals
                    signature = signature.Replace(",", "");
                    // When defaults are chosen, every comma, '?' and colon in the whole signature
                    // is stripped, not only those around the slots.
                    signature = signature.Replace("?", "");
                    signature = signature.Replace(":", "");
                }


                if (CanBeModifiedWithKey)
                {
                    // Each name is inserted after the first character, so later insertions land in
                    // front: with all three keys set, "{Tab}" becomes "{Ctrl+Alt+Shift+Tab}".
                    if (shiftKey)
                    {
                        signature = String.Format("{0}{1}{2}", signature.Substring(0, 1), "Shift+", signature.Substring(1));
                    }
                    if (altKey)
                    {
                        signature = String.Format("{0}{1}{2}", signature.Substring(0, 1), "Alt+", signature.Substring(1));
                    }
                    if (ctrlKey)
                    {
                        signature = String.Format("{0}{1}{2}", signature.Substring(0, 1), "Ctrl+", signature.Substring(1));
                    }
                }
            }

            // Removes every {PreprocessIgnore:...} group, matching each one up to its first
            // closing brace.
            signature = Regex.Replace(signature, @"\{PreprocessIgnore:[^}]*?\}", "");

            // A single trailing space is appended on this path only.
            return signature + " ";
        }


        public object Clone()
        {
            // MemberwiseClone shares the handler, the strings and the other fields; only the
            // argument array and its elements are replaced by clones.
            MacroCommandDescriptor newMcd = (MacroCommandDescriptor)MemberwiseClone();
            List<MacroArgument> clonedArgs = new List<MacroArgument>();
            foreach (MacroArgument arg in Arguments)
                clonedArgs.Add((MacroArgument)arg.Clone());

            newMcd.Arguments = clonedArgs.ToArray();
            return newMcd;
        }
    }
}
