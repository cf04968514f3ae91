using System;

namespace RenneVo.SCARCommon
{
    /// <summary>
    /// One OCR engine variable (name and value) of an OCRInfo.
    /// </summary>
    public class TessVar : ICloneable
    {
        public string Name { get; set; }

        public string Value { get; set; }

        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
