/*
 * Holds one recognition outcome: text, three confidence figures, a success flag, a message,
 * metadata, and the source image as a path or bitmap.
 */
using System.Drawing;

namespace RenneVo.TesseractWrapper.Managed
{
    public class OCRResult
    {
        /// <summary>
        /// Strings start empty and numbers at zero, so a new result reports failure with no null
        /// strings; Image is left null.
        /// </summary>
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
        public Bitmap Image { get; set; }

    }
}
