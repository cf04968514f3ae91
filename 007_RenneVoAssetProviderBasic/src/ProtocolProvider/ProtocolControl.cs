using System;
using System.Windows.Forms;
using RenneVo.Extensibility;

namespace RenneVo.AssetProviderBasic.ProtocolProvider
{
    /// <summary>
    /// Base for the selector and save-as controls that protocols return; subclasses are expected to
    /// override GetURL and IsOKEnabled, which throw here.
    /// </summary>
    public class ProtocolControl : UserControl
    {
        /// <summary> Occurs when the ready to be called status of the control changes.</summary> 
        public event EventHandler PPCStatusChanged;

        /// <summary>
        /// Subclasses call this whenever IsOKEnabled may have changed, so the host can refresh its
        /// OK button.
        /// </summary>
        public void FirePPCStatusChanged()
        {
            if (PPCStatusChanged != null) PPCStatusChanged(this, EventArgs.Empty);
        }

        /// <summary> Occurs when the ppc completes. </summary>
        public event EventHandler PPCComplete;

        public void FirePPCComplete()
        {
            if (PPCComplete != null) PPCComplete(this, EventArgs.Empty);
        }

        /// <summary> Gets URL. </summary>
        /// <returns>The url.</returns>
        public virtual string GetURL()
        {
            throw new NotImplementedException();
        }

        /// <summary> Gets a value indicating whether this object is OK enabled. </summary>
        /// <value> true if this object is OK enabled, false if not. </value>
        public virtual bool IsOKEnabled
        {
            get { throw new NotImplementedException(); }
        }

        /// <summary> Confirms overwriting an existing asset. </summary>
        /// <returns>true to overwrite.</returns>
        public virtual bool OverwriteConfirm()
        {
            // Default lets an overwrite go ahead without asking.
            return true;
        }
    }
}
