/*
 * Reusable key event arguments that hold the key data with its modifier bits, the extended
 * modifiers, the typed character, and one flag word packing the event type together with the
 * Handled state. Reset overwrites every field, so one instance can be refilled for each event.
 * Text forms come from the current MtInputText.
 */
using System;
using System.Windows.Forms;

namespace LorveNor.UI.Input {

  public class MtKeyEventArgs : MtEventArgs {

    [Flags]
    private enum Flags : short {
      None          = 0x0000,
      EventTypeDown = 0x0001,
      EventTypePress = 0x0002,
      EventTypeUp    = 0x0004,
      EventTypes    = 0x000f,
      Handled       = 0x0010
    }
    
    private Flags         m_Flags;
    private char          m_KeyChar;
    private Keys          m_KeyData;
    private MtKeyModifiers m_ModifiersEx;


    public MtKeyEventArgs()
      : base() {
    }


    public MtKeyEventArgs(Keys data, MtKeyModifiers mods, char c, MtKeyEventTypes type)
      : base() {
      Reset(data, mods, c, type);
    }


    public MtKeyEventArgs Clone() {
      return (MtKeyEventArgs)MemberwiseClone();
    }


    public bool KeyDown {
      get { return EventType == MtKeyEventTypes.Down; }
    }


    public bool KeyPress {
      get { return EventType == MtKeyEventTypes.Press; }
    }


    public MtKeyEventTypes EventType {
      // Masks to the type bits, so the Handled bit never changes the reported type.
      get { return (MtKeyEventTypes)(m_Flags & Flags.EventTypes); }
    }


    public bool KeyUp {
      get { return EventType == MtKeyEventTypes.Up; }
    }


    public override bool Handled {
      get { return (m_Flags & Flags.Handled) != 0; }
      set {
        if (value) {
          m_Flags |= Flags.Handled;
        }
        else {
          m_Flags &= ~Flags.Handled;
        }
      }
    }


    public char KeyChar {
      get { return m_KeyChar; }
    }


    public Keys KeyCode {
      // Strips the modifier bits: Keys.Control | Keys.A gives Keys.A here, while Modifiers gives
      // Keys.Control.
      get { return m_KeyData & Keys.KeyCode; }
    }


    public Keys KeyData {
      get { return m_KeyData; }
    }


    public int KeyValue {
      // Includes the modifier bits, unlike KeyCode.
      get { return (int)m_KeyData; }
    }


    public bool Alt {
      get { return MtKeyboard.IsAlt(m_KeyData); }
    }


    public bool Control {
      get { return MtKeyboard.IsControl(m_KeyData); }
    }


    public Keys Modifiers {
      get { return m_KeyData & Keys.Modifiers; }
    }



    public MtKeyModifiers ModifiersEx {
      get { return m_ModifiersEx; }
    }


    public bool Shift {
      get { return MtKeyboard.IsShift(m_KeyData); }
    }


    public void Reset(Keys data, MtKeyModifiers mods, char c, MtKeyEventTypes type) {
      m_KeyData = data;
      m_ModifiersEx = mods;
      m_KeyChar = c;
      // The event type's numeric value becomes the whole flag word and replaces the previous
      // Handled bit. The next line then clears Handled explicitly, in case the type value had set
      // that bit.
      m_Flags = (Flags)type;
      this.Handled = false;
    }


    public override string ToString() {
      return this.KeyText;
    }


    public string KeyText {
      get { return MtInputText.Current.GetText(this, MtInputTextTypes.Plain); }
    }


    public string GetText(MtInputTextTypes textType) {
      return MtInputText.Current.GetText(this, textType);
    }
  }
}
