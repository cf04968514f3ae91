/*
 * Supplies a button's on-screen rectangle by asking a connector, looked up by ID in the appspace
 * bound to the window, where the button belongs. On any failure it falls back to a fixed 25 by 25
 * rectangle at the origin.
 */
using RenneVo.ButtonLib.Btn;
using RenneVo.ButtonLib.Win32;
using RenneVo.Scripting.Connectors;
using System.Drawing;
using System.Windows.Forms;
using System;


namespace RenneVo.Core
{
    public class MagicButtonCustomLocator : IButtonLocator
    {
        private RegWin _regWin;
        private string _connectorID;

        public MagicButtonCustomLocator(RegWin rw, string connectorID)
        {
            _regWin = rw;
            _connectorID = connectorID;
        }

        public RECT GetLocation()
        {
            try
            {

                Connector con = _regWin.BoundToAppspace.Connectors.GetByKey(_connectorID);
                ConnectorRuntime cr = con.Runtime;
                cr.SetRuntimeContext(_regWin);
                Rectangle re = cr.CalculateButtonPosition(new ScreenLink(_regWin.GetRootNodeLink(), _regWin));
                // A result under 5 pixels in either dimension is treated as an error and takes the
                // same fallback path as any exception.
                if (re.Height < 5 || re.Width < 5)
                {
                    throw new Exception("fall to catch");
                }
                RECT r = new RECT();
                r.left = re.Left;
                r.right = re.Right;
                r.top = re.Top;
                r.bottom = re.Bottom;
                return r;
            }
            catch (Exception )
            {
                return new RECT() { left = 0, right = 25, top = 0, bottom = 25 };
            }
        }
    }
}
