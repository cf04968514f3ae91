/*
 * Wraps a clickable screen item for action scripts. It exposes the item's ID, description, key,
 * location and parent RegWin, and it forwards single and double clicks. It also builds a
 * ScreenLink from the item's node link, so the item can serve as an IScreenLinkProvider for
 * snippet-style conditions. Failures from the click and link calls are rethrown as plain
 * exceptions with a method-specific prefix.
 */
using System;
using System.Drawing;
using RenneVo.Core;
using RenneVo.Scripting.Connectors;

namespace RenneVo.Scripting.Actions
{
public class ClickItInfo : IScreenLinkProvider
	{
		private readonly ClickIt _clickIt;
        private readonly ActionContext _context;
        private readonly RegWinInfo _regWin;

        internal ClickItInfo(Core.ClickIt clickIt, RegWinInfo regWin, ActionContext context)
		{
			_clickIt = clickIt;
            _context = context;
            _regWin = regWin;
		}

		public override string ToString()
		{
			return _clickIt.ID;
		}

        public void Click()
        {
            try
            {
                // The original exception is not kept as an inner exception, so only its message
                // reaches the caller.
                _clickIt.PerformClick(true);
            }
            catch (Exception ex)
            {
                throw new Exception("ClickItInfo.Click exception: " + ex.Message);
            }
        }

        public Rectangle Location
        {
            // Computed by the wrapped item on each read, so it follows the item if it moves.
            get { return _clickIt.GetRectangle(); }
        }

        public void DoubleClick()
        {
            try
            {
                _clickIt.PerformDoubleClick(true);
            }
            catch (Exception ex)
            {
                throw new Exception("ClickItInfo.DoubleClick exception: " + ex.Message);
            }
        }


        public string ID
        {
            get { return _clickIt.ID; }
        }

        public string Description
        {
            get { return _clickIt.Description; }
        }

        public string Key
        {
            get { return _clickIt.Key; }
        }

        public ScreenLink GetScreenLink()
        {
            try
            {
                // A new link is created on every call, built from the current node link and the
                // item's RegWin binding.
                return new ScreenLink(_clickIt.GetNodeLink(), _clickIt.BoundToRegWin);
            }
            catch (Exception ex)
            {
                throw new Exception("ClickItInfo.GetScreenLink exception: " + ex.Message);
            }
        }




        public RegWinInfo RegWinInfo
        {
            // The RegWin given at construction, stored without any check.
            get { return _regWin; }
        }
	}
}
