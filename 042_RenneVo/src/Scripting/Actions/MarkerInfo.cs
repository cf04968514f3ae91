/*
 * A script-facing view of a Core.Marker together with the RegWinInfo it was found in. Properties
 * read through to the marker. GetScreenLink builds a ScreenLink from the marker's node link and
 * bound RegWin, which is how the marker serves as an IScreenLinkProvider.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using RenneVo.Scripting.Connectors;

namespace RenneVo.Scripting.Actions
{
    public class MarkerInfo : IScreenLinkProvider
    {
        private readonly Core.Marker _marker;

        private readonly ActionContext _context;
        private readonly RegWinInfo _regWin;

        internal MarkerInfo(Core.Marker marker, RegWinInfo rw, ActionContext context)
        {
            _regWin = rw;
            _marker = marker;
            _context = context;
        }

        public override string ToString()
        {
            return _marker.ID;
        }

        public string Description
        {
            get { return _marker.Description; }
        }

        public string Condition
        {
            // The text form of the marker's node validator, so the result depends on that type's
            // ToString.
            get { return _marker.NodeValidator.ToString(); }
        }

        public string Type
        {
            get { return _marker.Type.ToString(); }
        }

        public string Key
        {
            get { return _marker.Key; }
        }

        public string ID
        {
            get { return _marker.ID; }
        }

        public Rectangle Location
        {
            get { return _marker.GetRectangle(); }
        }

        public ScreenLink GetScreenLink()
        {
            try
            {
                // Any failure is rethrown as a plain Exception holding only the original message;
                // the original is not attached as the inner exception.
                return new ScreenLink(_marker.GetNodeLink(), _marker.BoundToRegWin);
            }
            catch(Exception ex)
            {
                throw new Exception("MappingInfo.GetScreenLink exception: " + ex.Message);   
            }

            
        }

        public RegWinInfo RegWinInfo { get { return _regWin; } }
    }
}
