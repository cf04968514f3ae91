/*
 * Lets the user pick a screen region by opening one DrawForm overlay on every monitor at once,
 * optionally hiding a parent window meanwhile. CreateZone starts the selection. The first overlay
 * to finish supplies Location in pixels; then all overlays close, OnClosed is raised, and the
 * parent is shown again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RenneVo.DMS
{
    public class ZoneSelector
    {       
        public event EventHandler OnClosed = null;
        
        bool IsHideParentWhenDrawing = true;
        IntPtr Handle = IntPtr.Zero;

        List<DrawForm> drawForms = new List<DrawForm>();

        /// <summary>
        /// Pixel rectangle of the last selection; its size is zero after an Escape cancel.
        /// </summary>
        public Rectangle Location { get; set; }

        public ZoneSelector()
        {
            Location = Rectangle.Empty;
            Handle = IntPtr.Zero;
            IsHideParentWhenDrawing = true;
        }

        public void CreateZone(IntPtr handle, bool hideParent = true)
        {
            IsHideParentWhenDrawing = hideParent;
            Handle = handle;

            if(IsHideParentWhenDrawing)
            {
                Win32.HideWindow(Handle);
            }

            drawForms.Clear();

            // Each overlay gets its monitor's pixel bounds and index, and DrawForm uses the index
            // to look up the same Screen again.
            for (int t = 0; t < Screen.AllScreens.Count(); t++)
            {
                Screen screen = Screen.AllScreens[t];

                var drawForm =  new DrawForm(screen.Bounds.Left, screen.Bounds.Top, screen.Bounds.Width, screen.Bounds.Height, t);

                drawForm.OnDrawFormClosed += drawForm_OnDrawFormClosed;

                // Lets a WPF window opened from a Windows Forms message loop receive keyboard
                // input, which the Escape cancel relies on.
                System.Windows.Forms.Integration.ElementHost.EnableModelessKeyboardInterop(drawForm);

                drawForms.Add(drawForm);

                drawForm.Show();
                drawForm.Focus();
            }
        }

        private void CloseDrawForms()
        {
            // A copy is walked so the list can be cleared before the forms close; this handler is
            // detached from each form before it closes.
            var forms = drawForms.ToList();
            drawForms.Clear();
            foreach(var drawForm in forms)
            {
                drawForm.OnDrawFormClosed -= drawForm_OnDrawFormClosed;
                drawForm.Close();
            }

            drawForms.Clear();
        }

        void drawForm_OnDrawFormClosed(object sender, EventArgs e)
        {
            Location = ((DrawForm)sender).GetDrawLocation();
            CloseDrawForms();

            if (OnClosed != null)
            {
                OnClosed(sender, e);
            }

            // The parent is shown again only after the OnClosed listeners have run.
            if (IsHideParentWhenDrawing)
            {
                Win32.ShowWindow(Handle);
            }
        }
    }
}
