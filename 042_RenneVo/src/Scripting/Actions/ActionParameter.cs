using RenneVo.Core;

namespace RenneVo.Scripting.Actions
{
    /// <summary>
    /// Represents what is returned in the ActivateParameters method.  The value of this object is used
    /// as input and contains hooks for validation and formatting of presentation
    /// </summary>
    /// <remarks>
    /// ActionParameter can be created with an instance of this object where the formatter parameter is null
    /// (in such case, a string formatter will be used)
    /// </remarks>
    public class ActionParameter : Core.Scripting.ScriptParameter
    {
        internal ActionParameter() { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="id">ID of key parameter (label)</param>
        /// <param name="description">Description of parameter</param>
        /// <param name="value">Initial value</param>
        public ActionParameter(string id, string description, string value)
            : this(id, description, value, new ParameterFormatterString())
        { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="id">ID of key parameter (label)</param>
        /// <param name="description">Description of parameter</param>
        /// <param name="value">Initial value</param>
        /// <param name="formatter">Formatter method for validation and presentation</param>
        public ActionParameter(string id, string description, string value, ParameterFormatter formatter)
        {
            this.ID = id;
            this.Description = description;
            this.Value = value;
            // A null formatter falls back to the string formatter, as the class remarks say.
            Formatter = formatter ?? new ParameterFormatterString();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="id">ID of key parameter (label)</param>
        /// <param name="description">Description of parameter</param>
        /// <param name="value">Initial value</param>
        /// <param name="formatter">Formatter method for validation and presentation</param>
        /// <param name="userSpecific">Each user executing the bot will have to specify this parameter</param>
        /// <remarks>
        /// User specific parameters are never logged or stored on the service.  They must be specified by the user
        /// at execution time through manual storage into the Env table
        /// </remarks>
        public ActionParameter(string id, string description, string value, ParameterFormatter formatter, bool userSpecific)
        {
            this.ID = id;
            this.Description = description;
            this.Value = value;
            Formatter = formatter ?? new ParameterFormatterString();
            UserSpecific = userSpecific;
        }

        /// <summary>
        /// Parameter is specific to the executing user (only in the case of simulator execution)
        /// If so, then any stored value will be substituted for the default value that the
        /// action developer specified at design time
        /// </summary>
        public bool UserSpecific
        {
            get;
            set;
        }
    }
}
