namespace RenneVo.Common
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;
    using RECTF = GPRECTF;

    /// <summary>
    /// This library provides access to the GDI+ Flat API of the gdiplus.dll library, but using C# and .NET managed classes.
    /// The GDI+ classes provide a wrapper over useful or common GDI calls.
    /// You can learn more about GDI+ on MSDN at http://msdn.microsoft.com/en-us/library/ms533798.aspx
    /// </summary>
    public class GdiPlus
    {
        /// <summary>
        /// GDI+ integer rectangle (GpRect).
        /// </summary>
        public struct RECT
        {
            public int X;
            public int Y;
            public int Width;
            public int Height;
        }

        /// <summary>
        /// Gets the GDI HDC from a graphics
        /// </summary>
        /// <param name="graphics">Graphics from which to extract the HDC</param>
        /// <param name="hdc">Resulting HDC</param>
        /// <returns>0 is success</returns>
        [DllImport("gdiplus.dll")]
        public static extern int GdipGetDC(IntPtr graphics, ref IntPtr hdc);

        /// <summary>
        /// Releases a GDI HDC
        /// </summary>
        /// <param name="grahpics">The graphics used to get the HDC</param>
        /// <param name="hdc">The HDC to release</param>
        /// <returns>0 is success</returns>
        [DllImport("gdiplus.dll")]
        public static extern int GdipReleaseDC(IntPtr grahpics, IntPtr hdc);

        /// <summary>
        /// Gets the matrix components into an array of floats
        /// </summary>
        /// <param name="matrix">Matrix to get the components from</param>
        /// <param name="matrixOut">Array of floats to put the components into</param>
        /// <returns>0 is success</returns>
        [DllImport("gdiplus.dll")]
        public static extern int GdipGetMatrixElements(IntPtr matrix, IntPtr matrixOut);
        /// <summary>
        /// Writes the world transform of the graphics into an existing matrix handle, such as one
        /// made by GdipCreateMatrix. It does not allocate a matrix.
        /// </summary>
        [DllImport("gdiplus.dll")]
        public static extern int GdipGetWorldTransform(IntPtr graphics, IntPtr matrix);
        /// <summary>
        /// Creates an infinite region. MeasureCharactersInWord makes one of these per measured
        /// character before GDI+ fills them.
        /// </summary>
        [DllImport("gdiplus.dll")]
        public static extern int GdipCreateRegion(out IntPtr region);
        [DllImport("gdiplus.dll")]
        private static extern int GdipDeleteRegion(IntPtr region);
        [DllImport("gdiplus.dll")]
        public static extern int GdipCreateMatrix(ref IntPtr matrix);

        /// <summary>
        /// Measures the size in pixels required to draw a string
        /// </summary>
        /// <param name="graphics">Graphics with which to draw</param>
        /// <param name="value">The string to measure</param>
        /// <param name="length">The length of the string</param>
        /// <param name="font">The font to use to draw the string</param>
        /// <param name="layoutRect">A rectangle giving the layout dimensions, or 0 for no layout</param>
        /// <param name="stringFormat">The string format</param>
        /// <param name="boundingBox">Pointer to a rectangle receiving the bounding box</param>
        /// <param name="codepointsFitted">Pointer to an int receiving the number of fitted codepoints</param>
        /// <param name="linesFilled">Pointer to an int receiving the number of filled lines</param>
        /// <returns>0 is success</returns>
        [DllImport("gdiplus.dll", CharSet = CharSet.Unicode)]
        public static extern int GdipMeasureString(IntPtr graphics, [MarshalAs(UnmanagedType.LPWStr)] string value, int length, IntPtr font, IntPtr layoutRect, IntPtr stringFormat, IntPtr boundingBox, IntPtr codepointsFitted, IntPtr linesFilled);
        [DllImport("gdiplus.dll")]
        public static extern int GdipCreateFromHDC(IntPtr hdc, ref IntPtr graphics);
        [DllImport("gdiplus.dll")]
        public static extern int GdipCloneFont(IntPtr font, ref IntPtr cloneFont);
        [DllImport("gdiplus.dll")]
        public static extern int GdipGetClip(IntPtr graphics, IntPtr region);

        /// <summary>
        /// Gets the clip bounds of a graphics
        /// </summary>
        /// <param name="graphics">The graphics to get the bounds from</param>
        /// <param name="rect">The resulting clip rectangle</param>
        /// <returns>0 is success</returns>
        [DllImport("gdiplus.dll")]
        public static extern int GdipGetClipBounds(IntPtr graphics, out RECTF rect);

        /// <summary>
        /// Gets the clip bounds of a graphics
        /// </summary>
        /// <param name="graphics">The graphics to get the bounds from</param>
        /// <param name="rect">The resulting clip rectangle</param>
        /// <returns>0 is success</returns>
        [DllImport("gdiplus.dll")]
        public static extern int GdipGetClipBoundsI(IntPtr graphics, out RECT rect);

        /// <summary>
        /// Gets the visible clip bounds of a graphics
        /// </summary>
        /// <param name="graphics">The graphics to get the bounds from</param>
        /// <param name="rect">The resulting clip rectangle</param>
        /// <returns>0 is success</returns>
        [DllImport("gdiplus.dll")]
        public static extern int GdipGetVisibleClipBounds(IntPtr graphics, out RECTF rect);

        /// <summary>
        /// Gets the clip bounds of a region
        /// </summary>
        /// <param name="region">The region to get the bounds from</param>
        /// <param name="graphics">The graphics to use to transform the rectangle</param>
        /// <param name="rect">The resulting clip rectangle</param>
        /// <returns>0 is success</returns>
        [DllImport("gdiplus.dll")]
        public static extern int GdipGetRegionBounds(IntPtr region, IntPtr graphics, ref RECTF rect);
        /// <summary>
        /// Cloning gives a format whose measurable ranges can be replaced without touching the
        /// caller's. MeasureCharacters overwrites the ranges on the format it is given.
        /// </summary>
        [DllImport("gdiplus.dll")]
        public static extern int GdipCloneStringFormat(IntPtr format, ref IntPtr cloneFormat);
        [DllImport("gdiplus.dll")]
        public static extern int GdipDeleteGraphics(IntPtr graphics);
        [DllImport("gdiplus.dll")]
        public static extern int GdipDeleteFont(IntPtr font);
        [DllImport("gdiplus.dll")]
        public static extern int GdipDeleteStringFormat(IntPtr format);
        /// <summary>
        /// The new bitmap takes its resolution from the target graphics.
        /// </summary>
        [DllImport("gdiplus.dll")]
        public static extern int GdipCreateBitmapFromGraphics(int width, int height, IntPtr target, ref IntPtr bitmap);

        /// <summary>
        /// Gets the pixel color of some pixel in a bitmap
        /// </summary>
        /// <param name="bitmap">Bitmap to get the color from</param>
        /// <param name="x">Horizontal position of the pixel</param>
        /// <param name="y">Vertical position of the pixel</param>
        /// <param name="color">Pixel color</param>
        /// <returns>0 is success</returns>
        [DllImport("gdiplus.dll")]
        public static extern int GdipBitmapGetPixel(IntPtr bitmap, int x, int y, IntPtr color);

        /// <summary>
        /// Draws a string
        /// </summary>
        /// <param name="graphics">Graphics with which to draw</param>
        /// <param name="value">The string to draw</param>
        /// <param name="length">The length of the string</param>
        /// <param name="font">The font to draw the string with</param>
        /// <param name="layoutRect">The area the string is allowed to be drawn in</param>
        /// <param name="stringFormat">The string format</param>
        /// <param name="brush">The brush to draw the string with</param>
        /// <returns>0 is success</returns>
        [DllImport("gdiplus.dll", CharSet = CharSet.Unicode)]
        public static extern int GdipDrawString(IntPtr graphics, [MarshalAs(UnmanagedType.LPWStr)] string value, int length, IntPtr font, IntPtr layoutRect, IntPtr stringFormat, IntPtr brush);

        /// <summary>
        /// Gets the horizontal alignement of the text in the string format
        /// </summary>
        /// <param name="format">String format</param>
        /// <param name="align">Text alignement</param>
        /// <returns>0 is success</returns>
        [DllImport("gdiplus.dll")]
        public static extern int GdipGetStringFormatAlign(IntPtr format, ref int align);

        /// <summary>
        /// Gets the vertical alignement of the text in the string format
        /// </summary>
        /// <param name="format">String format</param>
        /// <param name="align">Text alignement</param>
        /// <returns>0 is success</returns>
        [DllImport("gdiplus.dll")]
        public static extern int GdipGetStringFormatLineAlign(IntPtr format, ref int align);

        /// <summary>
        /// Measures the size in pixels required to draw a string and fills a list of regions with corresponding characters
        /// </summary>
        /// <param name="graphics">Graphics with which to draw</param>
        /// <param name="textString">The string to measure</param>
        /// <param name="length">The length of the string</param>
        /// <param name="font">The font to use to draw the string</param>
        /// <param name="layoutRect">A rectangle giving the layout dimensions, or 0 for no layout</param>
        /// <param name="stringFormat">The string format</param>
        /// <param name="characterCount">The number of characters to measure</param>
        /// <param name="region">Array containing the regions in which the string will be drawn</param>
        /// <returns>0 is success</returns>
        [DllImport("gdiplus.dll")]
        public static extern int GdipMeasureCharacterRanges(IntPtr graphics, [MarshalAs(UnmanagedType.LPWStr)] string textString, int length, IntPtr font, IntPtr layoutRect, IntPtr stringFormat, int characterCount, Region[] region);

        /// <summary>
        /// Fills a list of regions with corresponding characters
        /// </summary>
        /// <param name="graphics">Graphics with which to draw</param>
        /// <param name="textString">The string to measure</param>
        /// <param name="length">The length of the string</param>
        /// <param name="font">The font to use to draw the string</param>
        /// <param name="layoutRect">A rectangle giving the layout dimensions</param>
        /// <param name="stringFormat">The string format</param>
        /// <param name="characterCount">The number of characters to measure</param>
        /// <param name="region">Array to be filled with the regions in which the string will be drawn</param>
        /// <returns>0 is success</returns>
        [DllImport("gdiplus.dll", EntryPoint = "GdipMeasureCharacterRanges", ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern int MeasureCharacterRanges(IntPtr graphics, string textString, int length, IntPtr font, ref RectangleF layoutRect, IntPtr stringFormat, int characterCount, [In, Out] IntPtr[] region);

        /// <summary>
        /// Replaces any ranges already set on the format. GDI+ accepts at most 32 ranges per
        /// format, which is why MeasureCharacters works in segments of at most 32 characters.
        /// </summary>
        [DllImport("gdiplus.dll")]
        public static extern int GdipSetStringFormatMeasurableCharacterRanges(IntPtr format, int rangeCount, [In, Out] CharacterRange[] range);
        [DllImport("gdiplus.dll")]
        public static extern int GdipGetFamily(IntPtr font, out IntPtr family);
        [DllImport("gdiplus.dll", ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern int GdipGetFontStyle(IntPtr font, out FontStyle style);
        [DllImport("gdiplus.dll", ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern int GdipGetFontSize(IntPtr font, out float size);
        [DllImport("gdiplus.dll", ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern int GdipGetFontHeight(IntPtr font, IntPtr graphics, out float size);
        [DllImport("gdiplus.dll", ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern int GdipGetFontHeightGivenDPI(IntPtr font, float dpi, out float size);
        [DllImport("gdiplus.dll", ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern int GdipGetFontUnit(IntPtr font, out GraphicsUnit unit);
        /// <summary>
        /// The name buffer must hold at least 32 characters (LF_FACESIZE). Language 0 asks for the
        /// neutral name.
        /// </summary>
        [DllImport("gdiplus.dll", ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern int GdipGetFamilyName(IntPtr family, StringBuilder name, int language);
        /// <summary>
        /// Same entry point as the RECTF overload above, differing only in the rectangle type. Both
        /// receive bounds in the world coordinates of the graphics.
        /// </summary>
        [DllImport("gdiplus.dll", ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern int GdipGetRegionBounds(IntPtr region, IntPtr graphics, ref RectangleF gprectf);
        /// <summary>
        /// Reports how many ranges the format currently holds. MeasureCharactersInWord sizes its
        /// region array from this count rather than from the text.
        /// </summary>
        [DllImport("gdiplus.dll", EntryPoint = "GdipGetStringFormatMeasurableCharacterRangeCount", ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern int GetStringFormatMeasurableCharacterRangeCount(IntPtr format, out int count);

        /// <summary>
        /// Measure an individual word and resturn a list of regions in which its characters lie.
        /// </summary>
        /// <param name="gr">A pointer to the graphics.</param>
        /// <param name="stringformat">A pointer to the string format.</param>
        /// <param name="font">A pointer to the font.</param>
        /// <param name="layoutRect">A pointer to the Layout Rect.</param>
        /// <param name="text">A single word, supported by the specified font.</param>
        /// <returns>A list of regions in which the word's characters should be displayed.</returns>
        private static List<RectangleF> MeasureCharactersInWord(IntPtr gr, IntPtr stringformat, IntPtr font, IntPtr layoutRect, string text)
        {
            // Holds one rectangle per range GDI+ reports, in range order. It stays empty if the
            // format ends up with no ranges.
            List<RectangleF> regions = new List<RectangleF>();

            try
            {
                // One single-character range per character, so rectangle i belongs to text[i].
                // Because of the 32-range limit, text must be at most 32 characters long.
                CharacterRange[] characterRanges = new CharacterRange[text.Length];
                for (int j = 0; j < text.Length; j++)
                {
                    characterRanges[j] = new CharacterRange(j, 1);
                }

                GdipSetStringFormatMeasurableCharacterRanges(stringformat, characterRanges.Count(), characterRanges);
                // layoutRect must point to memory laid out as a RECTF. It is copied because the
                // MeasureCharacterRanges overload takes the rectangle by reference.
                RECTF srcRect = (RECTF)Marshal.PtrToStructure(layoutRect, typeof(RECTF));
                RectangleF lRect = new RectangleF(srcRect.X, srcRect.Y, srcRect.Width, srcRect.Height);
                int count;
                GetStringFormatMeasurableCharacterRangeCount(stringformat, out count);
                if (count > 0)
                {
                    // Every slot needs a live region before the call, because GDI+ writes into
                    // existing regions rather than creating them.
                    IntPtr[] region = new IntPtr[count];
                    for (int i = 0; i < region.Count(); i++)
                    {
                        GdipCreateRegion(out region[i]);
                    }

                    // Measuring the whole segment in one call keeps each character's position
                    // relative to its neighbours in the segment.
                    MeasureCharacterRanges(gr, text, text.Length, font, ref lRect, stringformat, count, region);
                    foreach (var r in region)
                    {
                        RectangleF rec = new RectangleF();
                        // Bounds come back in the coordinate space of gr, so its world transform
                        // affects the result.
                        GdipGetRegionBounds(r, gr, ref rec);
                        regions.Add(rec);
                        GdipDeleteRegion(r);
                    }
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }

            return regions;
        }

        /// <summary>
        /// Takes a string and returns a list of regions for each character in the string.
        /// </summary>
        /// <param name="gr">A pointer to the graphics.</param>
        /// <param name="stringformat">A pointer to the string format.</param>
        /// <param name="font">A pointer to the font.</param>
        /// <param name="layoutRect">A pointer to the layout rectangle.</param>
        /// <param name="text">A string of characters to be measured.</param>
        /// <returns>A list of region rectangles for each character in the text string.</returns>
        public static List<RectangleF> MeasureCharacters(IntPtr gr, IntPtr stringformat, IntPtr font, IntPtr layoutRect, string text)
        {
            // The result can hold fewer rectangles than text has characters. A segment made only
            // of spaces is skipped without being measured, so for "ab  " only "a" and "b" get
            // rectangles.
            List<RectangleF> measureResult = new List<RectangleF>();

            /// Whiteapce, Tab, CarriageReturn, NewLine, VerticalTab are invalid unicode character for DrawString API
            //// http://msdn.microsoft.com/en-us/library/system.drawing.graphics.drawstring(v=vs.110).aspx
           
            if (string.IsNullOrEmpty(text.Trim()))
            {
                // Whitespace-only text yields an empty list. text must not be null, since Trim
                // runs before this check.
                return measureResult;
            }
            
            // The lenght of the array of CharacterRanges can not exceed GDI+ maximum value, 
            //which was unknown when this comments were first written.
            //We need to take the text by segments of 32 characters.
            // This avoids breaking too early when a space appears in the array of characters.
            int maxLength = 32;

            // x represents the start of every group of 32 characters n the text to process.
            // Since maxLength is changed with the last group of characters, we will decrease
            //x by the number of characters the last group misses.
            float previousLeft = 0;

            // The x -= 32 - maxLength below makes each pass advance by the length actually
            // measured. Example: for 40 characters with a space at index 31, indices 0 to 30 are
            // measured first, and the next segment starts at 31.
            for (int x = 0; x < text.Length; x += 32)
            {
                // Makes sure there are enough characters to fill the array.
                if (x + maxLength >= text.Length)
                {
                    // The last segment shrinks to the remaining characters; for example, x = 32 in
                    // a 40-character text gives 8.
                    maxLength = text.Length - x;
                }

                // Removes space characters at the end of the string.
                while(maxLength > 0 && x < text.Length - 1 && text[x + maxLength - 1] == ' ')
                {
                    // The x < text.Length - 1 test stops trimming when the segment starts at the
                    // last character, so a lone final space is still measured.
                    maxLength--;
                }

                // A maxLength of 0 means the whole segment was spaces. Nothing is measured, and x
                // moves on by the full 32.
                if (maxLength > 0)
                {
                    // Extracts the next segment of (maximum) 32 characters to process.
                    string temp = text.Substring(x, maxLength);
                    var result = MeasureCharactersInWord(gr, stringformat, font, layoutRect, temp);
                    if (result.Count > 0)
                    {
                        // Only the first segment's left offset is kept. Every segment is measured
                        // from the same layoutRect origin, so the Left values of later segments
                        // would restart near that origin.
                        if (x == 0)
                        {
                            previousLeft += result[0].Left;
                        }

                        for (int j = 0; j < result.Count; j++)
                        {
                            // Left is a running sum of measured widths, not the measured Left.
                            // Example: a first Left of 2 and widths 5, 6 and 4 place three
                            // characters at 2, 7 and 13.
                            RectangleF rect = new RectangleF(previousLeft, result[j].Top, result[j].Width, result[j].Height);
                            measureResult.Add(rect);
                            previousLeft += result[j].Width;
                        }

                    }

                    // Decrease the value of x to compensate when less than 32 characters are to be proceeds.
                    x -= 32 - maxLength;
                }

                // Sets maxLength to the maximum value so that it will not be diminushed when 
                //the number of remaining characters is less than 32.
                maxLength = 32;
            }

            return measureResult;
        }
    }

    /// <summary>
    /// Rectangle structure useful for Windows API calls
    /// </summary>
    public struct GPRECTF
    {
        // Variables
        internal float X;
        /// <summary>
        /// The fields stay in X, Y, Width, Height order, so the default sequential layout of this
        /// struct matches a GDI+ RectF.
        /// </summary>
        internal float Y;
        internal float Width;
        internal float Height;

        // Constructors
        internal GPRECTF(float x, float y, float width, float height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        // Constructors
        internal GPRECTF(RectangleF rect)
        {
            X = rect.X;
            Y = rect.Y;
            Width = rect.Width;
            Height = rect.Height;
        }

        internal SizeF SizeF
        { get { return new SizeF(Width, Height); } }

        internal RectangleF ToRectangleF()
        {
            return new RectangleF(X, Y, Width, Height);
        }
    }
}
