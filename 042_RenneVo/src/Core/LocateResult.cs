/*
 * Holds the outcome of locating a target: a rectangle and window handle for the target and another
 * pair for the main window, on top of the code and message kept by BaseResult. The four-value
 * constructor passes code 0 and an empty message to the base. The code-and-message constructor
 * leaves both rectangles empty and both handles at IntPtr.Zero.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;

namespace RenneVo.Core
{
    [Serializable]
	public class LocateResult: BaseResult
	{
	
		private Rectangle _targetRectangle;
		private Rectangle _mainWindowRectangle;
		private IntPtr _targetWindowHandle;
		private IntPtr _mainWindowHandle;

		/// <summary>
		/// Parameter-less constructor for XMLSerialization support
		/// </summary>
		public LocateResult()
		{
			
		}

		public LocateResult(Rectangle targetRectangle, IntPtr targetWindowHandle, Rectangle mainWindowRectangle, IntPtr mainWindowHandle) :
            base(0, "")
		{
            _targetRectangle = targetRectangle;
            _targetWindowHandle = targetWindowHandle;
            _mainWindowHandle = mainWindowHandle;
            _mainWindowRectangle = mainWindowRectangle;
		}

		public LocateResult(int resultCode, string resultMessage)
            : base(resultCode, resultMessage)
		{
			
		}

		/// <summary>
		/// Exposes the target rectangle under the plain name Rectangle, and Handle below likewise
		/// exposes the target window handle.
		/// </summary>
		public Rectangle Rectangle
		{
			get { return _targetRectangle; }
            set { _targetRectangle = value; }
		}

		public Rectangle MainWindowRectangle
		{
			get { return _mainWindowRectangle; }
            set { _mainWindowRectangle = value; }
		}

		public IntPtr Handle
		{
			get { return _targetWindowHandle; }
            set { _targetWindowHandle = value; }
		}

		public IntPtr MainWindowHandle
		{
			get { return _mainWindowHandle; }
            set { _mainWindowHandle = value; }
		}


	}
}
