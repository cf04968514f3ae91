/*
 * Type converter that accepts any source value unchanged and turns values into strings using the
 * given culture. Other target types are left to the base converter.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Globalization;

namespace LorveNor.UI.Input {
  public class MtObjectTypeConverter : TypeConverter {

    public MtObjectTypeConverter()
        : base() {
    }

    public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
      return true;
    }

    /// <summary>
    /// Returns the input object as it is; no parsing takes place.
    /// </summary>
    public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) {
      return value;
    }

    public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) {
      return destinationType == typeof(string) || base.CanConvertFrom(context, destinationType);
    }

    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
      string strVal;
      object val;

      if (destinationType == typeof(string)) {
        // A null value stays null instead of becoming an empty string.
        strVal = value == null ? null : Convert.ToString(value, culture);
        val = strVal;
      }
      else {
        val = base.ConvertTo(context, culture, value, destinationType);
      }

      return val;
    }
  }
}
