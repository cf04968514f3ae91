/*
 * Abstract base for input event arguments; each subclass must implement the Handled flag.
 */
using System;
using System.Windows.Forms;

namespace LorveNor.UI.Input {
  public abstract class MtEventArgs : EventArgs {

    public MtEventArgs() {
    }


    public abstract bool Handled { get; set; }
  }
}
