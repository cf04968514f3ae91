/*
 * Event arguments that carry a raw message number with its WParam and LParam as integers, plus a
 * Handled flag. Reset refills all three values and clears Handled, so one instance can be reused.
 * Clone takes a memberwise copy.
 */
namespace LorveNor.UI.Input {
  public class MtRawEventArgs : MtEventArgs {

    private bool       m_Handled;
    private int        m_LParam;
    private int        m_Msg;
    private int        m_WParam;


    public MtRawEventArgs() 
      : base() {
    }


    public MtRawEventArgs(int m, int w, int l) 
      : base() {
      Reset(m, w, l);
    }


    public MtRawEventArgs Clone() {
      return (MtRawEventArgs)MemberwiseClone();
    }


    public override bool Handled {
      get { return m_Handled; }
      set { m_Handled = value; }
    }


    public int LParam {
      get { return m_LParam; }
    }


    public int Msg {
      get { return m_Msg; }
    }


    public void Reset(int m, int w, int l) {
      m_Msg = m;
      m_WParam = w;
      m_LParam = l;
      m_Handled = false;
    }


    public int WParam {
      get { return m_WParam; }
    }
  }
}
