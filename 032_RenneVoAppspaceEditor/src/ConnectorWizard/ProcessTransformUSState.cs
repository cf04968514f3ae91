using System;
using System.ComponentModel;

namespace RenneVo.AppspaceEditor.ConnectorWizard
{
    /// <summary>
    /// Transforms a US state between its name and its two-letter postal code.
    /// </summary>
    [TypeConverter(typeof(PropertySorter))]
    public abstract class ProcessTransformUSState : Process
    {
        private bool _toCode = true;

        public ProcessTransformUSState()
        {
        }

        public ProcessTransformUSState(ICWizManager manager)
            : base(manager)
        {
        }

        public override string Caption
        {
            get { return "Transform US State"; }
        }

        public override string Description
        {
            get { return "This process turns a US state name into its two-letter postal code, or a code into the name."; }
        }

        /// <summary>
        /// True to output the two-letter code, false to output the state name.
        /// </summary>
        [Browsable(true)]
        [Description("True outputs the two-letter postal code (\"New York\" becomes \"NY\"); false outputs the state name (\"NY\" becomes \"New York\").")]
        [DefaultValue(true)]
        public bool ToCode
        {
            get { return _toCode; }
            set { _toCode = value; }
        }

        public override string Perform(string data)
        {
            return TransformUSState(data, ToCode);
        }

        public override string GetCode()
        {
            return string.Format("data = TransformUSState(data, {0});", ToCode.ToString().ToLower());
        }

        public override string GetSupportingMethods()
        {
            return ConnectorWizard.GetEmbeddedCodeTemplate("ProcessTransformUSState.code");
        }

        /// <summary>
        /// Looks the data up by name or by code, ignoring case and surrounding blanks; data that is neither
        /// comes back unchanged.
        /// </summary>
        public static string TransformUSState(string data, bool toCode)
        {
            string[] states = {
                "AL", "Alabama", "AK", "Alaska", "AZ", "Arizona", "AR", "Arkansas", "CA", "California",
                "CO", "Colorado", "CT", "Connecticut", "DE", "Delaware", "DC", "District of Columbia",
                "FL", "Florida", "GA", "Georgia", "HI", "Hawaii", "ID", "Idaho", "IL", "Illinois",
                "IN", "Indiana", "IA", "Iowa", "KS", "Kansas", "KY", "Kentucky", "LA", "Louisiana",
                "ME", "Maine", "MD", "Maryland", "MA", "Massachusetts", "MI", "Michigan", "MN", "Minnesota",
                "MS", "Mississippi", "MO", "Missouri", "MT", "Montana", "NE", "Nebraska", "NV", "Nevada",
                "NH", "New Hampshire", "NJ", "New Jersey", "NM", "New Mexico", "NY", "New York",
                "NC", "North Carolina", "ND", "North Dakota", "OH", "Ohio", "OK", "Oklahoma", "OR", "Oregon",
                "PA", "Pennsylvania", "RI", "Rhode Island", "SC", "South Carolina", "SD", "South Dakota",
                "TN", "Tennessee", "TX", "Texas", "UT", "Utah", "VT", "Vermont", "VA", "Virginia",
                "WA", "Washington", "WV", "West Virginia", "WI", "Wisconsin", "WY", "Wyoming" };
            string key = data == null ? null : data.Trim();
            for (int i = 0; i < states.Length; i += 2)
            {
                if (string.Equals(key, states[i], StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(key, states[i + 1], StringComparison.OrdinalIgnoreCase))
                    return toCode ? states[i] : states[i + 1];
            }
            return data;
        }
    }
}
