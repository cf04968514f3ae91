/*
 * Pairs an integer value with a caption, which ToString returns, and tests whether the value is a
 * single bit found in another item's value.
 */
namespace LorveNor.UI.Input {
  public class MtFlagsTypeConverterItem {
    private string       m_Caption;
    private int          m_Value;


    public MtFlagsTypeConverterItem(int val,
                                    string caption) {
      m_Value = val;
      m_Caption = caption;
    }


    public bool IsFlag {
      // Clearing the lowest set bit leaves zero only for a single bit: 4 & 3 is 0, so 4 is a flag;
      // 6 & 5 is 4, so 6 is not; 0 also counts.
      get { return (m_Value & (m_Value - 1)) == 0; }
    }


    public bool IsMemberFlag(MtFlagsTypeConverterItem item) {
      return IsFlag && (m_Value & item.m_Value) == m_Value;
    }


    public override string ToString() {
      return m_Caption;
    }


    public int Value {
      get { return m_Value; }
    }
  }
}
