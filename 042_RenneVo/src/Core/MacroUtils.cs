/*
 * Drives screen automation through a ScreenLink: it scrapes text and pulls a regex match out of
 * it, or finds a label, text or image and clicks or types at a point derived from it. Each action
 * is built as a macro string that one MacroEngine run executes against the link's node. PasteField
 * also reads back the accessible object under the click point to check the typed text, and retries
 * itself on a mismatch. GetOffsetRect and CalcOffset are geometry helpers shared by these paths.
 * ScrapeCache lets callers reuse one scrape across several ExtractField calls.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Diagnostics;
using System.Text.RegularExpressions;

using RenneVo.Scripting.Connectors;
using RenneVo.Extensibility;
using RenneVo.AccessibleObject;

namespace RenneVo.Core
{
    public class MacroUtils
    {
        public RegWin RegWin { get; private set; }

        public MacroUtils(RegWin rw)
        {
            RegWin = rw;
        }

        /// <summary>
        /// A cache is reused only when it exists, came from a screen link with the same Path and
        /// covers the same zone. A different ScreenLink object with the same Path still counts as a
        /// hit.
        /// </summary>
        private bool CacheIsInvalid(ScrapeCache scrapeCache, ScreenLink sl, OffsetZone offsetZone)
        {
            if (scrapeCache == null) return true;
            if ((scrapeCache.CachedScreen.Path != sl.Path) || (scrapeCache.CachedZone != offsetZone)) return true;
            return false;
        }

        /// <summary>
        /// Starts with a null cache, so every call scrapes the screen afresh.
        /// </summary>
        public string ExtractField(string pattern, ScreenLink sl)
        {
            ScrapeCache scrapeCache = null;
            return ExtractField(pattern, sl, OffsetZone.EntireArea, ref scrapeCache);
        }

        public string ExtractField(string pattern, ScreenLink sl, ref ScrapeCache scrapeCache)
        {
            return ExtractField(pattern, sl, OffsetZone.EntireArea, ref scrapeCache);
        }

        /// <summary>
        /// Returns the first regex match in the scraped text, trimmed, and throws when nothing
        /// matches. The cache is passed by ref, so a caller who keeps the same variable scrapes
        /// once and matches many patterns against that string. A change of path or zone replaces
        /// the cache object the caller holds.
        /// </summary>
        public string ExtractField(string pattern, ScreenLink sl, OffsetZone offsetZone, ref ScrapeCache scrapeCache)
        {
            if (CacheIsInvalid(scrapeCache, sl, offsetZone))
            {
                scrapeCache = new ScrapeCache();
                scrapeCache.CachedScreen = sl;
                scrapeCache.CachedZone = offsetZone;
                if (offsetZone == OffsetZone.EntireArea)
                {
                    scrapeCache.CachedValue = sl.ScrapeText();
                } 
                else
                {
                    // Zone rectangles are built from the link's width and height only, so they are
                    // relative to the link's own area.
                    scrapeCache.CachedValue = sl.ScrapeText(GetOffsetRect(offsetZone, sl.Location.Width, sl.Location.Height));
                }
            }

            Match m = Regex.Match(scrapeCache.CachedValue, pattern);
            if (m.Success)
            {
                return m.Value.Trim();
            }
            throw new Exception("Error 993: Unable to extract field " + pattern);
        }

        public delegate bool Validator(string original, string readback);


        public Point ClickText(string text, ScreenLink screenLink)
        {
            return ClickText(text, screenLink, 1, OffsetFrom.DeadCenter, 0, 0, false);
        }

        /// <summary>
        /// Finds the first occurrence of the text, or a regex match when textIsRegex is set, and
        /// turns its rectangle into a point with CalcOffset. It then sends a move-and-click macro
        /// with the given click count and returns that point. It throws when the text is not found.
        /// </summary>
        public Point ClickText(string text, ScreenLink screenLink, int clickCount, OffsetFrom offsetFrom, int offsetX, int offsetY, bool textIsRegex)
        {
            Rectangle textRect;
            if (textIsRegex)
            {
                textRect = screenLink.ScrapeAndFindRegex(text, Rectangle.Empty);
            }
            else
            {
                textRect = screenLink.ScrapeAndFindText(text, 0);
            }

            if (textRect == Rectangle.Empty)
            {
                throw new Exception("Unable to find text: \"" + text + "\"");
            }
            Point p = CalcOffset(textRect, offsetFrom, offsetX, offsetY);

            string macro = "{MouseMoveDesktop:" + p.X + "," + p.Y + "}{MouseLeft:" + clickCount + "}";
            ExecuteMacro(macro, screenLink.GetNodeLink());
            return p;
        }

        public void PasteField(string label, ScreenLink screenLink, string text)
        {
            PasteField(label, screenLink, text, false);
        }

        public void PasteField(string label, ScreenLink screenLink, string text, bool requiresTab)
        {
            // With these defaults a missing label throws, and the point is 100 pixels right of the
            // label's left edge at its vertical middle. Two retries allow up to three paste
            // attempts.
            PasteField(label, 0, screenLink, text, requiresTab, new Validator(ConnectorRuntime.ConfirmExact), OffsetFrom.CenterLeft, 100, 0, 2);
        }

        public void PasteField(string label, int occurrence, ScreenLink screenLink, string text, bool requiresTab, Validator validator, OffsetFrom offsetFrom, int offsetX, int offsetY, int retries)
        {
            Rectangle textRect = Rectangle.Empty;
            // Looks for the label at most twice, sleeping one second after each miss, so a screen
            // that is still drawing has time to show it.
            for (int i = 2; i != 0; i--)
            {
                textRect = screenLink.ScrapeAndFindText(label, occurrence);
                if (textRect != Rectangle.Empty) break;
                Thread.Sleep(1000);
            }

            if (textRect == Rectangle.Empty)
            {
                throw new Exception("Unable to find label: \"" + label + "\"");
            }
            Point p = CalcOffset(textRect, offsetFrom, offsetX, offsetY);

            // Clicks the target, jumps to the start and selects to the end with Ctrl+Shift+End so
            // that the typed text replaces what the field held, with short pauses between steps.
            string macro = "{MouseMoveDesktop:" + p.X + "," + p.Y + "}{MouseLeft}{Pause:50}{Home}{Ctrl+Home}{Pause:50}{Ctrl+Shift+End}{{" + text + "}}";
            if (requiresTab) macro += "{Tab}";
            macro += "{Pause:50}";
            ExecuteMacro(macro, screenLink.GetNodeLink());

            #region Paste Validation

            if (validator == null) return;

            

            // A match on either the value or the name counts as success. A null value or name
            // counts as a mismatch.
            IAccessibleObject ao = GenericAccessibleObjectFactory.Default.AccessibleObjectFromPoint(p);

            string aoValue = ao.accValue;
            string aoName = ao.accName;
            bool aoValueSuccess = aoValue != null ? validator(text, aoValue) : false;
            bool aoNameSuccess  = aoName  != null ? validator(text, aoName)  : false;

            if (aoValueSuccess == false && aoNameSuccess == false)
            {
                if (screenLink.IsAvailable == false || retries == 0)
                {
                    throw new Exception("Macro Utility Error: Paste failed Error 2239");
                }
                
                // Help the screen refresh
                Thread.Sleep(500);
                // Repeats the whole sequence with one fewer retry, including finding the label
                // again. With retries = 2 the calls run with 2, 1 and 0, and a third failure
                // throws.
                PasteField(label, occurrence, screenLink, text, requiresTab, validator, offsetFrom, offsetX, offsetY, retries - 1);
            }
            #endregion 
        }

        /// <summary>
        /// Splits a w by h area into halves or quarters using integer division. For example, w =
        /// 801, h = 601 with TopRight gives (400, 0, 400, 300). EntireArea gives Rectangle.Empty,
        /// and an unknown zone throws.
        /// </summary>
        public static Rectangle GetOffsetRect(OffsetZone offsetZone, int w, int h)
        {
            Rectangle r;
            switch (offsetZone)
            {
                case OffsetZone.EntireArea:     r = Rectangle.Empty;                    break;
                case OffsetZone.TopRight:       r = new Rectangle(w / 2, 0, w / 2, h / 2);  break;
                case OffsetZone.TopLeft:        r = new Rectangle(0, 0, w / 2, h / 2);  break;
                case OffsetZone.BottomRight:    r = new Rectangle(w / 2, h / 2, w / 2, h / 2); break;
                case OffsetZone.BottomLeft:     r = new Rectangle(0, h / 2, w / 2, h / 2);     break;
                case OffsetZone.RightHalf:      r = new Rectangle(w / 2, 0, w / 2, h);  break;
                case OffsetZone.LeftHalf:       r = new Rectangle(0, 0, w / 2, h);      break;
                case OffsetZone.TopHalf:        r = new Rectangle(0, 0, w, h / 2);      break;
                case OffsetZone.BottomHalf:     r = new Rectangle(0, h / 2, w, h / 2); break;
                default:                        throw new Exception("Error 83388");
            }
            return r;
        }

        /// <summary>
        /// Picks an anchor on the rectangle and shifts it by the offsets. For example, rect (10,
        /// 20, 100, 40) with CenterLeft and offset (100, 0) gives (10, 40), then (110, 40). Right
        /// and Bottom equal X+Width and Y+Height.
        /// </summary>
        public static Point CalcOffset(Rectangle rect, OffsetFrom offsetFrom, int offsetX, int offsetY)
        {
            Point ptOut;
            switch (offsetFrom)
            {
                case OffsetFrom.TopRight:       ptOut = new Point(rect.Right, rect.Top);            break;
                case OffsetFrom.TopLeft:        ptOut = new Point(rect.Left, rect.Top);             break;
                case OffsetFrom.BottomRight:    ptOut = new Point(rect.Right, rect.Bottom);         break;
                case OffsetFrom.BottomLeft:     ptOut = new Point(rect.Left, rect.Bottom);          break;
                case OffsetFrom.CenterRight:    ptOut = new Point(rect.Right, (rect.Y + rect.Height / 2));      break;
                case OffsetFrom.CenterLeft:     ptOut = new Point(rect.Left, (rect.Y + rect.Height / 2));       break;
                case OffsetFrom.DeadCenter:     ptOut = new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);     break;
                default:                        throw new Exception("Error 83387");
            }
            ptOut.Offset(offsetX, offsetY);
            return ptOut;
        }

        /// <summary>
        /// Searches the link's zone for the bitmap, clicks the centre of the first match and
        /// returns that point. No match throws, and the image must be a Bitmap for the cast to
        /// work.
        /// </summary>
        public Point ClickImage(Image i, ScreenLink sl, OffsetZone offsetZone, float similarityThreshold, TimeSpan maxSearchDuration)
        {
            Rectangle r = GetOffsetRect(offsetZone, sl.Location.Width, sl.Location.Height);
            Rectangle[] results = sl.FindBitmap((Bitmap)i, r, similarityThreshold, false, maxSearchDuration);
            if (results.Length == 0)
            {
                throw new Exception("Image Search failed");
            }

            Rectangle coordinates = results[0];
            // Adding the link's Location turns the match's link-relative position into the
            // coordinates given to MouseMoveDesktop.
            int x = coordinates.X + (coordinates.Width / 2) + sl.Location.X;
            int y = coordinates.Y + (coordinates.Height / 2) + sl.Location.Y;
            string macro = "{MouseMoveDesktop:" + x + "," + y + "}{MouseLeft}";
            ExecuteMacro(macro, sl.GetNodeLink());

            Point p = new Point(x, y);
            return p;
        }

        /// <summary>
        /// Each macro gets a new MacroEngine. A false result becomes an exception carrying the
        /// engine's last error text.
        /// </summary>
        private void ExecuteMacro(string macro, NodeLink nodeLink)
        {
            Stopwatch timer = new Stopwatch();
            timer.Start();
            MacroEngine me2 = new MacroEngine();
            bool success = me2.Execute(macro, RegWin, nodeLink, true, true);
            timer.Stop();

            if (!success) throw new Exception(me2.LastMacroError);
        }

        /// <summary>
        /// Holds one scrape result along with the screen and zone it came from, which
        /// CacheIsInvalid checks on the next call.
        /// </summary>
        public class ScrapeCache
        {
            public string CachedValue;
            public ScreenLink CachedScreen;
            public OffsetZone CachedZone;
            public ScrapeCache()
            {

            }
        }
    }
}
