/*
 * Holds result data: OCRResult carries a value with average, highest and lowest confidence plus an
 * image path and bitmap, TextResult carries text together with its layout, and Block describes one
 * piece of text with its bounding rectangle. TextResult keeps MetaData and Blocks in step: setting
 * either one recomputes the other through Utility, so they are two views of the same data.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using RenneVo.Common;

namespace RenneVo.Common
{
    public class OCRResult
    {
        public OCRResult()
        {
            this.AverageConfidence = 0;
            this.HighestConfidence = 0;
            this.LowestConfidence = 0;
            this.Message = string.Empty;
            this.MetaData = string.Empty;
            this.Success = false;
            this.Value = string.Empty;
            this.ImagePath = string.Empty;
        }

        public double AverageConfidence { get; set; }

        public double HighestConfidence { get; set; }

        public double LowestConfidence { get; set; }

        public string Message { get; set; }

        public string MetaData { get; set; }
        
        public bool Success { get; set; }

        public string Value { get; set; }

        public string ImagePath { get; set; }

        /// <summary>
        /// Image is the only member the constructor leaves unset, so it stays null until assigned.
        /// </summary>
        public Bitmap Image { get; set; }        
    }

    public class TextResult
    {
        private string _metaData = null;
        [NonSerialized]
        private List<Block> _blocks = null;

        public TextResult()
        {
            this.Message = string.Empty;
            // This goes through the MetaData setter, so Utility.XMLToBlocks runs on the empty
            // string and Blocks takes whatever it returns.
            this.MetaData = string.Empty;
            this.Success = false;
            this.Value = string.Empty;
        }

        public string Message { get; set; }

        public bool Success { get; set; }

        public string Value { get; set; }

        public string MetaData
        {
            get
            {
                return _metaData;
            }
            set
            {
                _metaData = value;
                _blocks = Utility.XMLToBlocks(value);
            }
        }

        public List<Block> Blocks
        {
            get
            {
                return _blocks;
            }
            set
            {
                _blocks = value;
                // MetaData reflects the last list assigned; changing items inside that list
                // afterward does not regenerate the XML.
                _metaData = Utility.BlocksToXML(value);
            }
        }
    }

    public class Block
    {
        public string Text;
        
        public Rectangle Location;

        /// <summary>
        /// CharWidths is left null by the constructor, unlike the other fields.
        /// </summary>
        public int[] CharWidths;

        public int Index;

        public string Font;

        public Block()
        {            
            this.Text = string.Empty;
            this.Location = Rectangle.Empty;            
            this.Index = -1;
            this.Font = string.Empty;
        }

        public override string ToString()
        {
            // Example: Text "Hi" at X=10, Y=20, Width=30, Height=12 gives "Hi 10 20 30 12";
            // CharWidths, Index and Font are not included.
            return string.Format("{0} {1} {2} {3} {4}", this.Text, this.Location.X, this.Location.Y, this.Location.Width, this.Location.Height);
        }
    }
}
