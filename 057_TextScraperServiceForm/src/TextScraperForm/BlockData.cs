/*
 * Holds one block's text and screen rectangle, plus a string form of that location; all three
 * start empty rather than null.
 */
using System.Drawing;

namespace TextScraperForm
{
    public class BlockData
    {
        #region Properties

        public BlockData()
        {
            Text = string.Empty;
            Location = Rectangle.Empty;
            LocationString = string.Empty;
        }

        public string Text { get; set; }

        public Rectangle Location { get; set; }

        public string LocationString { get; set; }

        #endregion
    }
}
