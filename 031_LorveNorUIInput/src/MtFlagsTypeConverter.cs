using System;
using System.Windows.Forms;

namespace LorveNor.UI.Input {
  /// <summary>
  /// The drop-down list of MtFlagsUIEditor: one check box for each single flag of a [Flags] enum.
  /// </summary>
  public class MtFlagsTypeConverter : CheckedListBox {
    private Type m_EnumType;

    public MtFlagsTypeConverter()
      : base() {
      CheckOnClick = true;
    }


    /// <summary>
    /// Setting lists the flags of the value's type, checked when set in the value; getting
    /// combines the checked flags into a value of that type.
    /// </summary>
    public Enum EnumValue {
      get {
        int val;

        if (m_EnumType == null) {
          return null;
        }
        val = 0;
        foreach (MtFlagsTypeConverterItem item in CheckedItems) {
          val |= item.Value;
        }
        return (Enum)Enum.ToObject(m_EnumType, val);
      }
      set {
        MtFlagsTypeConverterItem valueItem;
        MtFlagsTypeConverterItem item;

        Items.Clear();
        m_EnumType = (value == null) ? null : value.GetType();
        if (value != null) {
          valueItem = new MtFlagsTypeConverterItem(Convert.ToInt32(value), value.ToString());
          // Combined values such as All, and None, get no check box of their own.
          foreach (object flag in Enum.GetValues(m_EnumType)) {
            item = new MtFlagsTypeConverterItem(Convert.ToInt32(flag), flag.ToString());
            if (item.IsFlag && item.Value != 0) {
              Items.Add(item, item.IsMemberFlag(valueItem));
            }
          }
        }
      }
    }
  }
}
