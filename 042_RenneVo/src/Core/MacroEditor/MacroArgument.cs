/*
 * Describes macro parameters for an editing GUI: each argument keeps a caption, a description and
 * the text shown to the user, and turns that text into the value passed to the macro. Every
 * assignment to DisplayValue, including the one in the base constructor, goes through the
 * subclass's IsValidDisplayValue. A rejected value raises a message box and leaves the previous
 * text in place. List arguments map a shown caption to its underlying value using case-insensitive
 * lookups, and their integer variants also accept bare numbers outside the list. Numeric arguments
 * check bounds only when Min or Max is nonzero, and return the shown text unchanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

namespace RenneVo.Core.MacroEditor
{
    //  MacroArgument: English-language declaration, for use in GUI,
    //  of parameter for StandardRecordedMacro
    public abstract class MacroArgument: ICloneable
    {
        private bool _LimitToList;
        private string _description;
        private string _caption;
        private string _displayValue;
	
        /// <summary>
        /// Assigning DisplayValue here runs the subclass's IsValidDisplayValue before the subclass
        /// constructor body has run, so fields the subclass sets afterwards (Choices, LimitToList,
        /// Min, Max) are still null, false or zero during this first check.
        /// </summary>
        public MacroArgument (
            string caption, 
            string description, 
            string displayValue) {
            Caption = caption;
            Description = description;
            DisplayValue = displayValue;
        }

        /// <summary>
        /// When set, list arguments reject text that matches no caption; list constructors set it
        /// after the base constructor, so the first DisplayValue assignment never sees it.
        /// </summary>
        public bool LimitToList {
            get {return _LimitToList;}
            set {_LimitToList = value;}
        }

        public string Description {
            get {return _description;}
            set {_description = value;}
        }

        public string Caption {
            get {return _caption;}
            set {_caption = value;}
        }

        public string DisplayValue {
            get {return _displayValue;}
            // An invalid value is reported only through a message box; the setter returns without
            // throwing, so callers cannot tell from the call whether the value was stored, and
            // after a rejected first assignment the text stays null.
            set {
                string dummy;
                if (!IsValidDisplayValue(value, out dummy)) {
                    MessageBox.Show(dummy, "Invalid Argument");
                    return;
                }
                _displayValue = value;
            }
        }

        //  Methods which descendents should implement

        public abstract bool IsValidDisplayValue (string value, out string message);

        /// <summary>
        /// By default there is no list of offered values; list arguments override this with their
        /// choice captions.
        /// </summary>
        public virtual string[] GetDisplayValueList (
            ) {
            return new string[0];
        }

        /// <summary>
        /// Produces the string actually passed to the macro from the current DisplayValue.
        /// </summary>
        public abstract string GetRealValue (
            );

        /// <summary>
        /// MemberwiseClone makes a shallow copy, so reference fields such as the Choices list of a
        /// list argument are shared between the original and the clone.
        /// </summary>
        public object Clone () {
            return this.MemberwiseClone();
        }

    }

    //
    //  MacroArgumentChoice
    //
    //  Describes a legal option for a macro argument, that isn't obvious from its display value.
    //
    public class MacroArgumentChoice {
        private string _caption;
        private string _value;
	
        /// <summary>
        /// With one argument the value doubles as its caption, so a choice built from "64" is shown
        /// and stored as "64".
        /// </summary>
        public MacroArgumentChoice (string value): this(value, value) {
        }

        public MacroArgumentChoice (string value, string caption) {
            Caption = caption;
            Value = value;
        }

        public virtual bool MustBeInList {
            get {
                return false;
            }
        }

        public string Caption {
            get {return _caption;}
            set {_caption = value;}
        }

        public string Value {
            get {return _value;}
            set {_value = value;}
        }


    }

    //
    //  MacroArgumentStringList: Describes an argument which is ALWAYS a string
    //
    //  These parameters are those where the underlying argument is NOT BASIC STRING FORMAT,
    //  but the value must be ONE OF THE LISTED STRING Choices, where:
    //    caption         is the description of such legal options, e.g., 'Hide Task Completed Toolbar'
    //    value           is the value of the parameter, e.g., '0'.
    //
    //  For example, if a parameter to a macro is expected in the form ('0', '1', '2'), and
    //  it's more readable to display this to the user in the form ('Never Hide', 'Always Hide',
    //  'Hide when overlay is hidden'), an argument is created for panel visibility (e.g.,
    //  a Task!Completed toolbar argument)
    //
    public class MacroArgumentStringList:  MacroArgument {

        /// <summary>
        /// Null-checked by every lookup because it is still null while the base constructor
        /// validates the default caption.
        /// </summary>
        private BindingList<MacroArgumentChoice> _choices;

        public MacroArgumentStringList (
            string caption, 
            string description, 
            bool constrainToList, 
            MacroArgumentChoice[] choices, 
            string defaultChoiceCaption):
            base (caption, description, defaultChoiceCaption) {

            // Choices is filled only after the base constructor has stored defaultChoiceCaption,
            // which the null list made valid, so the default is never checked against the list.
            Choices = new BindingList<MacroArgumentChoice>(choices);
            LimitToList = constrainToList;
        }

        /// <summary>
        /// Returns captions in list order for the GUI; the underlying values are not included.
        /// </summary>
        public override string[] GetDisplayValueList () {
            List<string> displayValues = new List<string>();
            foreach (MacroArgumentChoice choice in this.Choices) {
                displayValues.Add (choice.Caption);
            }
            return displayValues.ToArray();
        }

        public BindingList<MacroArgumentChoice> Choices {
            get {return _choices;}
            set {_choices = value;}
        }

        public MacroArgumentChoice GetChoiceByCaption (
            string caption) {

            if (Choices == null) {
                return null;
            }
            foreach (MacroArgumentChoice choice in Choices) {
                // Compares ignoring case and returns the first match, so "never hide" finds a
                // choice captioned "Never Hide"; with duplicate captions only the first is ever
                // found.
                if (string.Compare (choice.Caption, caption, true) == 0) {
                    return choice;
                }
            }
            return null;
        }

        public MacroArgumentChoice GetChoiceByValue (
            string value) {

            if (Choices == null) {
                return null;
            }
            foreach (MacroArgumentChoice choice in Choices) {
                // Same lookup as GetChoiceByCaption, but against the stored value instead of the
                // caption.
                if (string.Compare (choice.Value, value, true) == 0) {
                    return choice;
                }
            }
            return null;
        }

        /// <summary>
        /// With null Choices any text is valid; otherwise text that is no caption fails only when
        /// LimitToList is set. The message is null in the first case and an empty string on the
        /// last path.
        /// </summary>
        public override bool IsValidDisplayValue (string value, out string message) {
            if (Choices == null) {
                message = null;
                return true;
            }
            if (GetChoiceByCaption (value) == null && LimitToList) {
                message = "Invalid value: "+ value;
                return false;
            }
            message = "";
            return true;
        }

        public override string GetRealValue () {
            // When constrained, an unmatched DisplayValue maps to null rather than to the typed
            // text, unless this argument type accepts that text directly as valid.
            if (LimitToList) {
                // Example: with choice ("0", "Never Hide") and LimitToList set, DisplayValue
                // "Never Hide" yields "0"; for the integer subclasses an unmatched "7" passes
                // their check below and is returned as "7".
                MacroArgumentChoice choice = GetChoiceByCaption (DisplayValue);
                if (choice != null) {
                    return choice.Value;
                } else {
                    string unused;
                    return IsValidDisplayValue (DisplayValue, out unused) ? DisplayValue : null;
                }
            } else {
                // Unconstrained: a matching caption yields its value, and any other text,
                // including a raw value such as "0", is returned as typed.
                MacroArgumentChoice choice = GetChoiceByCaption (DisplayValue);
                if (choice != null) {
                    return choice.Value;
                }
                return DisplayValue;
            }

        }
    }

    //
    //  MacroArgumentStringListPlusInteger
    //
    //  Like MacroArgumentStringList, but interprets integers as direct values, which need not be
    //  one of the Choices described by the StringList
    //
    public class MacroArgumentStringListPlusInteger:  MacroArgumentStringList {

        public MacroArgumentStringListPlusInteger (
            string caption, 
            string description, 
            bool constrainToList, 
            MacroArgumentChoice[] choices, 
            string defaultChoiceCaption) :
            base (caption, description, constrainToList, choices, defaultChoiceCaption) {
        }

        /// <summary>
        /// The base check runs first, so a matching caption, null Choices or an unconstrained list
        /// accepts the text before any parsing; parsing matters only when LimitToList is set and
        /// the text is no caption, and it overwrites the base message.
        /// </summary>
        public override bool IsValidDisplayValue (string value, out string message) {
            if (base.IsValidDisplayValue(value, out message)) {
                return true;
            }

            try {
                // int.Parse throws on text such as "12.5" or "99999999999", which the catch turns
                // into a false result.
                int.Parse(value);
                message = null;
                return true;
            } catch {
                message = "Invalid integer: "+value;
                return false;
            }
        }
    }

    //
    //  MacroArgumentStringListPlusPositiveInteger
    //
    //  Like MacroArgumentStringList, but interprets POSITIVE integers as direct values, which
    //  need not be one of the Choices described by the StringList
    //
    public class MacroArgumentStringListPlusPositiveInteger:  MacroArgumentStringList {

        public MacroArgumentStringListPlusPositiveInteger (
            string caption, 
            string description, 
            bool constrainToList, 
            MacroArgumentChoice[] choices, 
            string defaultChoiceCaption) :
            base (caption, description, constrainToList, choices, defaultChoiceCaption) {
        }

        /// <summary>
        /// Same order as the integer variant, but zero and negatives fail: with no caption "0",
        /// text "0" gives "Invalid positive integer: 0", while "abc" gives "Invalid integer: abc".
        /// </summary>
        public override bool IsValidDisplayValue (string value, out string message) {
            if (base.IsValidDisplayValue(value, out message)) {
                return true;
            }

            try {
                if (int.Parse(value) > 0) {
                    message = null;
                    return true;
                } else {
                    message = "Invalid positive integer: "+value;
                    return false;
                }
            } catch {
                message = "Invalid integer: "+value;
                return false;
            }
        }
    }

    //
    //  A 'normal', numeric argument: 'Panel Optimize (64, 48, 32)'
    //
    public class MacroArgumentInteger: MacroArgument {
        private int _min;
        private int _max;

        /// <summary>
        /// The initial value is converted to text and validated while Min and Max are still zero,
        /// so it is accepted without a range check even if it lies outside min..max.
        /// </summary>
        public MacroArgumentInteger (
            string caption, 
            string description, 
            int value, 
            int min, 
            int max) :
            base (caption, description, value.ToString()) {
            Min = min;
            Max = max;
        }

        public int Min {
            get {return _min;}
            set {_min = value;}
        }

        public int Max {
            get {return _max;}
            set {_max = value;}
        }

        public override bool IsValidDisplayValue (string value, out string message) {
            try {
                int i = int.Parse(value);
                // Min and Max both zero means unbounded; otherwise the bounds are inclusive.
                // Example: Min 32 and Max 64 accept "48" and "64" but reject "16" with "Value must
                // be between 32 and 64".
                if (Min != 0 || Max != 0) {
                    if (i < Min || i > Max) {
                        message = string.Format ("Value must be between {0} and {1}",
                            Min, Max);
                        return false;
                    }
                }
  
                message = null;
                return true;
            } catch {
                message = "Invalid integer - "+value;
                return false;
            }
        }

        /// <summary>
        /// The shown text is passed on unchanged, so " 48" keeps its space, because int.Parse
        /// accepted the surrounding whitespace.
        /// </summary>
        public override string GetRealValue () {
            return DisplayValue;
        }
    }

    //
    //  MacroArgumentDouble
    //
    //  A float argument, e.g., slideshow durations
    //
    public class MacroArgumentDouble: MacroArgument {
        private double _min;
        private double _max;
        /// <summary>
        /// As with integers, the default is turned into text with the current culture and validated
        /// while Min and Max are zero, so no range check applies to it.
        /// </summary>
        public MacroArgumentDouble (
            string caption, 
            string description, 
            double value, 
            double min, 
            double max) :
            base (caption, description, value.ToString()) {
            Min = min;
            Max = max;
        }

        public double Min {
            get {return _min;}
            set {_min = value;}
        }

        public double Max {
            get {return _max;}
            set {_max = value;}
        }

        public override bool IsValidDisplayValue (string value, out string message) {
            try {
                double d = double.Parse(value);
                // Same zero-means-unbounded rule with inclusive limits; the bounds show at least
                // one decimal, so Min 0.5 and Max 10 read "between 0.5 and 10.0".
                if (Min != 0 || Max != 0) {
                    if (d < Min || d > Max) {
                        message = string.Format ("Value must be between {0:0.0###} and {1:0.0###}",
                            Min, Max);
                        return false;
                    }
                }
                message = null;
                return true;
            } catch {
                message = "Invalid floating point number  - "+value;
                return false;
            }
        }

        /// <summary>
        /// Returns the text as typed, in the current culture's number format, not a normalized
        /// number.
        /// </summary>
        public override string GetRealValue () {
            return DisplayValue;
        }
    }

    //
    //  A 'normal', string argument: 'Name', 'Value'
    //
    public class MacroArgumentString: MacroArgument {
        public MacroArgumentString (
            string caption, 
            string description, 
            string displayValue) :
            base (caption, description, displayValue) {
        }

        /// <summary>
        /// Any text, including null or empty, is valid, so assignments to DisplayValue never raise
        /// the message box.
        /// </summary>
        public override bool IsValidDisplayValue (string value, out string message) {
            message = null;
            return true;
        }

        public override string GetRealValue () {
            return DisplayValue;
        }

    }
}
