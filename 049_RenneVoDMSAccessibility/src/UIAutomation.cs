/*
 * Reads on-screen text from a rectangle through UI Automation by sampling points in a grid,
 * walking each hit element's subtree breadth-first, and collecting the text of visible elements
 * that overlap the rectangle. Collected text is bucketed into rows by Y coordinate and columns by
 * X, then flattened by AnalyzeResult into Blocks in reading order, whose rectangles are passed
 * back through DPiHelpers. The find methods run a full recognition, join the block texts with
 * single spaces, search that string, and map each hit back to the blocks it spans to build one
 * bounding rectangle. Scan state lives in instance fields, so each scan holds _scanLock and clears
 * that state when it ends or fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Automation;
using RenneVo.Common;
using System.Threading.Tasks;
using Point = System.Windows.Point;
using System.Text.RegularExpressions;
using System.Drawing;

namespace RenneVo.DMS.Accessibility
{
    /// <summary>
    /// The public entry points differ only in filtering and searching; the synchronous and
    /// Task-based variants call the same private methods.
    /// </summary>
    public class UIAutomation
    {
        /// <summary>
        /// Two saved elements whose top edges differ by at most this many units land on the same
        /// text row.
        /// </summary>
        private const int COORD_OFFSET = 3;

        /// <summary>
        /// Stays null with the parameterless constructor, and then no ControlScrape rules are
        /// looked up during traversal.
        /// </summary>
        private AccessibilityConfiguration _config;
        private List<AutomationElementWrapper> _processedElements = new List<AutomationElementWrapper>();
        /// <summary>
        /// The outer key is a row's Y coordinate and the inner key an element's X coordinate, so
        /// enumeration yields text top to bottom, left to right.
        /// </summary>
        private SortedDictionary<int, SortedDictionary<int, AutomationElementInfo>> _mapStrings = new SortedDictionary<int, SortedDictionary<int, AutomationElementInfo>>();
        /// <summary>
        /// Optional control type filter for the current scan; an empty list means every type may be
        /// saved.
        /// </summary>
        private List<ControlType> _controlTypes = new List<ControlType>();
        /// <summary>
        /// Guards the three shared collections above for the whole duration of a scan.
        /// </summary>
        private readonly object _scanLock = new object();

        public UIAutomation()
        {
        }

        public UIAutomation(AccessibilityConfiguration config)
        {
            this._config = config;
        }

        public TextResult Recognize(Rectangle screenCoord)
        {
            return DoRecognize(screenCoord);
        }

        /// <summary>
        /// controlTypes names the types whose text is kept; names that Utility cannot convert are
        /// ignored.
        /// </summary>
        public TextResult Recognize(Rectangle screenCoord, string[] controlTypes)
        {
            return DoRecognizeWithControlTypes(screenCoord, controlTypes);
        }

        /// <summary>
        /// Runs on a thread-pool task; concurrent calls on one instance still wait on _scanLock.
        /// </summary>
        public Task<TextResult> RecognizeAsync(Rectangle screenCoord)
        {
            return Task.Factory.StartNew<TextResult>(() =>
            {
                return DoRecognize(screenCoord);
            });
        }

        public Task<TextResult> RecognizeAsync(Rectangle screenCoord, string[] controlTypes)
        {
            return Task.Factory.StartNew<TextResult>(() =>
            {
                return DoRecognizeWithControlTypes(screenCoord, controlTypes);
            });
        }

        /// <summary>
        /// Returns only the places where searchText occurs, or every block when searchText is null
        /// or empty.
        /// </summary>
        public TextResult ScrapeAndFindText(Rectangle screenCoord, string searchText)
        {
            return DoScrapeAndFindText(screenCoord, searchText);
        }

        public Task<TextResult> ScrapeAndFindTextAsync(Rectangle screenCoord, string searchText)
        {
            return Task.Factory.StartNew<TextResult>(() =>
            {
                return DoScrapeAndFindText(screenCoord, searchText);
            });
        }

        public TextResult ScrapeAndFindRegex(IntPtr target, Rectangle screenCoord, string targetRegex)
        {
            // targetRegex is applied to the joined text of all blocks; a null or empty pattern
            // returns every block.
            return DoScrapeAndFindRegex(screenCoord, targetRegex);
        }

        public Task<TextResult> ScrapeAndFindRegexAsync(Rectangle screenCoord, string targetRegex)
        {
            return Task.Factory.StartNew<TextResult>(() =>
            {
                return DoScrapeAndFindRegex(screenCoord, targetRegex);
            });
        }

        private TextResult DoRecognizeWithControlTypes(Rectangle screenCoord, string[] controlTypes)
        {
            // The filter is set inside the lock, and DoRecognize takes the same lock again on this
            // thread, which Monitor allows, so no other scan can change _controlTypes before this
            // scan reads it. AnalyzeResult clears the filter afterwards, so a later unfiltered
            // call does not inherit it.
            lock (_scanLock)
            {
                _controlTypes.Clear();
                if (controlTypes != null && controlTypes.Any())
                {
                    foreach (var item in controlTypes)
                    {
                        // Only conversions that yield a non-null ControlType are added; if none
                        // do, the list stays empty and the scan is unfiltered.
                        ControlType controlType = Utility.StringToAccessibilityControlType(item);
                        if (controlType != null)
                        {
                            _controlTypes.Add(controlType);
                        }
                    }
                }

                return DoRecognize(screenCoord);
            }
        }

        private TextResult DoRecognize(Rectangle screenCoord)
        {
            // Divides each component of the rectangle by the returned scale; with 1.5, a rectangle
            // at 300,150 sized 600x300 becomes 200,100 sized 400x200. The sample points, the
            // overlap test and the column widths all use these scaled values.
            double scale = RenneVo.DMS.Utilities.DPiHelpers.GetScreenScale(IntPtr.Zero);
            screenCoord = new Rectangle((int)(screenCoord.Left / scale), (int)(screenCoord.Top / scale), (int)(screenCoord.Width / scale), (int)(screenCoord.Height / scale));
            // The center of the scaled rectangle, 400,200 in the example; the window under it only
            // serves to find the main window whose handle AnalyzeResult passes to GetScaledRect.
            int x = (screenCoord.Right + screenCoord.Left) / 2;
            int y = (screenCoord.Top + screenCoord.Bottom) / 2;
            var tempWindow = Utility.WindowFromPoint(x, y);
            IntPtr topWindow = Win32.GetMainWindow(tempWindow);
            int searchAreaOffsetX = screenCoord.X;
            int searchAreaOffsetY = screenCoord.Y;
            // Step down used when a sample point hits no element.
            int stepSize = 5;

            Rectangle bounding = screenCoord;
            // Both factors are 1, so columns advance to the right and samples within a column
            // advance downward.
            int forwardBackX = 1;
            int forwardBackY = 1;
            int currentWidth = 0;

            lock (_scanLock)
            {
                try
                {
                    //start scanning screen looking for interesting windows from left to right in a grid
                    int xx = searchAreaOffsetX;
                    do
                    {
                        currentWidth = 0;
                        int yy = searchAreaOffsetY;
                        do
                        {
                            var el = this.ElementFromPoint(xx, yy);
                            if (el == null)
                            {
                                // The continue jumps to the loop condition, so an empty point
                                // still moves the sample five units down and ends the column once
                                // it passes the bottom edge.
                                yy += stepSize * forwardBackY;
                                continue;
                            }

                            AutomationElementWrapper containerElement = new AutomationElementWrapper(el);

                            // The traversal is clipped to the scaled search rectangle, not to the
                            // container, so parts of a large container outside the area are
                            // skipped.
                            TraverseTree(bounding, containerElement);
                            //get the next scan point from the bottom of our current container
                            var location = containerElement.Location;
                            // If no element is found in the column, currentWidth stays 0 and the
                            // next column starts one unit to the right.
                            if (currentWidth == 0)
                            {
                                currentWidth = location.Width;
                            }
                            // Keeps the narrowest container of the column so the next column does
                            // not jump past narrow elements; with containers 120 and 80 wide, the
                            // next column starts 81 units to the right.
                            currentWidth = currentWidth < location.Width ? currentWidth : location.Width;
                            // Jumps past the container's bottom edge, and Math.Max keeps the scan
                            // moving down even when that edge lies above the current point; a
                            // container bottom of 250 with yy at 200 gives a next sample at 251.
                            yy = Math.Max(yy, location.Bottom) + forwardBackY;
                        } while (yy < screenCoord.Bottom);
                        //move to the next column
                        xx += (currentWidth + 1) * forwardBackX;
                    } while (xx < screenCoord.Right);

                    // AnalyzeResult reads the collected rows and resets all scan state before
                    // returning.
                    return AnalyzeResult(topWindow);
                }
                catch
                {
                    // On any failure the partial state is cleared before rethrowing, so the next
                    // scan starts empty.
                    _mapStrings.Clear();
                    _processedElements.Clear();
                    _controlTypes.Clear();
                    throw;
                }
            }
        }

        /// <summary>
        /// Breadth-first walk from one container; for each new element it decides whether to queue
        /// its children and whether to save its text. screenCoord here is the already scaled
        /// rectangle.
        /// </summary>
        private void TraverseTree(Rectangle screenCoord, AutomationElementWrapper containerElement)
        {
            Queue<AutomationElementWrapper> candidates = new Queue<AutomationElementWrapper>();
            candidates.Enqueue(containerElement);
            int count = 0;

            while (candidates.Count > 0)
            {
                AutomationElementWrapper element = candidates.Dequeue();

                // An element reached from several scan points is processed once. The list is
                // shared across the whole scan and cleared in AnalyzeResult or when a scan fails.
                if (_processedElements.FirstOrDefault(p => p.Element == element.Element) == null)
                {
                    _processedElements.Add(element);

                    Rectangle parentBounding = element.Location;
                    var elementType = element.ControlType;

                    // Off-screen elements are neither saved nor descended into, so their whole
                    // subtree is skipped.
                    if (!element.IsOffScreen)
                    {
                        // Elements with an infinite rectangle pass the overlap test; scroll bars
                        // are dropped together with their subtree.
                        if ((Utility.IsRectangleInfinity(parentBounding) || parentBounding.IntersectsWith(screenCoord)) && elementType != ControlType.ScrollBar)
                        {
                            if (elementType == ControlType.ListItem)
                            {
                                AutomationElementWrapper parent = element.Parent;
                                // A list item of a combo box is skipped, children included, when
                                // it does not overlap the combo box's own rectangle.
                                if (parent != null && parent.ControlType == ControlType.ComboBox && !parentBounding.IntersectsWith(parent.Location))
                                {
                                    // The element stays in the processed list, so it is not
                                    // revisited from another scan point.
                                    continue;
                                }
                            }

                            //ComboBox and ListItem are context related. A ComboBox's children are only valid if there's a dropped down listBox under
                            //a ComboBox's collapsed size. If the elment is a ListItem, it is also possible that the ListItem is out of the scraping area bound
                            bool scanChildren = true;
                            bool saveString = true;

                            // A drop-down combo box keeps its own text but not its children; any
                            // other combo box is descended into without its own text being saved.
                            if (elementType == ControlType.ComboBox)
                            {
                                if (element.IsDropDownComboBox)
                                {
                                    scanChildren = false;
                                }
                                else
                                {
                                    saveString = false;
                                }
                            }

                            //don't save infinite text results as we can never capture them
                            if (Utility.IsRectangleInfinity(parentBounding))
                            {
                                saveString = false;
                            }

                            // A listed type forces both flags on, overriding the combo box and
                            // infinite-rectangle decisions above; an unlisted type loses its text
                            // but keeps the child decision already made, so matching descendants
                            // can still be reached.
                            if (_controlTypes != null && _controlTypes.Any())
                            {
                                if (_controlTypes.Contains(elementType))
                                {
                                    scanChildren = true;
                                    saveString = true;
                                }
                                else
                                {
                                    saveString = false;
                                }
                            }

                            ControlScrape controlScrape = null;

                            // A matching ControlScrape rule from the configuration overrides every
                            // earlier decision, including the type filter.
                            if (_config != null)
                            {
                                controlScrape = element.GetControlScrapeMatch(_config);
                                if (controlScrape != null)
                                {
                                    saveString = !controlScrape.SkipElement;
                                    scanChildren = !controlScrape.SkipChildren;
                                }
                            }

                            if (scanChildren || saveString)
                            {
                                // count only numbers elements in the debug trace.
                                LogHelper.Logger.TraceDebug(string.Format("Element: {0}, Name {1}, Index {2}", elementType.ProgrammaticName, element.Name, ++count));
                            }
                            if (scanChildren)
                            {
                                //add the childen for eanning
                                var children = element.Children;
                                LogHelper.Logger.TraceDebug(string.Format("Children {0}", children.Length));
                                foreach (var ch in children)
                                {
                                    candidates.Enqueue(ch);
                                }
                            }

                            if (saveString)
                            {
                                AutomationElementInfo elInfo = new AutomationElementInfo(element, controlScrape);
                                LogHelper.Logger.TraceDebug(string.Format("Text {0}", elInfo.Text));
                                // Only non-blank text is stored, so every block later has non-null
                                // text with a Length.
                                if (!string.IsNullOrWhiteSpace(elInfo.Text))
                                {
                                    AddToStringMap(elInfo);
                                }
                            }
                        }
                    }
                }
            }
        }


        private TextResult DoScrapeAndFindRegex(Rectangle screenCoord, string targetRegex)
        {
            TextResult result = new TextResult();
            List<Block> blocks = new List<Block>();
            // Runs a full recognition first, which takes the lock on its own; the block locations
            // used here have already been passed through GetScaledRect by AnalyzeResult.
            TextResult tResult = DoRecognize(screenCoord);
            // The projection is lazy and is re-created on each CreateBlock call; its order matches
            // the order of the joined text.
            var elements = tResult != null && tResult.Blocks != null
                ? tResult.Blocks.Select(x => new AutomationElementInfo() { Text = x.Text, Location = x.Location })
                : Enumerable.Empty<AutomationElementInfo>();

            if (tResult != null && tResult.Blocks != null && tResult.Blocks.Any())
            {
                if (string.IsNullOrEmpty(targetRegex))
                {
                    foreach (var match in elements)
                    {
                        blocks.Add(new Block() { Text = match.Text, Location = match.Location });
                    }
                }
                else
                {
                    // Blocks are joined with one space, the same separator CreateBlock adds to its
                    // running offset, so match indexes line up with block positions.
                    MatchCollection matches = Regex.Matches(string.Join(" ", tResult.Blocks.Select(p => p.Text).ToArray()), targetRegex);
                    foreach (Match item in matches)
                    {
                        string txtString = item.Value;
                        int txtIndex = item.Index;
                        // Each match becomes one block whose text is the matched substring and
                        // whose rectangle covers every block the match touches.
                        Block block = CreateBlock(elements, txtString, txtIndex);
                        if (block != null)
                        {
                            blocks.Add(block);
                        }
                    }
                }

                // With no blocks, the default TextResult is returned without Success being set.
                if (blocks.Any())
                {
                    result.Value = string.Join(" ", blocks.Select(p => p.Text).ToArray());
                    result.Success = true;
                    result.Blocks = blocks;
                }
            }
            return result;
        }

        private TextResult DoScrapeAndFindText(Rectangle screenCoord, string searchText)
        {
            TextResult result = new TextResult();
            List<Block> blocks = new List<Block>();
            TextResult tResult = DoRecognize(screenCoord);
            var elements = tResult != null && tResult.Blocks != null
                ? tResult.Blocks.Select(p => new AutomationElementInfo() { Text = p.Text, Location = p.Location })
                : Enumerable.Empty<AutomationElementInfo>();
            if (tResult != null && tResult.Blocks != null && tResult.Blocks.Any())
            {
                if (string.IsNullOrEmpty(searchText))
                {
                    foreach (var element in elements)
                    {
                        blocks.Add(new Block() { Text = element.Text, Location = element.Location });
                    }
                }
                else
                {
                    // Each index returned here is treated as the start of searchText in the joined
                    // string.
                    IList<int> matches = Utility.AllIndexesOf(string.Join(" ", tResult.Blocks.Select(p => p.Text).ToArray()), searchText);
                    foreach (int matchIndex in matches)
                    {
                        Block block = CreateBlock(elements, searchText, matchIndex);
                        if (block != null)
                        {
                            blocks.Add(block);
                        }
                    }
                }

                if (blocks.Any())
                {
                    result.Value = string.Join(" ", blocks.Select(p => p.Text).ToArray());
                    result.Success = true;
                    result.Blocks = blocks;
                }

            }
            return result;
        }

        /// <summary>
        /// Maps a substring of the space-joined block text, given by its start index and length,
        /// back to the elements it overlaps: an element is taken when the substring starts inside
        /// it, ends inside it, or fully contains it. For "Hello" and "World", joined as "Hello
        /// World", the value "lo Wo" at index 3 ends at 7; "Hello" spans 0 to 4 and holds the
        /// start, "World" spans 6 to 10 and holds the end, so both rectangles are united.
        /// </summary>
        private Block CreateBlock(IEnumerable<AutomationElementInfo> elements, string value, int index)
        {
            int startIndex = 0;
            List<AutomationElementInfo> matchedElements = new List<AutomationElementInfo>();

            foreach (var element in elements)
            {
                //startIndex: the associated match index
                //+1: the element gets re-concated with space (' ')
                if ((startIndex <= index && index <= startIndex + element.Text.Length - 1) ||
                    (startIndex <= index + value.Length - 1 && index + value.Length - 1 <= startIndex + element.Text.Length - 1) ||
                    (index <= startIndex && startIndex + element.Text.Length - 1 <= index + value.Length - 1))
                {
                    matchedElements.Add(element);
                }

                startIndex += element.Text.Length + 1;
            }

            if (matchedElements.Any())
            {
                Rectangle matchRect = Rectangle.Empty;
                for (int i = 0; i < matchedElements.Count; i++)
                {
                    // An empty rectangle stands for no area yet, so the first element's location
                    // is taken as is and later ones are united with it.
                    if (matchRect.IsEmpty)
                    {
                        matchRect = matchedElements[i].Location;
                    }
                    else
                    {
                        matchRect = Rectangle.Union(matchRect, matchedElements[i].Location);
                    }
                }

                // The block text is the searched value, not the texts of the elements it spans.
                return new Block() { Text = value, Location = matchRect };
            }
            else
            {
                // null tells the callers to skip this match.
                return null;
            }
        }

        private AutomationElement ElementFromPoint(int x, int y)
        {
            return AutomationElement.FromPoint(new Point(x, y));
        }

        /// <summary>
        /// Files a saved element under the first existing row whose key is within COORD_OFFSET of
        /// its top edge, checking rows in ascending order. With rows at 100 and 104, an element at
        /// 103 joins row 100 because that row is found first; one at 108 starts a new row keyed
        /// 108.
        /// </summary>
        private void AddToStringMap(AutomationElementInfo info)
        {
            int y = info.Location.Y;

            SortedDictionary<int, AutomationElementInfo> row = null;
            foreach (var pair in _mapStrings)
            {
                if (Math.Abs(pair.Key - y) <= COORD_OFFSET)
                {
                    row = pair.Value;
                    break;
                }
            }

            // A row keyed exactly at this Y would have matched above, so the Add below cannot hit
            // a duplicate key.
            if (row == null)
            {
                // Row contains strings with Elements - sorted dictionary with key - X coordinate and value - AutomationElementInfo
                row = new SortedDictionary<int, AutomationElementInfo>();

                // Map - key - Y coordinate, value - row - sorted dictionary with key - X coordinate and value - AutomationElementInfo 
                _mapStrings.Add(info.Location.Y, row);
            }
            
            if (!row.ContainsKey(info.Location.X))
            {
                // An element whose X coordinate is already in the row is not saved
                row.Add(info.Location.X, info);
            }
        }

        /// <summary>
        /// Flattens the row map into blocks in reading order plus a text summary with one entry per
        /// line of the form {type:text} or {type:text:selected value}.
        /// </summary>
        private TextResult AnalyzeResult(IntPtr topWindow)
        {
            List<Block> blocks = new List<Block>();

            List<string> strings = new List<string>();

            foreach (KeyValuePair<int, SortedDictionary<int, AutomationElementInfo>> pair in _mapStrings)
            {
                foreach (KeyValuePair<int, AutomationElementInfo> kvp in pair.Value)
                {
                    Block b = new Block() { Text = kvp.Value.Text, Location = kvp.Value.Location };

                    // Each location is rewritten in place through ref, using the main window
                    // handle found in DoRecognize.
                    RenneVo.DMS.Utilities.DPiHelpers.GetScaledRect(topWindow, ref b.Location);
                    blocks.Add(b);
                    string s = string.Format("{0}:{1}", kvp.Value.ControlType.LocalizedControlType, kvp.Value.Text);
                    if (!string.IsNullOrEmpty(kvp.Value.SelectedValue))
                    {
                        s = s + ":" + kvp.Value.SelectedValue;
                    }

                    s = "{" + s + "}";
                    strings.Add(s);
                }
            }

            // All scan state is reset here, which makes each recognition independent. Because the
            // fields are shared, calls on one instance, for example through the Async methods,
            // run one at a time under a lock.
            _mapStrings.Clear();
            _processedElements.Clear();
            _controlTypes.Clear();
            return new TextResult() { Value = string.Join(Environment.NewLine, strings.ToArray()), Success = true, Blocks = blocks };
        }
    }

    /// <summary>
    /// Snapshot of one element's type, rectangle and text; the parameterless constructor rebuilds
    /// plain text-and-location entries from blocks for CreateBlock.
    /// </summary>
    class AutomationElementInfo
    {
        public ControlType ControlType { get; set; }
        public Rectangle Location { get; set; }
        public string Text { get; set; }
        public string SelectedValue { get; set; }

        public AutomationElementInfo()
        {
        }

        public AutomationElementInfo(AutomationElementWrapper element)
        {
            ControlType = element.ControlType;
            Location = element.Location;
            Text = element.Text();

            // The selected value is read only for radio buttons and check boxes; for other types
            // it stays null and the summary adds no third part.
            if (ControlType == ControlType.RadioButton || ControlType == ControlType.CheckBox)
            {
                SelectedValue = element.SelectedValue;
            }
        }

        /// <summary>
        /// controlScrape is null when no configuration is set or no rule matched, and it is passed
        /// as is to the wrapper's Text.
        /// </summary>
        public AutomationElementInfo(AutomationElementWrapper element, ControlScrape controlScrape)
        {
            ControlType = element.ControlType;
            Location = element.Location;
            Text = element.Text(controlScrape);

            if (ControlType == ControlType.RadioButton || ControlType == ControlType.CheckBox)
            {
                SelectedValue = element.SelectedValue;
            }
        }
    }
}
