/*
 * Reusable mouse event arguments recording the event type, the button involved, the buttons held,
 * the click count, the wheel delta, the position, the extended modifiers and the time. The full
 * Reset fills every field and clears Handled, while the short Reset changes only the type and
 * click count. The Mouse... properties test bits of the event type, and Alt, Control and Shift
 * test the left or right variants of the extended modifiers.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace LorveNor.UI.Input {
  public class MtMouseEventArgs : MtEventArgs {

    private MouseButtons  m_Button;
    private MouseButtons  m_ButtonsDown;
    private int           m_Clicks;
    private int           m_Delta;
    /// <summary>
    /// Treated as a bit set: MouseDown, MouseUp and the other tests each check one bit, so more
    /// than one of them can be true at once.
    /// </summary>
    private MtMouseEventTypes m_EventType;
    private bool          m_Handled;
    private MtKeyModifiers m_ModifiersEx;
    private int           m_X;
    private int           m_Y;
    private DateTime      m_EventTime;

    
    public MtMouseEventArgs()
      : base() {
    }


    public MtMouseEventArgs(MtMouseEventTypes type, MouseButtons mouseButton, MouseButtons mouseButtonsDown,
                            int clickCount, int wheelDelta, Point mousePos, MtKeyModifiers modifiers, DateTime time)
      : base() {
      Reset(type, mouseButton, mouseButtonsDown, clickCount, wheelDelta, mousePos, modifiers, time);
    }


    public MouseButtons Button {
      get { return m_Button; }
    }


    public MouseButtons ButtonsDown {
      get { return m_ButtonsDown; }
    }


    public MouseButtons ButtonsDownAfter {
      // Computed on each read from the button, the buttons held, and whether this is an Up event.
      get { return MtMouse.GetButtonsAfter(m_Button, m_ButtonsDown, m_EventType == MtMouseEventTypes.Up); }
    }


    public int Clicks {
      get { return m_Clicks; }
    }

    /// <summary>
    /// Memberwise copy, so a stored copy keeps its values when this instance is Reset for a later
    /// event.
    /// </summary>
    public MtMouseEventArgs Clone() {
      return (MtMouseEventArgs)MemberwiseClone();
    }


    public int Delta {
      get { return m_Delta; }
    }


    public MtMouseEventTypes EventType {
      get { return m_EventType; }
    }

    public bool MouseClick {
      get { return (m_EventType & MtMouseEventTypes.Click) != 0; }
    }


    public bool MouseDoubleClick {
      get { return (m_EventType & MtMouseEventTypes.DoubleClick) != 0; }
    }


    public bool MouseDown {
      get { return (m_EventType & MtMouseEventTypes.Down) != 0; }
    }


    public bool MouseMove {
      get { return (m_EventType & MtMouseEventTypes.Move) != 0; }
    }


    public bool MouseUp {
      get { return (m_EventType & MtMouseEventTypes.Up) != 0; }
    }


    public bool MouseWheel {
      get { return (m_EventType & MtMouseEventTypes.Wheel) != 0; }
    }


    public override bool Handled {
      get { return m_Handled; }
      set { m_Handled = value; }
    }

    public bool Alt {
      // True when either the left or the right Alt key is held; Control and Shift follow the same
      // rule.
      get { return (m_ModifiersEx & (MtKeyModifiers.LAlt|MtKeyModifiers.RAlt)) != 0; }
    }


    public bool Control {
      get { return (m_ModifiersEx & (MtKeyModifiers.LControl|MtKeyModifiers.RControl)) != 0; }
    }


    public Keys ModifierKeys {
      get { return MtKeyboard.GetModifiers(m_ModifiersEx); }
    }


    public MtKeyModifiers ModifierKeysEx {
      get { return m_ModifiersEx; }
    }


    public bool Shift {
      get { return (m_ModifiersEx & (MtKeyModifiers.LShift|MtKeyModifiers.RShift)) != 0; }
    }

    public Point MousePosition {
      // Builds a new Point from the stored coordinates on each read.
      get { return new Point(m_X, m_Y); }
    }


    public int X {
      get { return m_X; }
    }


    public int Y {
      get { return m_Y; }
    }


    /// <summary>
    /// Leaves the button, position, delta, modifiers and time as they were, so only the type and
    /// click count change; Handled is cleared.
    /// </summary>
    public void Reset(MtMouseEventTypes type, int clickCount) {
      m_EventType = type;
      m_Clicks = clickCount;
      m_Handled = false;
    }


    public void Reset(MtMouseEventTypes type, MouseButtons mouseButton, MouseButtons mouseButtonsDown,
                      int clickCount, int wheelDelta, Point mousePos, MtKeyModifiers modifiers, DateTime time) { 

      m_EventType = type;
      m_Button = mouseButton;
      m_ButtonsDown = mouseButtonsDown;
      m_Clicks = clickCount;
      m_Delta = wheelDelta;
      m_X = mousePos.X;
      m_Y = mousePos.Y;
      m_ModifiersEx = modifiers;
      m_EventTime = time;
      m_Handled = false;
    }


    public override string ToString() {
      return this.MouseText;
    }

    
    public string MouseText {
      get { return MtInputText.Current.GetText(this, MtInputTextTypes.Plain); }
    }


    public string GetText(MtInputTextTypes textType) {
      return MtInputText.Current.GetText(this, textType);
    }


    public DateTime EventTime {
      get { return m_EventTime; }
    }
  }
}
