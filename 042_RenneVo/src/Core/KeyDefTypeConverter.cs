/*
 * Type converter for KeyDef values that accepts only strings as a source type and renders values
 * to strings through ToString.
 */
namespace RenneVo.Core
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class KeyDefTypeConverter : TypeConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context,  Type sourceType)
		{
			return sourceType == typeof(string);
		}
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string))
			{
				// A null value shows as "None".
				if (value == null) 
					return "None";
				else
					return value.ToString();
			}
			return base.ConvertTo (context, culture, value, destinationType);
		}
	}
}
