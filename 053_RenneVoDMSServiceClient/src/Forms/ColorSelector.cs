/*
 * Shows a paged grid of color swatches, each either selected or crossed out, and lets the user
 * flip them by clicking or dragging. AvailableColors or UpdateColors fill the item list, and
 * SortColors orders it and gives each item its index, page and cell; Paint draws only the items on
 * CurrentPage. Mouse down, move and up share _startPoint, _selectionType and _tempSelections to
 * apply a drag over a range of indices. SelectionChanged fires when a drag ends or a bulk change
 * runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace RenneVo.DMS.ServiceClient.Forms
{
    public partial class ColorSelector : UserControl
    {
        /// <summary>
        /// Shared by every ColorSelector instance; its value modulo 3 picks the first key
        /// ColorItem.CompareTo sorts on, and NextSort advances it.
        /// </summary>
        public static int CurrentSort = 0;

        /// <summary>
        /// Pixel edge of each square swatch; with 18 columns and 6 rows, a page spans 270 by 90
        /// pixels.
        /// </summary>
        private int _size = 15;
        private int _currentPage = 0;
        private int _rows = 6;
        private int _cols = 18;
        private List<ColorItem> _colorItems = new List<ColorItem>();
        /// <summary>
        /// Items whose Selected flag the current drag has flipped, kept so they can be flipped back
        /// when the dragged range shrinks.
        /// </summary>
        private List<ColorItem> _tempSelections = new List<ColorItem>();
        private SelectionTypes _selectionType = SelectionTypes.None;
        /// <summary>
        /// Pointer position of the mouse down that began a drag; null when no drag is active, which
        /// makes move and up events do nothing.
        /// </summary>
        private Point? _startPoint = null;

        public ColorSelector()
        {
            InitializeComponent();
            this.Resize += new EventHandler(ColorSelector_Resize);
            this.EnabledChanged += new EventHandler(EnabledChangedHandler);
        }

        #region Properties...
        public int CurrentPage
        {
            get { return _currentPage; }
            set
            {
                _currentPage = value;
                Refresh();
            }
        }

        private void EnabledChangedHandler(object sender, EventArgs e)
        {
            Refresh();
        }

        /// <summary>
        /// Rounds up the item count over 108 swatches per page: 200 colors give 200/108 = 1, plus 1
        /// for the remainder, so 2 pages; an empty list gives 0.
        /// </summary>
        public int Pages
        {
            get
            {
                int count = _colorItems.Count;
                int pageColorCount = _rows * _cols;
                int pages = count / pageColorCount;
                if (count % pageColorCount != 0) pages += 1;
                return pages;
            }
        }

        /// <summary>
        /// Returns the colors of items whose Selected flag is false, the same set UnSelectedColors
        /// returns.
        /// </summary>
        public Color[] RemovedColors
        {
            get
            {
                List<Color> value = new List<Color>();
                foreach (ColorItem colorItem in _colorItems)
                {
                    if (!colorItem.Selected) value.Add(colorItem.Color);
                }

                return value.ToArray();
            }
        }

        public Color[] UnSelectedColors
        {
            get
            {
                List<Color> value = new List<Color>();
                foreach (ColorItem colorItem in _colorItems)
                {
                    if (!colorItem.Selected) value.Add(colorItem.Color);
                }

                return value.ToArray();
            }
        }

        public Color[] SelectedColors
        {
            get
            {
                List<Color> selectedColors = new List<Color>();
                foreach (ColorItem colorItem in _colorItems)
                {
                    if (colorItem.Selected) selectedColors.Add(colorItem.Color);
                }

                return selectedColors.ToArray();
            }
            // Only applies while enabled: every listed color becomes selected and every other item
            // becomes unselected, while an empty array goes through DropAll instead. Listed colors
            // with no matching item are ignored.
            set
            {
                if (this.Enabled)
                {
                    List<Color> selectedColors = new List<Color>(value);
                    if (value.Length != 0)
                    {
                        foreach (ColorItem colorItem in _colorItems)
                        {
                            if (selectedColors.Contains(colorItem.Color))
                            {
                                colorItem.Selected = true;
                            }
                            else
                            {
                                colorItem.Selected = false;
                            }
                        }

                        FireSelectionChanged();
                        Refresh();
                    }
                    else DropAll();
                }
            }
        }

        public Color[] AvailableColors
        {
            get
            {
                List<Color> value = new List<Color>();
                foreach (ColorItem colorItem in _colorItems)
                {
                    value.Add(colorItem.Color);
                }

                return value.ToArray();
            }
            // Replaces all items with new ones that start selected, so prior selection state is
            // lost; UpdateColors keeps it.
            set
            {
                _colorItems.Clear();
                foreach (Color color in value)
                {
                    _colorItems.Add(new ColorItem(color,true));
                }

                SortColors();
                Refresh();
            }
        }
        #endregion

        /// <summary>
        /// Orders items with CompareTo, then lays them out row by row: index 20 lands in column 2
        /// of row 1 at (30, 15), and index 108 starts page 1 back at (0, 0).
        /// </summary>
        private void SortColors()
        {
            _colorItems.Sort();

            int currentX = 0;
            int currentY = 0;
            int index = 0;
            int currentPage = 0;
            foreach (ColorItem item in _colorItems)
            {
                item.Index = index++;
                item.X = currentX * _size;
                item.Y = currentY * _size;
                item.Width = _size;
                item.Height = _size;
                item.Page = currentPage;

                currentX += 1;
                if (currentX >= _cols)
                {
                    currentX = 0;
                    currentY += 1;
                }

                if (currentY == _rows)
                {
                    currentPage += 1;
                    currentX = 0;
                    currentY = 0;
                }
            }
        }

        private void ColorSelector_Resize(object sender, EventArgs e)
        {
        }

        public event EventHandler SelectionChanged;
        public void FireSelectionChanged()
        {
            if (SelectionChanged != null) SelectionChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Items on other pages are skipped; each visible item is filled with its color, and an
        /// unselected one also gets a 2-pixel X drawn 3 pixels inside its square.
        /// </summary>
        private void ColorSelector_Paint(object sender, PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;
            foreach (ColorItem colorItem in _colorItems)
            {
                if (colorItem.Page == CurrentPage)
                {
                    Color lineColor = GetLineColor(colorItem.Color);
                    Color itemColor = GetItemColor(colorItem.Color);

                    using (SolidBrush itemBrush = new SolidBrush(itemColor))
                    graphics.FillRectangle(itemBrush,
                        colorItem.X,
                        colorItem.Y,
                        colorItem.Width,
                        colorItem.Height);

                    if (!colorItem.Selected)
                    {
                        using (Pen linePen = new Pen(lineColor, 2f))
                        {
                        graphics.DrawLine(linePen,
                            colorItem.X + 3, colorItem.Y + 3, colorItem.X + colorItem.Width - 3, colorItem.Y + colorItem.Height - 3);
                        graphics.DrawLine(linePen,
                            colorItem.X + colorItem.Width - 3, colorItem.Y + 3, colorItem.X + 3, colorItem.Y + colorItem.Height - 3);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Scales each channel to 40 percent and keeps alpha: (200, 100, 50) becomes (80, 40, 20),
        /// which darkens the swatches of a disabled control.
        /// </summary>
        private Color SaturateColor(Color c1)
        {
            return Color.FromArgb(c1.A, (int)(c1.R * 0.4), (int)(c1.G * 0.4), (int)(c1.B * 0.4));
        }

        /// <summary>
        /// Picks a contrasting cross color: an average channel of (200 + 50 + 50) / 3 = 100 is
        /// below 128, so the cross is white.
        /// </summary>
        private Color GetLineColor(Color c)
        {
            //simple black & white
            Color value = ((c.R + c.G + c.B) / 3 < 128) ? Color.White : Color.Black;

            if (!this.Enabled) return SaturateColor(value);
            return value;
        }

        private Color GetItemColor(Color c)
        {
            if (!this.Enabled) return SaturateColor(c);
            return c;
        }

        /// <summary>
        /// A press on empty space starts no drag. Otherwise the clicked item's state sets the mode:
        /// pressing a selected item unselects the range, and pressing an unselected one selects it,
        /// with the clicked item flipping at once.
        /// </summary>
        private void ColorSelector_MouseDown(object sender, MouseEventArgs e)
        {
            //allow users to click and drag on the selection box!

            _tempSelections.Clear();

            ColorItem c = GetItemUnderPoint(e.X, e.Y);
            if (c == null) return;

            _startPoint = e.Location;
            _selectionType = c.Selected ? SelectionTypes.Unselecting : SelectionTypes.Selecting;
            UnselectItems(_startPoint.Value, new Point(e.X, e.Y), e.Button == MouseButtons.Right);
        }

        /// <summary>
        /// Applies the final range, then ends the drag and clears its record so the flips stay, and
        /// raises SelectionChanged once per drag.
        /// </summary>
        private void ColorSelector_MouseUp(object sender, MouseEventArgs e)
        {
            if (!_startPoint.HasValue) return;

            UnselectItems(_startPoint.Value, new Point(e.X, e.Y), e.Button == MouseButtons.Right);
            _startPoint = null;
            _selectionType = SelectionTypes.None;

            _tempSelections.Clear();
            FireSelectionChanged();
        }

        private void ColorSelector_MouseMove(object sender, MouseEventArgs e)
        {
            if (!_startPoint.HasValue) return;

            UnselectItems(_startPoint.Value, new Point(e.X, e.Y), e.Button == MouseButtons.Right);
        }

        /// <summary>
        /// Returns the first item on the current page whose square contains the point, or null for
        /// a gap or a point outside the grid.
        /// </summary>
        private ColorItem GetItemUnderPoint(int x, int y)
        {
            foreach (ColorItem c in _colorItems)
            {
                if (c.Rectangle.Contains(x, y) && c.Page == this.CurrentPage)
                {
                    return c;
                }
            }

            return null;
        }

        /// <summary>
        /// Brings the items between the drag's start and current indices into the drag's mode, and
        /// reverts any item flipped earlier in this drag that now falls outside the range. Example:
        /// dragging from index 5 to 10 flips 5 to 10; moving back to 7 flips 8 to 10 back.
        /// </summary>
        private void UnselectItems(Point a, Point b, bool rightButton)
        {
            bool refresh = false;
            ColorItem ca = GetItemUnderPoint(a.X, a.Y);
            // When the pointer is off any item, the end snaps to the first item on the page if the
            // pointer is above the control, and to the last item otherwise.
            ColorItem cb = GetItemUnderPoint(b.X, b.Y);

            //above or below...
            if (cb == null) cb = (b.Y < 0) ? _colorItems.Find(i => i.Page == CurrentPage) : _colorItems.FindLast(i => i.Page == CurrentPage);

            // Swaps the ends so ca holds the lower index, letting drags run backward as well as
            // forward.
            if (ca.Index > cb.Index)
            {
                ColorItem c = ca;
                ca = cb;
                cb = c;
            }

            foreach (ColorItem colorItem in _colorItems)
            {
                if (colorItem.Index >= ca.Index && colorItem.Index <= cb.Index)
                {
                    // Items already at the target state, or already flipped in this drag, are left
                    // alone, so repeated move events do not toggle them again.
                    if (!_tempSelections.Contains(colorItem) && colorItem.Selected != (_selectionType == SelectionTypes.Selecting))
                    {
                        colorItem.Selected = (_selectionType == SelectionTypes.Selecting);
                        _tempSelections.Add(colorItem);

                        refresh = true;
                    }
                }
                else
                {
                    if (_tempSelections.Contains(colorItem))
                    {
                        colorItem.Selected = !colorItem.Selected;
                        _tempSelections.Remove(colorItem);

                        refresh = true;
                    }
                }
            }

            if (refresh) Refresh();
        }

        /// <summary>
        /// Because CurrentSort is static, this also changes the key order other instances use the
        /// next time they sort.
        /// </summary>
        internal void NextSort()
        {
            CurrentSort++;
            SortColors();
            Refresh();
        }

        internal void ClearAll()
        {
            foreach (ColorItem colorItem in _colorItems)
            {
                colorItem.Selected = true;
            }

            Refresh();
            FireSelectionChanged();
        }

        internal void DropAll()
        {
            foreach (ColorItem colorItem in _colorItems)
            {
                colorItem.Selected = false;
            }

            Refresh();
            FireSelectionChanged();
        }

        /// <summary>
        /// Keeps existing items, and their selection, for colors still present; removes items whose
        /// colors are gone; adds new colors as selected items; then re-sorts and repaints without
        /// raising SelectionChanged.
        /// </summary>
        internal void UpdateColors(Color[] newColors)
        {
            List<Color> list = new List<Color>(newColors);
            List<Color> initialList = new List<Color>();//initial colors...
            foreach (ColorItem colorItem in _colorItems)
            {
                initialList.Add(colorItem.Color);
            }

            //remove deleted colors...
            foreach (ColorItem colorItem in _colorItems.ToArray())
            {
                if (!list.Contains(colorItem.Color))
                {
                    _colorItems.Remove(colorItem);
                }
            }

            //add new colors...
            foreach (Color c in newColors)
            {
                if (!initialList.Contains(c))
                {
                    _colorItems.Add(new ColorItem(c,true));
                }
            }

            SortColors();
            Refresh();
        }

        #region nested types...
        enum SelectionTypes { None, Unselecting, Selecting }
        class ColorItem : IComparable
        {
            public ColorItem(Color color,bool selected)
            {
                Color = color;
                Selected = selected;
            }

            public Color Color { get; set; }

            public int Index { get; set; }

            public bool Selected { get; set; }

            public int X { get; set; }
            public int Y { get; set; }

            public int Width { get; set; }
            public int Height { get; set; }

            public Rectangle Rectangle
            {
                get { return new Rectangle(X, Y, Width, Height); }
            }

            #region IComparable Members
            /// <summary>
            /// Compares on the key picked by CurrentSort % 3 and, on ties, falls through the other
            /// two in cycle order: CurrentSort 4 gives saturation, then brightness, then hue. Equal
            /// hue, saturation and brightness return 0.
            /// </summary>
            public int CompareTo(object obj)
            {
                int i = CurrentSort;

                Color a = Color;//this instance's color
                Color b = ((ColorItem)obj).Color;

                //hue: 0
                //saturation: 1
                //brightness: 2
                float[,] cSorts = new float[3, 2];
                cSorts[0, 0] = a.GetHue();
                cSorts[0, 1] = b.GetHue();

                cSorts[1, 0] = a.GetSaturation();
                cSorts[1, 1] = b.GetSaturation();

                cSorts[2, 0] = a.GetBrightness();
                cSorts[2, 1] = b.GetBrightness();

                //if compare is same, move along to next choice
                if (cSorts[i % 3, 0] < cSorts[i % 3, 1]) return -1;
                if (cSorts[i % 3, 0] > cSorts[i % 3, 1]) return 1;

                if (cSorts[(i + 1) % 3, 0] < cSorts[(i + 1) % 3, 1]) return -1;
                if (cSorts[(i + 1) % 3, 0] > cSorts[(i + 1) % 3, 1]) return 1;

                if (cSorts[(i + 2) % 3, 0] < cSorts[(i + 2) % 3, 1]) return -1;
                if (cSorts[(i + 2) % 3, 0] > cSorts[(i + 2) % 3, 1]) return 1;

                return 0;
            }

            #endregion

            /// <summary>
            /// Zero-based page SortColors placed the item on; Paint and GetItemUnderPoint only
            /// consider items on CurrentPage.
            /// </summary>
            public int Page { get; set; }
        }
        #endregion
    }
}
