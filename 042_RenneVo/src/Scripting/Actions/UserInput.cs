using System;
using System.Collections.Generic;

namespace RenneVo.Scripting.Actions
{
    /// <summary>
    /// Prompt entry parameter
    /// </summary>
    public abstract class EditItem
    {      
        string _value;

        /// <summary>
        /// Value has changed    
        /// </summary>
        public EventHandler ValueChanged;


        /// <summary>
        /// Contstructor initializing
        /// </summary>
        /// <param name="label">Edit label</param>
        /// <param name="description">Description</param>
        /// <param name="value">Starting value</param>
        /// <param name="choices">List of possible choices (if combobox)</param>
        /// <param name="validator">Validator</param>
        /// <param name="mandatory">Non-empty string required</param>
        protected EditItem(string label, string description, string value, char? passwordChar, string[] choices, EditItemValidator validator, bool mandatory)
        {
            this.Mandatory = mandatory;
            this.Validator = validator;
            this.Label = label;
            this.Description = description;
            this.Value = value;
            this.Choices = choices;
            this.PasswordChar = passwordChar;
        }

        /// <summary>
        /// Mandatory Property
        /// </summary>
        public bool Mandatory
        {
            get;
            private set;
        }

        public char? PasswordChar { get; set; }
        
        /// <summary>
        /// Field Label
        /// </summary>
        public string Label { get; set; }

        /// <summary>
        /// Value
        /// </summary>
        public string Value
        {
            get { return _value; }

            set
            {
                _value = value;
                if (ValueChanged != null)
                    ValueChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Represents choices
        /// </summary>
        public string[] Choices { get; set; }

        /// <summary>
        /// Validator Method
        /// </summary>
        protected EditItemValidator Validator { get; set; }

        /// <summary>
        /// Description
        /// </summary>
        public string Description { get; private set; }

        /// <summary>
        /// Error message after Error property is true
        /// </summary>
        public string ErrorMessage { get; private set; }

        /// <summary>
        /// Is Error
        /// </summary>
        public bool IsError
        {
            get
            {
                // Reading IsError also sets ErrorMessage, so read it before ErrorMessage. An empty
                // optional value passes without running the validator.
                if (Mandatory && string.IsNullOrEmpty(Value))
                {
                    ErrorMessage = "This item is mandatory";
                    return true;
                }

                if (string.IsNullOrEmpty(Value) && !Mandatory)
                {
                    ErrorMessage = null;
                    return false;
                }


                string msg = null;
                // With no validator, any non-empty value is valid and the message is cleared.
                bool val = Validator != null && !Validator(Value, out msg);
                ErrorMessage = msg;
                return val;
            }
        }


    }

    /// <summary>
    /// Prompt Entry Parameter YesNo
    /// </summary>
    public class EditItemYesNo : EditItem
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="label">Label</param>
        /// <param name="description">Description</param>
        /// <param name="mandatory">Mandatory</param>
        public EditItemYesNo(string label, string description, bool? value, bool mandatory)
            : base(label, description, GetYesNoValue(value), null, new string[] { "Yes", "No" }, null, mandatory) { }


        /// <summary>
        /// Converts the yes/no to a string, Yes/No
        /// </summary>
        public static string GetYesNoValue(bool? b)
        {
            // Null gives null, so an unset mandatory yes/no fails the mandatory check.
            if (!b.HasValue) return null;
            if (b.Value) return "Yes";
            else return "No";
        }
    }

    public class EditItemChoice : EditItem
    {
        public EditItemChoice(string label, string description, string value, bool mandatory, string[] choices)
            : base(label, description, value, null, choices, null, mandatory) { }
    }

    /// <summary>
    /// Prompt Entry Parameter Text Edit
    /// </summary>
    public class EditItemText : EditItem
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="label">Field label</param>
        /// <param name="description">Description</param>
        /// <param name="value">Value</param>
        public EditItemText(string label, string description, string value)
            : base(label, description, value, null, null, null, true) { }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="label">Field label</param>
        /// <param name="description">Description</param>
        /// <param name="value">Value</param>
        /// <param name="mandatory">Mandatory</param>
        /// <param name="validator">Validator method</param>
        public EditItemText(string label, string description, string value, bool mandatory, EditItemValidator validator)
            : base(label, description, value, null, null, validator, mandatory) { }
    }


    public class EditItemRegex : EditItem
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="label">Field label</param>
        /// <param name="description">Description</param>
        /// <param name="value">Value</param>
        public EditItemRegex(string label, string description, string value, bool mandatory, string matchesRegexPattern, string validationErrorMessage)
            : base(label, description, value, null, null, null, mandatory)
        {
            MatchesRegexPattern = matchesRegexPattern;
            ValidationErrorMessage = validationErrorMessage;
            // Set after base construction because the validator is an instance method; the
            // starting value is not checked until IsError is read.
            Validator = ValidatorRegex;
        }

        string MatchesRegexPattern { get; set; }
        string ValidationErrorMessage { get; set; }

        public bool ValidatorRegex(string data, out string message)
        {       
            if (string.IsNullOrEmpty(data))
            {
                if (Mandatory)
                {
                    message = "Field is mandatory";
                    return false;
                }
                else
                {
                    message = null;
                    return true;
                }
            }

            try
            {
                // The pattern is not anchored, so a match anywhere passes. An invalid pattern
                // reports the regex error text.
                var match = System.Text.RegularExpressions.Regex.Match(data, MatchesRegexPattern);

                if (match.Success)
                {
                    message = null;
                    return true;
                }
            }
            catch (Exception e) 
            {
                message = e.Message;
                return false;
            }         
            message = ValidationErrorMessage;
            return false;
        }
    }


    /// <summary>
    /// Password 
    /// </summary>
    public class EditItemPassword : EditItem
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="label">Field label</param>
        /// <param name="description">Description</param>
        /// <param name="value">Value</param>
        /// <param name="mandatory">Mandatory</param>
        /// <param name="minLength">Minimum Length</param>
        public EditItemPassword(string label, string description, string value, bool mandatory, int minLength)
            : base(label, description, value, '*', null, null, mandatory)
        {            
            MinLength = minLength;
            Validator = PasswordValidator;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="label">Field label</param>
        /// <param name="description">Description</param>
        /// <param name="value">Value</param>
        /// <param name="mandatory">Mandatory</param>
        /// <param name="validator">Validator method</param>
        public EditItemPassword(string label, string description, string value, bool mandatory, EditItemValidator validator)
            : base(label, description, value, '*', null, null, mandatory) { Validator = validator; }

        /// <summary>
        /// Minimum Length
        /// </summary>
        public int MinLength { get; set; }

        /// <summary>
        /// Password Edit Item Validator
        /// </summary>
        /// <param name="value">Value</param>
        /// <param name="message">Output message</param>
        /// <returns>False if there is an error</returns>
        public bool PasswordValidator(string value, out string message)
        {
            if (string.IsNullOrEmpty(value))
            {
                if (Mandatory)
                {
                    message = "Password is mandatory";
                    return false;
                }
                else
                {
                    message = null;
                    return true;
                }
            }
            
            // MinLength of 0 or less allows any non-empty value.
            if(value.Length < MinLength)
            {
                message = "Password must be at least " + MinLength + " characters";
                return false;
            }
            message = null;
            return true;

        }
    }

    /// <summary>
    /// Int edit item
    /// </summary>
    public class EditItemInt : EditItem
    {
        int Min;
        int Max;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="label">Field label</param>
        /// <param name="description">Description</param>
        /// <param name="value">Value</param>
        /// <param name="mandatory">Mandatory</param>
        /// <param name="min">Minimum</param>
        /// <param name="max">Maximum</param>
        public EditItemInt(string label, string description, int? value, bool mandatory, int min, int max) : base(label, description, value.ToString(), null, null, null, mandatory)
        {
            Min = min;
            Max = max;
            Validator = ValidatorInt;
        }

        /// <summary>
        /// Int validator
        /// </summary>
        /// <param name="value">Value</param>
        /// <param name="message">Message out</param>
        /// <returns>False if there is an error</returns>
        public bool ValidatorInt(string value, out string message)
        {
            int iValue;
            // Parsing uses the current culture. Both bounds are inclusive; Min greater than Max
            // rejects every value.
            if(!int.TryParse(value, out iValue))
            {
                message = "Not a valid number (integer)";
                return false;
            }
            if (iValue >= Min && iValue <= Max)
            {
                message = null;
                return true;
            }
            message = "Number must be in range " + Min + " to " + Max;
            return false;
        }

    }


    /// <summary>
    /// Date edit item
    /// </summary>
    public class EditItemDate : EditItem
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="label">Field label</param>
        /// <param name="description">Description</param>
        /// <param name="value">Value</param>
        /// <param name="mandatory">Mandatory</param>
        public EditItemDate(string label, string description, DateTime? value, bool mandatory) : base(label, description, value.HasValue ? value.Value.ToString("d") : "", null, null, null, mandatory)
        {
            Validator = ValidatorDate;
        }

        /// <summary>
        /// Date validator
        /// </summary>
        /// <param name="value">Value</param>
        /// <param name="message">Message out</param>
        /// <returns>False if there is an error</returns>
        public bool ValidatorDate(string value, out string message)
        {
            DateTime dt;
            // Any culture-parsable date passes; there is no range check.
            if(!DateTime.TryParse(value, out dt))
            {
                message="Not a valid date";
                return false;
            }
            message=null;
            return true;
        }

    }


}
