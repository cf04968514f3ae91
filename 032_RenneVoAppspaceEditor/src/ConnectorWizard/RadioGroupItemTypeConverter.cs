using System;
using System.ComponentModel;
using System.Globalization;


namespace RenneVo.AppspaceEditor.ConnectorWizard
{
	/// <summary>
	/// Provides a type converter that shows <see cref='RadioGroupItem'/>
	/// objects by their snippet ID.
	/// </summary>
	public class RadioGroupItemTypeConverter : ExpandableObjectConverter
	{
		/// <summary>
		/// <para>Gets a value indicating whether this converter can
		///    convert an object of the given source type.</para>
		/// </summary>
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) 
		{
			if (sourceType == typeof(string)) 
			{
				return true;  // string conversion allowed
			}
			return false;
		}
		

		/// <summary>
		/// <para> Converts the given item to its snippet ID.</para>
		/// </summary>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) 
		{
			if (destinationType == typeof(string)) 
			{
				// Shows the braced SnippetID, or "(new)" when SnippetID is null. value must be a
				// RadioGroupItem, or the cast throws.
				if (((RadioGroupItem)value).SnippetID != null)
				{
					return ((RadioGroupItem)value).SnippetID;
				}
				else
				{
					return "(new)";
				} 
			}
			// Other destination types go to ExpandableObjectConverter, which also lets property
			// grids expand the item's browsable properties.
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
