/*
 * Turns an enum type into a XAML-usable array of members, each pairing an enum value with display
 * text. The constructor rejects null, the EnumType setter unwraps a nullable type and rejects
 * anything that is not an enum, and ProvideValue then builds one member per value, taking its text
 * from GetDescription.
 */
using System;
using System.Linq;
using System.Windows.Markup;

namespace TextScraperServiceForm
{
    public class EnumerationExtension : MarkupExtension
    {
        private Type _enumType = null;

        public EnumerationExtension(Type enumType)
        {
            if (enumType == null)
                throw new ArgumentNullException("enumType");

            EnumType = enumType;
        }

        public Type EnumType
        {
            get { return _enumType; }
            private set
            {
                if (_enumType == value)
                    return;

                // A nullable enum type is reduced to its underlying enum, so its values are listed
                // rather than rejected.
                var enumType = Nullable.GetUnderlyingType(value) ?? value;

                if (enumType.IsEnum == false)
                    throw new ArgumentException("Type must be an Enum.");

                _enumType = enumType;
            }
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            var enumValues = Enum.GetValues(EnumType);
 
            // Yields one EnumerationMember per value that Enum.GetValues returns, in that order.
            return (from object enumValue in enumValues
                    select new EnumerationMember
                    {
                        Description = GetDescription(enumValue),
                        Value = enumValue
                    }).ToArray();
        }

        private string GetDescription(object enumValue)
        {
            var descriptionAttribute = EnumType.GetField(enumValue.ToString())
                .GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false)
                .FirstOrDefault() as System.ComponentModel.DescriptionAttribute;

            // When the field has no DescriptionAttribute, the enum value's name is used as the
            // text.
            return descriptionAttribute != null
                ? descriptionAttribute.Description
                : enumValue.ToString();
        }

        public class EnumerationMember
        {
            public string Description { get; set; }
            public object Value { get; set; }
        }
    }
}
