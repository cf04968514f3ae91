/*
 * Defines the XML-serializable form of recognized text, as blocks of characters that each carry a
 * confidence and a location. It also defines the option enums for image preprocessing, rechecking
 * and smoothing. Several of these enums give a second name to the same number, so both spellings
 * convert to one value.
 */
using System;
using System.Xml.Serialization;

namespace RenneVo.SCARCommon
{
    #region TextLocation

    /// <summary>
    /// Serializes as a Blocks root with one Block element per array entry placed directly inside
    /// it.
    /// </summary>
    [XmlRootAttribute(ElementName = "Blocks")]
    public struct WordBlocks
    {
        [XmlElement(ElementName = "Block")]
        public WordBlock[] Blocks;
    }

    /// <summary>
    /// 文字块
    /// </summary>
    public struct WordBlock
    {
        [XmlElement(ElementName = "Value")]
        public String Text;           // 文字块内容
        public Single Confidence;       // 识别度
        /// <summary>
        /// Location serializes through RECT as Left, Top, Width and Height, because the serializer
        /// ignores Right and Bottom.
        /// </summary>
        public RECT Location;         // 文字块在图片中的坐标
        [XmlArray(ElementName = "Characters"), XmlArrayItem(ElementName = "Character")]
        public Character[] Chars;   // 文字块中每个字符的数组
    }

    /// <summary>
    /// 文字位置
    /// </summary>
    public struct WordPosition
    {
        public Int32 Index;           // 文字位置            
        public Int32 Length;          // 文字长度
    }
    #endregion

    #region Preprocess

    public enum PreprocessVersion : uint
    {
        V1 = 0,
        V2 = 1,
        V3 = 2,
        /// <summary>
        /// V4 is 4, not 3, and NoPreprocess is 5, so the values are not consecutive and 3 has no
        /// name.
        /// </summary>
        V4 = 4,
        Version1 = V1,
        Version2 = V2,
        Version3 = V3,
        LocalThreadth = V4,
        NoPreprocess = 5
    }

    public enum RecheckType : uint
    {
        RecheckValue = 0,
        RecheckConfidence = 1,
        /// <summary>
        /// Value holds characters to recheck one by one.
        /// </summary>
        Character = RecheckValue,
        Verify = RecheckValue,
        StringValue = RecheckValue,
        /// <summary>
        /// Value holds a confidence threshold, ExtraValue the replacement for characters under it.
        /// </summary>
        LowConfidence = RecheckConfidence,
        ConfidenceLevelUnder = RecheckConfidence
    }

    public enum SmoothProcessType : uint
    {
        SmoothOffBeforeCapture = 0,
        UnsmoothWhenEnable,
        UnsmoothAlways,
        IgnoreSmooth,
        V3,
        HardwareSmooth = SmoothOffBeforeCapture,
        DirectTextSmooth = UnsmoothWhenEnable,
        DirectTextSmoothSpecial = UnsmoothAlways,
        None = IgnoreSmooth,
        DirectTextSmoothOrdinary = V3
    }

    #endregion
}
