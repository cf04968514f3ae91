/*
 * Base user control for the protocol pages returned as selector and save-as controls. Subclasses
 * override GetURL, IsOKEnabled and OverwriteConfirm, whose defaults are null, disabled and
 * allowed. They raise PPCStatusChanged when those answers may change, and PPCComplete when the
 * user has finished.
 */
using System;
using System.Windows.Forms;

namespace RenneVo.AssetProviderAlvaDor.ProtocolProvider
{
  public class ProtocolControl : UserControl
  {
    #region Status changed event

    public event EventHandler PPCStatusChanged;

    public void FirePPCStatusChanged()
    {
      if (PPCStatusChanged != null)
      {
        PPCStatusChanged(this, EventArgs.Empty);
      }
    }
    #endregion

    #region Tell Container we have finished

    public event EventHandler PPCComplete;

    public void FirePPCComplete()
    {
      if (PPCComplete != null)
      {
        PPCComplete(this, EventArgs.Empty);
      }
    }
    #endregion

    public virtual string GetURL()
    {
      return null;
    }

    public virtual bool IsOKEnabled
    {
      get { return false; }
    }

    public virtual bool OverwriteConfirm()
    {
      return true;
    }
  }
}
