using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;

using RenneVo.Core;
using RenneVo.Logging;

using RenneVo.AccessibleObject;
using RenneVo.AccessibleObject.Java;

using RenneVo.SCARCommon;
using Utility = RenneVo.Core.Utility;
using RenneVo.Scripting.Actions;

namespace RenneVo.Scripting.Connectors
{
	/// <summary>
	/// Base class for scripted connectors. A connector needs SetRuntimeContext to be called before
	/// it uses the window, cache or ID helpers, because those all read the bound RegWin and fail
	/// while it is null.
	/// </summary>
	public abstract class ConnectorRuntime
	{
		private ClickIt _associatedClickIt;
		private Snippet _associatedSnippet;
		private bool _isRunningMacro;
		private RegWin _regWin;
		private RegWinScopedCache _regWinCache;

		public ConnectorRuntime()
		{
			// The cache keeps only a reference back to this runtime, so it always works on
			// whichever RegWin is bound at the time of the call, even one bound later.
			_regWinCache = new RegWinScopedCache(this);

			// The flags are ORed in so that any protocols the process already enables stay
			// enabled. A failure here is only logged and never stops construction.
			try
			{
				//enable TLS encryption regardless of machine policy
				System.Net.ServicePointManager.SecurityProtocol |= System.Net.SecurityProtocolType.Tls12 | System.Net.SecurityProtocolType.Tls11;
			}
			catch (Exception e)
			{
				Logger.Log("ActionEngine", "Failure setting TLS Settings: " + e.Message);
			}
		}

		/// <summary>
		/// Enables script writers to reset the global map associated with a RegWin
		/// </summary>
		public void ResetRegWin()
		{
			_regWin.ClearInstanceCaches();
		}

		/// <summary>
		/// Enables script writers to initiate a new scan of the current RegWin
		/// </summary>
		public void ReloadRegWin()
		{
			_regWin.Reload();
		}

		/// <summary>
		/// Reloads a sibling RegWin in the same appspace. An unknown ID and any error thrown by the
		/// reload are swallowed without notice.
		/// </summary>
		public void ReloadRegWin(string regWinID)
		{
			try
			{
				this._regWin.BoundToAppspace.RegWins[regWinID].Reload();
			}
			catch (Exception) { }
		}

		/// <summary>
		/// Enables script writers to pause the Script Engine thread
		/// </summary>
		/// <param name="sleepTimeInMS"></param>
		public void Sleep(int sleepTimeInMS)
		{
			Thread.Sleep(sleepTimeInMS);
		}

		/// <summary>
		/// Enables script writers to take an snap of a screen area to be used for OCR use.
		/// </summary>
		/// <param name="screenCoordinates"></param>
		/// <param name="cacheLifespanInSeconds"></param>
		/// <returns></returns>
		public object OCRScreenCapture(Rectangle screenCoordinates, int cacheLifespanInSeconds)
		{
			return SCARAccessor.Instance.ScreenSnap(screenCoordinates, TimeSpan.FromSeconds(cacheLifespanInSeconds), false);
		}

		/// <summary>
		/// Enables script writers to perform text recognition on an existing screen snap.
		/// </summary>
		/// <param name="screenCoordinates"></param>
		/// <param name="screenSnap"></param>
		/// <param name="scarInfoXml"></param>
		/// <returns></returns>
		public string OCRRecognizeText(Rectangle screenCoordinates, object screenSnap, string scarInfoXml)
		{
			// The snap is typed as object so scripts can hold it without referencing ScreenSnap.
			// Passing anything else fails here, before any recognition runs.
			if (!(screenSnap is ScreenSnap))
			{
				throw new Exception("Screensnap parameter is not of type ScreenSnap");
			}

			SCARInfoConverter ic;

			// Any parse failure is rethrown with a fixed message, so the inner exception and its
			// details are lost.
			try { ic = new SCARInfoConverter(scarInfoXml); }
			catch (Exception) { throw new Exception("SCARInfo deserialization failure"); }

			return SCARAccessor.Instance.RecognizeText(screenCoordinates, (ScreenSnap)screenSnap, ic.SCARInfo);
		}

		/// <summary>
		/// Enables script writers to perform text recognition by singaling a screen snap and performing recognition in a single function.
		/// </summary>
		/// <param name="coordinates"></param>
		/// <param name="scarInfoXml"></param>
		/// <returns></returns>
		public string OCRScreenCaptureAndRecognize(Rectangle coordinates, string scarInfoXml)
		{
			SCARInfoConverter ic;

			try { ic = new SCARInfoConverter(scarInfoXml); }
			catch (Exception) { throw new Exception("SCARInfo deserialization failure"); }

			// The snap's cache lifespan is fixed at five seconds in this path. Smoothing comes
			// from the SCARInfo, while OCRScreenCapture always leaves it on.
			ScreenSnap snap = SCARAccessor.Instance.ScreenSnap(coordinates, TimeSpan.FromSeconds(5), ic.SCARInfo.TurnOffSmoothing);
			return SCARAccessor.Instance.RecognizeText(coordinates, snap, ic.SCARInfo);
		}

		/// <summary>
		/// Enables script writers to produce a Rectangle representing the coordinates where an OCR-readable piece of text was found on screen.
		/// </summary>
		/// <param name="coordinates"></param>
		/// <param name="scarInfoXml"></param>
		/// <param name="text"></param>
		/// <returns></returns>
		public Rectangle OCRScreenLocate(Rectangle coordinates, string scarInfoXml, string text)
		{
			return new Rectangle();
		}

		/// <summary>
		/// Enables script writers to provide runtime information through a string
		/// </summary>
		/// <returns></returns>
		public virtual string GetDescription()
		{
			return "";
		}

		/// <summary>
		/// Enables script writers to get the IAccessible Java object from a handle
		/// </summary>
		/// <param name="handle">Window handle to convert to an IAccessible object</param>
		/// <returns></returns>
		public IAccessibleObject GetJABAccessibleObject(IntPtr handle)
		{
			return JABAccessibleObjectFactory.GetInstance().AccessibleObjectFromWindow(handle);
		}

		/// <summary>
		/// Enables script writers to capture a full screenshot of the current registration window
		/// </summary>
		/// <param name="redrawTarget">Target redraw engine</param>
		/// <returns></returns>
		public string ScrapeRegWin(int redrawTarget = 1)
		{
			// Captures the bounds of the RegWin's root node, so the whole registered window is
			// scraped.
			Rectangle loc = this._regWin.GetRootNodeLink().Location;
			return ScrapeRegWinAt(loc, redrawTarget);
		}

		/// <summary>
		/// Enables script writers to capture a screenshot of a specific area of the screen
		/// </summary>
		/// <param name="screenLocation"></param>
		/// <returns></returns>
		public string ScrapeRegWinAt(Rectangle screenLocation, int redrawTarget = 1)
		{
			// redrawTarget is cast straight to the enum, so an integer with no matching member is
			// passed on without any check.
			return ScreenScrape.ScrapeRegion((ScreenScrape.RedrawTarget)redrawTarget, screenLocation.X, screenLocation.Y, screenLocation.Width, screenLocation.Height, false);
		}

		/// <summary>
		/// Enables script writers to click on text in the target app
		/// </summary>
		/// <param name="text">Text to search for, will pass if this content if found anywhere within the Screen Region</param>
		/// <returns></returns>
		public void ClickRegWinText(string text)
		{
			// The default is a single click at the exact centre of the matched text, with no
			// offset and a literal (non-regex) match.
			ClickRegWinText(text, 1, OffsetFrom.DeadCenter, 0, 0, false);
		}

		/// <summary>
		/// Enables script writers to click on text in the target app
		/// </summary>
		/// <param name="targetText">Text to search for, will pass if this content if found anywhere within the Screen Region</param>
		/// <param name="clickCount">The number of times to click on the target string</param>
		/// <param name="offsetFrom">The reference position from which the click will occur</param>
		/// <param name="offsetX">The pixel amount along the horizontal axis to offset from the reference position</param>
		/// <param name="offsetY">The pixel amount along the vertical axis to offset from the reference position</param>
		/// <param name="textIsRegex">Indicates if the text parameter should be interpretted as a regular expression</param>
		/// <returns></returns>
		public Point ClickRegWinText(string targetText, int clickCount, OffsetFrom offsetFrom, int offsetX, int offsetY, bool textIsRegex)
		{
			MacroUtils u = new MacroUtils(_regWin);
			return u.ClickText(targetText, new ScreenLink(this._regWin.GetRootNodeLink(), this._regWin), clickCount, offsetFrom, offsetX, offsetY, textIsRegex);
		}

		/// <summary>
		/// Enables script writers to click on text in the target app
		/// </summary>
		/// <param name="screenLink">ScreenLink to look for text on</param>
		/// <param name="targetText">Text to search for, will pass if any text anywhere within the ScreenLink</param>
		public Point ClickScreenLinkText(ScreenLink screenLink, string targetText)
		{
			MacroUtils u = new MacroUtils(this._regWin);
			return u.ClickText(targetText, screenLink);
		}

		/// <summary>
		/// Enables script writers to click on text in the target app
		/// </summary>
		/// <param name="screenLink">ScreenLink to look for text on</param>
		/// <param name="targetText">Text to search for, will pass if this content if found anywhere within the ScreenLink</param>
		/// <param name="clickCount">The number of times to click on the target string</param>
		/// <param name="offsetFrom">The reference position from which the click will occur</param>
		/// <param name="offsetX">The pixel amount along the horizontal axis to offset from the reference position</param>
		/// <param name="offsetY">The pixel amount along the vertical axis to offset from the reference position</param>
		/// <param name="textIsRegex">Indicates if the text parameter should be interpretted as a regular expression</param>
		public Point ClickScreenLinkText(ScreenLink screenLink, string targetText, int clickCount, OffsetFrom offsetFrom, int offsetX, int offsetY, bool textIsRegex)
		{
			MacroUtils u = new MacroUtils(_regWin);
			return u.ClickText(targetText, screenLink, clickCount, offsetFrom, offsetX, offsetY, textIsRegex);
		}

		/// <summary>
		/// Enables script writers to trigger a click event within the given screen link, at an area where the provided image is located
		/// </summary>
		/// <param name="image">Image to locate for clicking</param>
		/// <param name="screenLink">ScreenLink on which to perform the click</param>
		/// <param name="offsetZone">Describes the particular rectangular region of the located image in which the click should occur</param>
		/// <param name="similarityThreshold">The level at which an area of the ScreenLink should be considered "matching" the given image</param>
		/// <param name="maxSearchDurationMS">The maximum number of milliseconds to spend searching</param>
		/// <returns>An offset Point that was used in the clicking of the image</returns>
		public Point ClickScreenLinkImage(Image image, ScreenLink screenLink, OffsetZone offsetZone = OffsetZone.EntireArea, float similarityThreshold = 0.9f, int maxSearchDurationMS = 10000)
		{
			MacroUtils u = new MacroUtils(_regWin);
			return u.ClickImage(image, screenLink, offsetZone, similarityThreshold, TimeSpan.FromMilliseconds(maxSearchDurationMS));
		}


		public RegWinScopedCache RegWinCache
		{
			get { return _regWinCache; }
		}

		public int ShowWorkingMessage(string message)
		{
			return WorkingMessage.Show(message, 1000);
		}

		public int ShowWorkingMessage(string message, int delayMS)
		{
			return WorkingMessage.Show(message, delayMS);
		}

		public void HideWorkingMessage(int messageKey, int delayMS)
		{
			WorkingMessage.Hide(messageKey, delayMS);
		}

		public void HideWorkingMessage(int messageKey)
		{
			WorkingMessage.Hide(messageKey, 1000);
		}

		public delegate bool WaitUntilTrueCondition();

		public delegate void LogEntryAddedEventHandler(object sender, LogEntryAddedEventArgs args);

		public static event LogEntryAddedEventHandler LogEntryAdded;

		#region Runtime Support Methods
		/// <summary>
		/// Reflection check for whether a subclass overrides Extract. The override's base
		/// definition is declared here, so the two declaring types differ only when a subclass
		/// supplies its own version. The lookup uses the exact signature, and an overload with
		/// other parameters is not counted.
		/// </summary>
		internal bool IsExtractSupported()
		{
			var extractMethod = this.GetType().GetMethod("Extract", new[] { typeof(ScreenLink) });
			if (extractMethod.GetBaseDefinition().DeclaringType != extractMethod.DeclaringType)
				return true;

			return false;
		}

		public bool IsEvaluateSupported()
		{
			var evaluateMethod = this.GetType().GetMethod("Evaluate", new[] { typeof(ScreenLink) });
			if (evaluateMethod.GetBaseDefinition().DeclaringType != evaluateMethod.DeclaringType)
				return true;

			return false;
		}

		/// <summary>
		/// Either CustomClick overload counts as support. The two-argument overload is checked
		/// first, because its base version only forwards to the one-argument overload.
		/// </summary>
		public bool IsCustomClickSupported()
		{
			var ThisType = this.GetType();
			
			var customClickMethod = ThisType.GetMethod("CustomClick", new[] { typeof(ScreenLink), typeof(bool) });
			if (customClickMethod.GetBaseDefinition().DeclaringType != customClickMethod.DeclaringType)
				return true;

			customClickMethod = ThisType.GetMethod("CustomClick", new[] { typeof(ScreenLink) });
			if (customClickMethod.GetBaseDefinition().DeclaringType != customClickMethod.DeclaringType)
				return true;

			return false;
		}

		internal bool IsConnectSupported()
		{
			var connectMethod = this.GetType().GetMethod("Connect", new[] { typeof(ScreenLink), typeof(Dictionary<string, Dictionary<string, string>>) });
			if (connectMethod.GetBaseDefinition().DeclaringType != connectMethod.DeclaringType)
				return true;

			return false;
		}

		/// <summary>
		/// Determines whether a given regwin is available. This method can be used to check on the availability of a regwin prior to attempting connector calls.
		/// </summary>
		/// <param name="regWinID">Reg Win ID</param>
		/// <returns></returns>
		public bool IsRegWinAvailable(string regWinID)
		{
			// An unknown ID throws instead of returning false. Only a known window that fails its
			// fresh scan yields false.
			if (!this._regWin.BoundToAppspace.RegWins.ContainsKey(regWinID))
				throw new Exception("RegWin not found: " + regWinID);
			
			var regWin = this._regWin.BoundToAppspace.RegWins.GetByKey(regWinID);
			// Scans again so that IsAvailable reflects the screen at this moment and not an
			// earlier cached result.
			regWin.Scan();

			return regWin.IsAvailable;
		}

		/// <summary>
		/// Enables connectors write custom logic to verify paste operations succeed.
		/// This method is only called when the Verify bit is enabled in a snippet.
		/// </summary>
		/// <param name="pasteData">Data that was pasted</param>
		/// <param name="screenLink">Corresponding Screenlink for verification</param>
		/// <returns>If the paste operation verifies successful, return true, otherwise return false</returns>
		public virtual bool Confirm(string pasteData, ScreenLink screenLink)
		{
			return true;
		}

		public void ExecuteMacro(ScreenLink targetScreenLink, string macro)
		{
			// Guards against re-entry. SetFocus calls ExecuteMacro, so a macro that reaches this
			// method again is silently skipped. The flag is reset even if engine.Execute throws.
			if (_isRunningMacro) return;
			_isRunningMacro = true;

			try
			{
				NodeLink node = targetScreenLink.GetNodeLink();

				MacroEngine engine = new MacroEngine();
				engine.Execute(macro, _regWin, node);
			}
			finally
			{
				_isRunningMacro = false;
			}
		}

		public string ClipboardExtractWAPI(ScreenLink screenLink)
		{
			// 769 is WM_COPY and 177 is EM_SETSEL. Sending EM_SETSEL with wParam 0 and lParam -1
			// selects all of the edit control's text, so the copy takes the whole contents.
			const int WM_COPY = 769;
			const int EM_SETSEL = 177;
			
			// This uses the link's own WindowHandle, while ClipboardPasteWAPI goes through
			// GetNodeLink().
			Win32Window win = new Win32Window(screenLink.WindowHandle);

			win.SendMessage(EM_SETSEL, 0, -1);
			win.SendMessage(WM_COPY, 0, 0);

			IDataObject d = Clipboard.GetDataObject();

			if (d != null) return (string)d.GetData(DataFormats.Text);
			else throw new ApplicationException("Clipboard copy failed");
		}

		public void WaitForInputIdle()
		{
			if (this._regWin.IsAvailable)
			{
				Process pr = Process.GetProcessById(this._regWin.Window.ProcessId);

				pr.WaitForInputIdle();
			}
		}

		public string ClipboardExtractMacro(ScreenLink screenLink, int macroAutoPause)
		{
			screenLink.BringWindowToTop();

			// A sentinel value is placed on the clipboard first so that a copy that never happened
			// can be told apart from the old clipboard contents.
			Clipboard.SetDataObject("##TESTDATA##");

			// Example: with macroAutoPause 50 this becomes "{AutoPause:50}..." followed by a click
			// inside the control, a select-all using Ctrl+Home then Ctrl+Shift+End, a copy, and
			// Home to drop the selection.
			ExecuteMacro(screenLink, "{AutoPause:??}{MouseMoveScreenLink:1,1}{MouseLeft}{Ctrl+Home}{Ctrl+Shift+End}{Ctrl+C}{Home}".Replace("??", macroAutoPause.ToString()));
			Utility.WaitUntilTrueCondition cond = delegate { return String.Compare((string)Clipboard.GetDataObject().GetData(DataFormats.Text), "##TESTDATA##") != 0; };
			// The clipboard is polled every 25 ms for up to 1000 ms. If the sentinel is still
			// there, the result is an empty string rather than an error, so a failed copy looks
			// the same as an empty field.
			if (!WaitUntilTrue(cond, 1000, 25)) return "";

            IDataObject d = Clipboard.GetDataObject();
			if (d != null) return (string)d.GetData(DataFormats.Text);
			else throw new ApplicationException("Clipboard copy failed");
		}

		public void ClipboardPasteWAPI(ScreenLink screenLink, string data)
		{
			// 770 is WM_PASTE. The selection is made before the paste so that the pasted text
			// replaces the whole field instead of being inserted at the caret.
			const int WM_PASTE = 770;
			const int EM_SETSEL = 177;

			Win32Window win = new Win32Window(screenLink.GetNodeLink().WindowHandle);

			win.SendMessage(EM_SETSEL, 0, -1);
			Clipboard.SetDataObject(data);
			win.SendMessage(WM_PASTE, 0, 0);
		}

		public void ClipboardPasteMacro(ScreenLink screenLink, string data, int macroAutoPause)
		{
			// The clipboard is filled before focus and the macro run, because the Ctrl+V keystroke
			// reads whatever is on the clipboard at that moment.
			Clipboard.SetDataObject(data);
			SetFocus(screenLink, 200);
			ExecuteMacro(screenLink, "{AutoPause:??}{Ctrl+Home}{Ctrl+Shift+End}{Ctrl+V}".Replace("??", macroAutoPause.ToString()));
		}

		internal bool IsPasteSupported()
		{
			var pasteMethod = this.GetType().GetMethod("Paste", new[] { typeof(ScreenLink), typeof(string) });
			if (pasteMethod.GetBaseDefinition().DeclaringType != pasteMethod.DeclaringType)
				return true;

			return false;
		}

		public virtual string Extract(ScreenLink screenLink)
		{
			throw new NotImplementedException("Extract not implemented");
		}

		/// <summary>
		/// Extract implementation for complex connectors.
		/// </summary>
		/// <param name="screenLink">The applicable screen link</param>
		/// <param name="input">Inputs from previous connectors</param>
		/// <returns></returns>
		public virtual Dictionary<string, Dictionary<string, string>> Connect(ScreenLink screenLink, Dictionary<string, Dictionary<string, string>> input)
		{
			throw new NotImplementedException("Connect not implemented");
		}

		#region CustomCondition

		private delegate bool EvaluateDelegate(ScreenLink sl);

		/// <summary>
		/// Evaluation implementation for CustomCondition Conditions.
		/// </summary>
		/// <param name="screenLink">The applicable screen link</param>
		/// <returns>Evaluate returns true if the screenLink is considered to match the condition criteria, otherwise it returns false</returns>
		/// <exception cref="EvaluateException">Throws an EvaluateException if the evaluate operation experiences errors during execution</exception>
		public virtual bool Evaluate(ScreenLink screenLink)
		{
			throw new NotImplementedException("Evaluate not implemented");
		}

		/// <summary>
		/// 	Evaluate implementation for CustomCondition Conditions.
		///     This has a default timeout of 10 seconds.
		/// </summary>
		/// <param name="sl">The applicable screen link</param>
		/// <returns>SafeEvaluate returns true if the screenLink is considered to match the condition criteria, otherwise it returns false</returns>
		public bool SafeEvaluate(ScreenLink sl)
		{
			try
			{
				object rc;
				// Evaluate runs under a 10-second limit. A null result is treated as a timeout, so
				// Evaluate must never yield null.
				TimedRunner.Run(new EvaluateDelegate(Evaluate), new object[]{sl}, TimeSpan.FromSeconds(10), out rc);

				if (rc == null) throw new Exception("CustomCondition exceeded maximum duration.");
				return (bool)rc;
			}
			catch(Exception x)
			{
				// Every failure is wrapped in EvaluateException with only its message kept. This
				// includes the timeout and any exception an override throws, and the original
				// stack trace is lost.
				throw new EvaluateException(x.Message);
			}
		}
		#endregion

		#region CustomClick

		/// <summary>
		/// Customized single click implementation
		/// </summary>
		/// <param name="screenLink"></param>
		/// <param name="doubleClick"></param>
		/// <returns>Screen Coordinates of where the click occured</returns>
		/// <exception cref="CustomClickException">Throws a CustomClickException if the custom click operation encounters custom errors during execution</exception>
		public virtual Point CustomClick(ScreenLink screenLink, bool doubleClick)
		{
			// The default forwards to the one-argument overload, so a subclass that overrides only
			// that one still handles double-click requests. In that case the double-click flag is
			// ignored and Point.Empty is returned.
			CustomClick(screenLink);
			return Point.Empty;
		}

		/// <summary>
		/// Customized single click implementation
		/// </summary>
		/// <param name="screenLink"></param>
		/// <exception cref="CustomClickException">Throws a CustomClickException if the custom click operation encounters custom errors during execution</exception>
		public virtual void CustomClick(ScreenLink screenLink)
		{
			throw new NotImplementedException("CustomClick not implemented");
		}
		#endregion

		#region CustomizeButton
		/// <summary>
		/// Customized button position implementation.
		/// </summary>
		/// <param name="rootScreenLink">Root screen link</param>
		/// <returns>button screen location</returns>
		public virtual Rectangle CalculateButtonPosition(ScreenLink rootScreenLink)
		{
			throw new NotImplementedException("CustomizeButton not implemented");
		}

		public bool IsCustomizeButtonSupported()
		{
			var customizeButtonPosMethod = this.GetType().GetMethod("CalculateButtonPosition", new[] { typeof(ScreenLink) });
			if (customizeButtonPosMethod.GetBaseDefinition().DeclaringType != customizeButtonPosMethod.DeclaringType)
				return true;

			return false;
		}
		#endregion

		public virtual void Paste(ScreenLink screenLink, string data)
		{
			throw new NotImplementedException("Paste not implemented");
		}
		#endregion

		public string GetID()
		{
			return this.GetType().FullName;
		}

		/// <summary>
		/// Looks the ID up in the currently bound RegWin.
		/// </summary>
		public ScreenLink GetScreenLink(string id)
		{
			return GetScreenLink(_regWin.ID, id);
		}

		/// <summary>
		/// IDs are searched in a fixed order: snippets, then markers, then ClickIts. When an ID
		/// exists in more than one kind, the earlier kind wins.
		/// </summary>
		internal ScreenLink GetScreenLink(string regWinID, string id)
		{
			var appspace = this._regWin.BoundToAppspace;

			var snippet = appspace.FindSnippet(regWinID, id);
			if (snippet != null) return snippet.GetScreenLink();

			var marker = appspace.FindMarker(regWinID, id);
			if (marker != null) return marker.GetScreenLink();

			var clickIt = appspace.FindClickIt(regWinID, id);
			if (clickIt != null) return clickIt.GetScreenLink();

			throw new Exception("Unable to find object " + id);
		}

		/// <summary>
		/// Returns an empty string, never null, when no snippet is associated. That keeps log
		/// entries free of nulls.
		/// </summary>
		public string GetAssociatedSnippetID()
		{
			if (this._associatedSnippet != null)
				return this._associatedSnippet.ID;

			return "";
		}

		public string GetAssociatedClickItID()
		{
			if (this._associatedClickIt != null)
				return this._associatedClickIt.ID;

			return "";
		}

		public string GetRegWinID()
		{
			return this._regWin.ID;
		}

		public IntPtr GetMainWindowHandle()
		{
			return this._regWin.Window.HWnd;
		}

		[Obsolete]
		public void ErrorIfBlocked(ScreenLink screenLink)
		{
			PromptIfBlocked(screenLink);
		}

		public class LogEntryAddedEventArgs : EventArgs
		{
			public LogEntryAddedEventArgs(string clickItID, string snippetID, string message)
			{
				this.ClickItID = clickItID;
				this.SnippetID = snippetID;
				this.Message = message;
			}

			public string ClickItID { get; set; }

			public string SnippetID { get; set; }

			public string Message { get; set; }
		}

		#region "Confirm" helper methods

		/// <summary>
		/// Exact, ordinal and case-sensitive comparison. Two nulls count as equal.
		/// </summary>
		public static bool ConfirmExact(string pasteData, string readbackData)
		{
			return pasteData == readbackData;
		}

		public static bool ConfirmIgnoreCase(string pasteData, string readbackData)
		{
			return string.Compare(pasteData, readbackData, true) == 0;
		}

		/// <summary>
		/// Drops everything except letters and digits from both sides and then compares ignoring
		/// case. For example, "12-34 a" and "1234A" match. A null argument throws in
		/// ParseLetterOrDigit.
		/// </summary>
		public static bool ConfirmIgnoreCaseLetterDigitOnly(string pasteData, string readbackData)
		{
			pasteData = ParseLetterOrDigit(pasteData);
			readbackData = ParseLetterOrDigit(readbackData);

			return ConfirmIgnoreCase(pasteData, readbackData);
		}

		private static string ParseLetterOrDigit(string s)
		{
			StringBuilder sb = new StringBuilder();

			char[] chars = s.ToCharArray();
			for (int i = 0; i < chars.Length; i++)
				if (char.IsLetterOrDigit(chars[i])) sb.Append(chars[i]);

			return sb.ToString();
		}

		#endregion

		#region SetFocus

		/// <summary>
		/// Ensures that the target is focused with a default timeout of 1000ms.
		/// </summary>
		/// <param name="screenLink">ScreenLink that should be focused</param>
		/// <exception cref="System.ApplicationException">Throws an exception if the target is not focused within the time limit</exception>
		public void SetFocus(ScreenLink screenLink)
		{
			SetFocus(screenLink, 1000);
		}

		/// <summary>
		/// SetFocus on the target, validating it received focus or waiting for it a defined duration before throwing an exception
		/// </summary>
		/// <param name="screenLink">Screenlink on which to focus</param>
		/// <param name="maxWaitMS">Maximum wait duration allowable for focus action to be completed</param>
		/// <exception cref="System.ApplicationException">Exception is thrown when either the provided Screenlink cannot receive focus, or does not within the alloted time</exception>
		public void SetFocus(ScreenLink screenLink, int maxWaitMS)
		{
			ScreenLink targetLink;

			//if we're trying to set focus on a combobox we actually want to set focus on the child textbox
			if (screenLink.Role == AccessibleRole.ComboBox)
			{
				targetLink = screenLink.FindFirstChild(AccessibleRole.Text);
				if (targetLink == null) targetLink = screenLink;
			}
			else
				targetLink = screenLink;

			targetLink.Select(System.Windows.Forms.AccessibleSelection.TakeFocus);

			//sometimes Select isn't enough, focus indicators like an IBeam cursor don't show up.  clicking solves this problem
			if (!targetLink.IsFocused)
				ExecuteMacro(targetLink, @"{MouseMoveScreenLink:1,1}{MouseLeft}");

			if (!Utility.WaitUntilTrue(() => targetLink.IsFocused, maxWaitMS))
			{
				string errMessage = "Snippet is unavailable";

				// If the user chooses to retry, the whole method recurses. There is no retry
				// limit, so the loop ends only when focus succeeds or the user declines.
				if (BlockCheckPromptForm.Prompt(_regWin, screenLink, errMessage))
				{
					SetFocus(screenLink, maxWaitMS);
				}
				else
				{
					throw new ApplicationException(errMessage);
				}
			}
		}
		#endregion

		#region PromptifBlocked

		/// <summary>
		/// Ensures that the provided ScreenLink is not blocked during a connector function call.  Will wait up to 1000ms by default before throwing an exception.
		/// </summary>
		/// <param name="screenLink">The Screenlink to ensure is unblocked</param>
		/// <exception cref="System.ApplicationException">Exception is thrown when either the provided Screenlink cannot be unblocked, or does so within the alloted duration</exception>
		public void PromptIfBlocked(ScreenLink screenLink)
		{
			PromptIfBlocked(screenLink, 1000);
		}

		/// <summary>
		/// Ensures that the provided ScreenLink is not blocked during a connector function call
		/// </summary>
		/// <param name="screenLink">The Screenlink to ensure is unblocked</param>
		/// <param name="maxWaitMS">Maximum allowed wait duration to ensure the Screenlink is unblocked</param>
		/// <exception cref="System.ApplicationException">Exception is thrown when either the provided Screenlink cannot be unblocked, or does so within the alloted duration</exception>
		public void PromptIfBlocked(ScreenLink screenLink, int maxWaitMS)
		{
			//if we're trying to set focus on a combobox we actually want to set focus on the child textbox
			ScreenLink targetLink = (screenLink.Role == AccessibleRole.ComboBox && screenLink.IsBlocked) ? screenLink.FindFirstChild(AccessibleRole.Text) : screenLink;

			//it's quite possible to focus a blocked screenlink if it's accessible, but this should produce an error
			if (Utility.WaitUntilTrue(delegate { return !targetLink.IsBlocked; }, maxWaitMS))
				return;

			string blockString = null;
			if (!targetLink.IsVisible)
				blockString = "Snippet is not visible";
			else if (targetLink.IsReadOnly)
				blockString = "Snippet is read only";
			else if (!targetLink.IsAvailable)
				blockString = "Snippet is not available";

			// If the link stays blocked but is visible, editable and available, no reason is found
			// and the method returns quietly without prompting.
			if (blockString != null)
			{
				if (BlockCheckPromptForm.Prompt(_regWin, screenLink, blockString))
				{
					// A retry recurses with the original screenLink, so the combo box check runs
					// again each time.
					PromptIfBlocked(screenLink, maxWaitMS);
				}
				else
				{
					throw new ApplicationException(blockString);
				}
			}
		}

		/// <summary>
		/// Enables script writers to wait until a return value from a custom function evaluates to true or a defined duration has expired
		/// </summary>
		/// <param name="condition">Delegate returning a boolean to evaluate repeatedly</param>
		/// <param name="maxWaitMS">Maximum allowable wait duration</param>
		/// <returns>Returns true if waiting returned true during the allotted duration, false otherwise</returns>
		public bool WaitUntilTrue(WaitUntilTrueCondition condition, int maxWaitMS)
		{
			return Utility.WaitUntilTrue(() => condition(), maxWaitMS);
		}


		/// <summary>
		/// Passes sleepIntervalMS through to control how often the condition is polled.
		/// </summary>
		public bool WaitUntilTrue(Utility.WaitUntilTrueCondition condition, int maxWaitMS, int sleepIntervalMS)
		{
			return Utility.WaitUntilTrue(condition, maxWaitMS,sleepIntervalMS);
		}

		/// <summary>
		/// Enables script writers to wait for a specific regwin for a specified amount of time
		/// </summary>
		/// <param name="regWinID"></param>
		/// <param name="timeoutInSeconds"></param>
		/// <returns>Returns true if the regwin was detected, false otherwise</returns>
		public bool WaitForRegWin(string regWinID, int timeoutInSeconds)
		{
			// WaitForFirstRegWin returns null on timeout, so the comparison yields false.
			return WaitForFirstRegWin(new[] {regWinID}, timeoutInSeconds) == regWinID;
		}

		/// <summary>
		/// Enables script writers to wait for any regwin in a set for a specific amount of time, causing the connection to move forward when the reg win is detected
		/// </summary>
		/// <param name="regWinIDs"></param>
		/// <param name="timeoutInSeconds"></param>
		/// <returns>Returns the name (ID) of the regwin that was found in the search for the given period of time, null if nothing is found</returns>
		public string WaitForFirstRegWin(string[] regWinIDs, int timeoutInSeconds)
		{
			string foundRegWinID = null;
			Exception exc = null;

			// The IDs are polled every 250 ms for up to timeoutInSeconds × 1000 ms, for example 5
			// s gives 5000 ms. Within each poll the IDs are tried in array order, so the earliest
			// available ID wins.
			bool found = Utility.WaitUntilTrue(delegate
			{
				try
				{
					foreach (string c in regWinIDs)
					{
						var regWin = this._regWin.BoundToAppspace.RegWins.GetByKey(c);

						if (regWin == null)
						{
							// The error is stored rather than thrown, because an exception inside
							// the wait delegate would not reach the caller. Because false is
							// returned, the wait keeps polling until timeout and only then throws
							// this error.
							exc = new Exception("Invalid RegWin ID: " + c);
							return false;
						}

						regWin.Scan();

						if (regWin.IsAvailable)
						{
							foundRegWinID = c;
							return true;
						}
					}
					return false;
				}
				catch (Exception e)
				{
					exc = e;
					return false;
				}
			}, timeoutInSeconds * 1000, 250);

			// A captured error is thrown only when no window was found. For example, an error in
			// one poll followed by a success in a later poll returns the found ID.
			if (exc != null && !found)
				throw exc;

			if (!found)
				return null;

			return foundRegWinID;
		}
		#endregion

		/// <summary>
		/// Pastes data to the given snippet's screenlink within the current regwin.
		/// </summary>
		/// <param name="snippetID">Snippet to be pasted to. Must be in the same regwin as the calling ClickIt</param>
		/// <param name="data">Data to be pasted to the corresponding snippet</param>
		public void PasteTo(string snippetID, string data)
		{
			PasteTo(GetRegWinID(), snippetID, data);
		}

		#region connector parameters
		/// <summary>
		/// This coalesces passed in params with defaults to ensure all default params exist on return.
		/// </summary>
		/// <param name="parameters"></param>
		/// <returns></returns>
		internal ConnectorParameter[] ConfirmParameters(ConnectorParameter[] parameters)
		{
			// A null set of defaults means the connector declares no parameters at all, and any
			// supplied values are discarded.
			ConnectorParameter[] defaults = GetDefaultParameters();

			if (defaults == null)
				return new ConnectorParameter[0];

			if (parameters == null || parameters.Length == 0)
				return defaults;

			// Output follows the order and IDs of the defaults. Supplied parameters with unknown
			// IDs are dropped, and only the first match for a duplicated ID is used. Defaults are
			// cloned so that setting a Value never changes the connector's own default objects.
			List<ConnectorParameter> pm = new List<ConnectorParameter>();

			foreach (ConnectorParameter n in defaults)
			{
				bool found = false;

				foreach (ConnectorParameter z in parameters)
				{
					if (z.ID == n.ID)
					{
						found = true;
						ConnectorParameter cp = (ConnectorParameter)n.Clone();
						cp.Value = z.Value;
						pm.Add(cp);
						break;
					}
				}

				if (!found)
					pm.Add((ConnectorParameter)n.Clone());
			}

			return pm.ToArray();
		}

		/// <summary>
		/// Enables subclasses to describe custom parameters to be used at extraction/paste time, parameters are defined as key/value pairs
		/// </summary>
		/// <returns></returns>
		public virtual ConnectorParameter[] GetDefaultParameters()
		{
			return new ConnectorParameter[0];
		}

		/// <summary>
		/// Enables subclasses to retrieve the current key/value
		/// pair supplied by the server.
		/// </summary>
		/// <returns></returns>
		protected ConnectorParameter[] GetParameters()
		{
			if (_associatedSnippet == null)
				return this.GetDefaultParameters();

			return _associatedSnippet.GetConfirmedConnectorParameters();
		}

		/// <summary>
		/// Enables subclasses to retreive the value of a specific parameter.
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		/// <exception cref="System.Exception">Exception is thrown when a connector requests a paramemter that was not provided by the server.</exception>
		protected string GetParameterValue(string id)
		{
			// attempt to GetParameterOverride first.
			if (_associatedSnippet != null)
			{
				// A per-snippet override wins only when it is non-empty. An empty override falls
				// back to the confirmed or default value.
				string val = _associatedSnippet.GetConnectorParameterOverride(id);
				if (!string.IsNullOrEmpty(val))
					return val;
			}

			// otherwise, get the default parameters.
			foreach (ConnectorParameter p in GetParameters())
			{
				if (p.ID == id)
					return p.Value;
			}

			// Asking for an ID that is not declared is an error, never a null result.
			throw new Exception("Invalid runtime parameter id: " + id);
		}

		protected bool GetParameterValueBoolean(string id, bool defaultValue)
		{
			return Utility.BoolStringValidator(GetParameterValue(id), defaultValue);
		}
		#endregion

		#region Data manipulation
		/// <summary>
		/// Enables a connector to manually extract data from a snippet within the same app space that it is currently operating in
		/// </summary>
		/// <param name="snippetID"></param>
		/// <returns></returns>
		public string ExtractFrom(string snippetID)
		{
			return ExtractFrom(GetRegWinID(), snippetID);
		}

		/// <summary>
		/// Enables a connector to manually extract data from a snippet within the same app space that it is currently operating in
		/// </summary>
		/// <param name="regWinID"></param>
		/// <param name="snippetID"></param>
		/// <returns></returns>
		public string ExtractFrom(string regWinID, string snippetID)
		{
			if (this._regWin == null)
				throw new Exception("RegWin null during ExtractFrom");

			// ContainsKey is checked before GetByKey so that an unknown ID gives a clear message
			// instead of a null dereference.
			if (!this._regWin.BoundToAppspace.RegWins.ContainsKey(regWinID))
				throw new Exception("Unknown regwin: " + regWinID);

			var regwin = this._regWin.BoundToAppspace.RegWins.GetByKey(regWinID);

			if (!regwin.Snippets.ContainsKey(snippetID))
				throw new Exception("Unknown snippet: " + snippetID);

			Snippet s = (Snippet) regwin.Snippets.GetByKey(snippetID);

			// Availability is read as stored and is not rescanned here, unlike IsRegWinAvailable.
			if (!regwin.IsAvailable)
				throw new Exception("RegWin " + regWinID + " is unavailble");

			string res, errMessage;

			if (s.Extract(out res, out errMessage))
				return res;
			throw new Exception(errMessage);
		}

		/// <summary>
		/// Pastes data to the given snippet's screenlink 
		/// </summary>
		/// <param name="regWinID"></param>
		/// <param name="snippetID"></param>
		/// <param name="data"></param>
		public void PasteTo(string regWinID, string snippetID, string data)
		{
			if (this._regWin == null)
				throw new Exception("RegWin null during PasteTo");

			if (!this._regWin.BoundToAppspace.RegWins.ContainsKey(regWinID))
				throw new Exception("Unknown regwin: " + regWinID);

			var regwin = this._regWin.BoundToAppspace.RegWins.GetByKey(regWinID);

			if (!regwin.Snippets.ContainsKey(snippetID))
				throw new Exception("Unknown snippet: " + snippetID);

			Snippet s = (Snippet) regwin.Snippets.GetByKey(snippetID);

			if (!regwin.IsAvailable)
				throw new Exception("RegWin " + regWinID + " is unavailble");

			string errMessage;

			// Snippet.Paste reports failure through its return value, and this turns that into an
			// exception carrying the snippet's message.
			if (s.Paste(data, out errMessage) == false)
				throw new Exception(errMessage);
		}

		/// <summary>
		/// Click on a defined ClickIT with the given regwinID
		/// </summary>
		/// <param name="regWinID">RegWin containing the clickIt</param>
		/// <param name="clickItID"></param>
		/// <exception cref="System.Exception">Exception is thrown if the desired regwin is not found</exception>
		/// <exception cref="System.Exception">Exception is thrown if the clickIt was not found within the targeted regwin</exception>
		/// <exception cref="System.Exception">Exception is thrown if the regwin is unavailable</exception>
		public void Click(string regWinID, string clickItID)
		{
			if (this._regWin == null)
				throw new Exception("RegWin null during Click");

			if (!this._regWin.BoundToAppspace.RegWins.ContainsKey(regWinID))
				throw new Exception("Unknown regwin: " + regWinID);

			var regwin = this._regWin.BoundToAppspace.RegWins.GetByKey(regWinID);

			if (!regwin.ClickIts.ContainsKey(clickItID))
				throw new Exception("Unknown ClickIt: " + clickItID);

			ClickIt c = (ClickIt) regwin.ClickIts.GetByKey(clickItID);

			if (!regwin.IsAvailable)
				throw new Exception("RegWin " + regWinID + " is unavailble");

			try
			{
				// Passes true to PerformClick.
				c.PerformClick(true);
			}
			catch (Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// Click on a defined ClickIt with the same regwin while executing the clickit.
		/// </summary>
		/// <param name="clickItID"></param>
		/// <exception cref="System.Exception">Exception is thrown if the clickIt was not found within the targeted regwin</exception>
		/// <exception cref="System.Exception">Exception is thrown if the regwin is unavailable</exception>
		public void Click(string clickItID)
		{
			if (this._regWin == null)
				throw new Exception("RegWin null during Click");

			Click(_regWin.ID, clickItID);
		}
		#endregion

		/// <summary>
		/// Customization method used within connector that support customization. This method is not intended for public use and should only be called from the doubleclick handler.
		/// </summary>
		public void SetRuntimeContext(RegWin regWin, Snippet targetSnippet)
		{
			// Each overload only overwrites the fields it takes. Associations from an earlier
			// call, such as a previous snippet or ClickIt, remain in place.
			this._regWin = regWin;
			this._associatedSnippet = targetSnippet;
		}

		/// <summary>
		/// Customization method used within connector that support customization. This method is not intended for public use and should only be called from the doubleclick handler.
		/// </summary>
		public void SetRuntimeContext(RegWin regWin, ClickIt targetClickIt)
		{
			this._regWin = regWin;
			this._associatedClickIt = targetClickIt;
		}

		/// <summary>
		/// Customization method used within connector that support customization. This method is not intended for public use and should only be called from the doubleclick handler.
		/// </summary>
		public void SetRuntimeContext(RegWin regWin)
		{
			this._regWin = regWin;
		}

		/// <summary>
		/// The default paste timeout is 1000, and subclasses may override it.
		/// </summary>
		public virtual int GetPasteTimeout()
		{
			return 1000;
		}

		public void AddToLog(string message)
		{
			// The event is static, so subscribers receive entries from every connector instance.
			// The associated IDs in each entry are the ways to tell them apart.
			if (LogEntryAdded != null)
			{
				try
				{
					LogEntryAdded(this, new LogEntryAddedEventArgs(GetAssociatedClickItID(), GetAssociatedSnippetID(), message));
				}
				catch
				{
					// We don't want logging problems to halt the running of normal operations so we are catching them here.
				}
			}
		}

		/// <summary>
		/// Every member dereferences the runtime's current RegWin, so calling any of them before
		/// SetRuntimeContext throws.
		/// </summary>
		public class RegWinScopedCache
		{
			private readonly ConnectorRuntime _rt;

			public RegWinScopedCache(ConnectorRuntime rt)
			{
				this._rt = rt;
			}

			/// <summary>
			/// Use only when the RegWin is live.
			/// </summary>
			public void Add(object key, object value, TimeSpan expiration)
			{
				// Adding a duplicate key throws instead of overwriting. Use Remove first to
				// replace an entry.
				if (_rt._regWin.ScopedCache.ContainsKey(key))
					throw new Exception("RegWinCache Add error: Item " + key + " exists already");

				_rt._regWin.ScopedCache.AddItem(key, value, expiration);
			}

			/// <summary>
			/// Use only when the RegWin is live.
			/// </summary>
			public void Add(object key, object value)
			{
				if (_rt._regWin.ScopedCache.ContainsKey(key))
					throw new Exception("RegWinCache Add error: Item " + key + " exists already");

				// This overload passes TimeSpan.Zero as the expiration.
				_rt._regWin.ScopedCache.AddItem(key, value, TimeSpan.Zero);
			}

			/// <summary>
			/// Use only when the RegWin is live.
			/// </summary>
			public object GetValue(object key)
			{
				// A missing key and a stored null value both return null.
				if (_rt._regWin.ScopedCache.ContainsKey(key))
					return _rt._regWin.ScopedCache.GetItem(key);

				return null;
			}

			/// <summary>
			/// Use only when the RegWin is live.
			/// </summary>
			public bool Exists(object key)
			{
				return _rt._regWin.ScopedCache.ContainsKey(key);
			}

			/// <summary>
			/// Use only when the RegWin is live.
			/// </summary>
			public void Remove(object key)
			{
				if (Exists(key))
					_rt._regWin.ScopedCache.RemoveItem(key);
			}
		}
	}
}
