using AForge.Imaging;
using AForge.Imaging.Filters;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;

namespace RenneVo.TesseractWrapper.Managed
{
    /// <summary>
    /// Keeps pixels matching a listed colour or colour range and paints the rest with the fill
    /// colour; the mode is fixed by the constructor used.
    /// </summary>
    public class RGBColorFiltering : BaseInPlacePartialFilter
    {
        private bool _useFilteredRanges;
        private bool _useColorList;

        private List<ColorRange> _filteredRanges = new List<ColorRange>();
        private List<Color> _colorList = new List<Color>();

        /// <summary>
        /// Each supported format maps to itself, so the filter works in place without changing the
        /// pixel format.
        /// </summary>
        private Dictionary<PixelFormat, PixelFormat> formatTransalations = new Dictionary<PixelFormat, PixelFormat>();

        // fill color
        private byte fillR, fillG, fillB;

        /// <summary>
        /// Create a color filter with a list of color ranges
        /// </summary>
        /// <param name="filteredRanges"></param>
        public RGBColorFiltering(List<ColorRange> filteredRanges)
        {
            this.formatTransalations[PixelFormat.Format24bppRgb] = PixelFormat.Format24bppRgb;
            this.formatTransalations[PixelFormat.Format32bppRgb] = PixelFormat.Format32bppRgb;
            this.formatTransalations[PixelFormat.Format32bppArgb] = PixelFormat.Format32bppArgb;
            this.formatTransalations[PixelFormat.Format8bppIndexed] = PixelFormat.Format8bppIndexed;
            // The caller's list is stored, not copied, so later changes to it by the caller affect
            // filtering.
            _filteredRanges = filteredRanges;
            _useFilteredRanges = true;
            _useColorList = false;
        }

        /// <summary>
        /// Create a color filter based on a list of colors
        /// </summary>
        /// <param name="colorList"></param>
        public RGBColorFiltering(List<Color> colorList)
        {
            this.formatTransalations[PixelFormat.Format24bppRgb] = PixelFormat.Format24bppRgb;
            this.formatTransalations[PixelFormat.Format32bppRgb] = PixelFormat.Format32bppRgb;
            this.formatTransalations[PixelFormat.Format32bppArgb] = PixelFormat.Format32bppArgb;
            this.formatTransalations[PixelFormat.Format8bppIndexed] = PixelFormat.Format8bppIndexed;
            // The caller's list is stored, not copied; AddColorRange and the other range methods
            // do not touch this list.
            _colorList = colorList;
            _useColorList = true;
            _useFilteredRanges = false;
        }

        /// <summary>List of supported pixel formats.
              ///
              /// <para><note>The order of format translations is specified from source image
              /// pixel format prospective - for example initialization list
              /// <b>{ ImagePixelFormat.Format24bppRgb, ImagePixelFormat.Format48bppRgb }</b> should be read
              /// as translation from 24 bpp color image to 48 bpp color image.
              /// </note></para>
              ///
              /// </summary>
        public override Dictionary<PixelFormat, PixelFormat> FormatTranslations { get { return formatTransalations; } }

        public AForge.Imaging.RGB FillColor
        {
            // Fill channels default to zero until set.
            get { return new AForge.Imaging.RGB(this.fillR, this.fillG, this.fillB); }
            set
            {
                this.fillR = value.Red;
                this.fillG = value.Green;
                this.fillB = value.Blue;
            }
        }

        /// <summary>
        /// Adds a filtered color range
        /// </summary>
        /// <param name="filterRange"></param>
        public void AddColorRange(ColorRange filterRange)
        {
            _filteredRanges.Add(filterRange);
        }

        /// <summary>
        /// Clear existing color range list
        /// </summary>
        public void ClearColorRange()
        {
            _filteredRanges.Clear();
        }

        /// <summary>
        /// Removes a filtered range based on index
        /// </summary>
        /// <param name="index"></param>
        public void RemoveColorRange(int index)
        {
            // Indexes at or past the end are ignored, while a negative index still reaches
            // RemoveAt and throws.
            if (index < _filteredRanges.Count)
            {
                _filteredRanges.RemoveAt(index);
            }
        }

        // This filter method should be implemented in every image processing filter
        /// <summary>Process the filter on the specified image.</summary>
              ///
              /// <param name="image">Source image data.</param>
              /// <param name="rect">Image rectangle for processing by the filter.</param>
              protected override void ProcessFilter(UnmanagedImage image, Rectangle rect)
        {
            // Which filtering method are we using?
            if (_useColorList)
            {
                // Colour-list mode takes priority; exactly one flag is set by either constructor.
                ApplyColorList(image, rect);
            }
            else if (_useFilteredRanges)
            {
                ApplyFilteredRange(image, rect);
            }
        }

        private int GetDepth(PixelFormat pixelFormat)
        {
            switch (pixelFormat)
            {
                // The depth is in bits and is divided by 8 for the byte stride, so the 1-bit case
                // gives a pixel size of 0.
                case PixelFormat.Format8bppIndexed:
                    return 8;

                case PixelFormat.Format1bppIndexed:
                    return 1;

                case PixelFormat.Format24bppRgb:
                    return 24;

                case PixelFormat.Format32bppRgb:
                case PixelFormat.Format32bppPArgb:
                case PixelFormat.Format32bppArgb:
                    return 32;

                // Unknown formats are treated as 4 bytes per pixel.
                default:
                    return 32;
            }
        }

        /// <summary>
        /// Apply color range filtering
        /// </summary>
        /// <param name="image"></param>
        /// <param name="rect"></param>
        private unsafe void ApplyFilteredRange(UnmanagedImage image, Rectangle rect)
        {
            // Example: 24bpp gives 3 bytes per pixel and 32bpp gives 4.
            int pixelSize = GetDepth(image.PixelFormat) / 8;

            // Set up part of the image to be filtered
            // processing rectangle
            int startX = rect.Left;
            int startY = rect.Top;
            int stopX = startX + rect.Width;
            int stopY = startY + rect.Height;

            // These are the padding bytes skipped after each row. Example: stride 1200, width 390
            // at 3 bytes gives 1200 - 1170 = 30.
            int offset = image.Stride - (rect.Width * pixelSize);

            // Pointer to the image data
            byte* ptr = (byte*)image.ImageData.ToPointer();

            // Start at the first row of the image data to be processed
            ptr += (startY * image.Stride + startX * pixelSize);

            // red, blue and green variables
            byte red, green, blue;

            // for each row
            for (int y = startY; y < stopY; y++)
            {
                for (int x = startX; x < stopX; x++)
                {   // get the pixel color values at the current pointer
                    // Channels are stored in BGR order, so blue is at byte 0 and red at byte 2;
                    // any alpha byte is left untouched.
                    blue = *ptr;
                    green = pixelSize == 1 ? blue : *(ptr + 1);
                    red = pixelSize == 1 ? blue : *(ptr + 2);

                    // A pixel is painted unless some range matches it; with an empty range list
                    // every pixel gets the fill colour.
                    bool didChange = true;

                    foreach (ColorRange colorRange in _filteredRanges)
                    {
                        // Only the first matching range matters; the order of the ranges does not
                        // change the outcome.
                        if (colorRange.IsInRange(red, green, blue))
                        {   // in range - turn off
                            didChange = false;
                            break;
                        }
                    }

                    if(didChange){ // not in range - turn on
                        if (pixelSize > 1) { ptr[2] = this.fillR; ptr[1] = this.fillG; }
                        ptr[0] = this.fillB;
                    }
                    else { // toggle the other way
                        // Matching pixels get the inverse of the fill colour, so the result has
                        // two colours. Example: a fill of (255,255,255) gives matches (0,0,0). The
                        // subtraction stays in 0..255, so Convert.ToByte cannot overflow.
                        if (pixelSize > 1) { ptr[2] = Convert.ToByte(255 - this.fillR); ptr[1] = Convert.ToByte(255 - this.fillG); }
                        ptr[0] = Convert.ToByte(255 - this.fillB);
                    }


                    // The pointer moves one whole pixel, so it lands on each pixel's blue byte.
                    ptr += pixelSize;
                }

                // The row padding is skipped so the next row starts at startX.
                ptr += offset;
            }

        }

        // Apply a hardcoded list of colors to be filtered
        private unsafe void ApplyColorList(UnmanagedImage image, Rectangle rect)
        {
            int pixelSize = GetDepth(image.PixelFormat) / 8;

            // Set up part of the image to be filtered
            // processing rectangle
            int startX = rect.Left;
            int startY = rect.Top;
            int stopX = startX + rect.Width;
            int stopY = startY + rect.Height;

            // The row-end offset is calculated the same way as in the range mode.
            int offset = image.Stride - (rect.Width * pixelSize);

            // Pointer to the image data
            byte* ptr = (byte*)image.ImageData.ToPointer();

            // Start at the first row of the image data to be processed
            ptr += (startY * image.Stride + startX * pixelSize);

            // red, blue and green variables
            byte red, green, blue;

            // for each row
            for (int y = startY; y < stopY; y++)
            {
                for (int x = startX; x < stopX; x++)
                {   // get the pixel color values at the current pointer
                    blue = *ptr;
                    green = pixelSize == 1 ? blue : *(ptr + 1);
                    red = pixelSize == 1 ? blue : *(ptr + 2);

                    // A pixel is painted unless it exactly matches a listed colour; an empty list
                    // paints everything. Alpha in the listed colours is ignored.
                    bool didChange = true;

                    foreach(Color color in _colorList)
                    {
                        if (color.R == red && color.G == green && color.B == blue)
                        {
                            didChange = false;
                            break;
                        }
                    }

                    // Unlike the range mode, matching pixels keep their original colour.
                    if (didChange)
                    {
                        if (pixelSize > 1) { ptr[2] = this.fillR; ptr[1] = this.fillG; }
                        ptr[0] = this.fillB;
                    }

                    ptr += pixelSize;
                }

                ptr += offset;
            }

        }
    }
}
