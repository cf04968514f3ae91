/*
 * Extracts one named part of a postal address from multiline text. Perform turns the
 * TargetComponent enum value into its name and passes it, with the line separator chosen by
 * NewLineMarker, to the static GetAddressComponent. That method builds an AddressParser over the
 * text and the separator, then returns the parser property that matches the name. Both settings
 * are plain fields set through the public properties, and nothing is kept between calls, so each
 * Perform parses the text afresh.
 */
using RenneVo.Scripting.Utilities;
using System;
using System.ComponentModel;

namespace RenneVo.Core.StringTransformer
{
    public class TransformerAddressComponentFilter : Transformer
    {
        private NewLineMarkers _newLineMarker;
        private AddressComponents _targetComponent;


    
        /// <summary>
        /// A null input throws at the ToString call, before any parsing. The component travels as
        /// its enum name, so each AddressComponents name must match a case label in
        /// GetAddressComponent exactly, or the call ends in that method's default throw.
        /// </summary>
        public override string Perform(string data)
        {
            return GetAddressComponent(data.ToString(), _targetComponent.ToString(), NewLineMarkerChars);
        }

        public override string Caption
        {
            get
            {
                return "Address Component Filter";
            }
        }

        public override string Description
        {
            get
            {
                return "Filters an address component (City, State, etc...) from a multiline string containing a complete address.  The string must be formatted AddressLine1 / AddressLine2 / City, State Zip / Country.";
            }
        }

        public override string FullDescription
        {
            get
            {
                return string.Format("Find and filter out the \"{0}\" component", TargetComponent.ToString());
            }
        }

        public override bool Valid()
        {
            return true;
        }

        /// <summary>
        /// Maps the chosen marker to its literal characters. A value other than the three listed
        /// ones throws NotImplementedException, and that exception comes out of Perform.
        /// </summary>
        private string NewLineMarkerChars
        {
            get
            {
                switch (NewLineMarker)
                {
                    case NewLineMarkers.CrLf:
                        {
                            return "\r\n";
                        }

                    case NewLineMarkers.Cr:
                        {
                            return "\r";
                        }

                    case NewLineMarkers.Lf:
                        {
                            return "\n";
                        }

                    default:
                        {
                            throw new NotImplementedException();
                        }
                }
            }
        }

        /// <summary>
        /// DefaultValue only tells designers which value counts as the default. The backing field
        /// has no initializer, so it starts at the enum's zero value.
        /// </summary>
        [DefaultValue(NewLineMarkers.CrLf)]
        [Description("The character(s) that are used to seperate new lines, such as Carriage Return (Cr) or Carriage Return / Line Feed (CrLf).")]
        public NewLineMarkers NewLineMarker
        {
            get
            {
                return _newLineMarker;
            }

            set
            {
                _newLineMarker = value;
            }
        }

        /// <summary>
        /// Matching is on exact, case-sensitive strings. For example, "City" returns the parser's
        /// City, while "city" falls to the default case and throws. The parser is built before the
        /// switch, so the text is parsed even when the name is then rejected.
        /// </summary>
        public static string GetAddressComponent(string data, string targetComponent, string newLineMarker)
        {
            var tmpAa2 = new AddressParser(data, newLineMarker);
            switch (targetComponent)
            {
                case "Line1":
                    {
                        return tmpAa2.Line1;
                    }

                case "Line2":
                    {
                        return tmpAa2.Line2;
                    }

                case "City":
                    {
                        return tmpAa2.City;
                    }

                case "State":
                    {
                        return tmpAa2.State;
                    }

                case "Zip":
                    {
                        return tmpAa2.Zip;
                    }

                case "Country":
                    {
                        return tmpAa2.Country;
                    }

                default:
                    {
                        throw new Exception("Invalid target component string");
                    }
            }
        }

        [Description("The address components to be filtered.")]
        [Browsable(true)]
        [DefaultValue(AddressComponents.Line1)]
        public AddressComponents TargetComponent
        {
            get
            {
                return _targetComponent;
            }

            set
            {
                _targetComponent = value;
            }
        }
    }
}
