using System;
using System.Xml.Serialization;

namespace RenneVo.SCARCommon
{
    #region POINT

    /// <summary>
    /// 坐标点
    /// </summary>
    public struct POINT
    {
        /// <summary>
        /// X 坐标
        /// </summary>
        public Int32 X;

        /// <summary>
        /// Y 坐标
        /// </summary>
        public Int32 Y;
    }

    #endregion

    #region RECT

    /// <summary>
    /// 矩形 (native layout Left, Top, Right, Bottom); XML carries Left, Top, Width, Height.
    /// </summary>
    public struct RECT
    {
        public Int32 Left;
        public Int32 Top;
        [XmlIgnore]
        public Int32 Right;
        [XmlIgnore]
        public Int32 Bottom;

        public Int32 Width
        {
            get { return Right - Left; }
            set { Right = Left + value; }
        }

        public Int32 Height
        {
            get { return Bottom - Top; }
            set { Bottom = Top + value; }
        }
    }

    #endregion

    #region SPIF

    /// <summary>
    /// flags for systemparamterinfo
    /// </summary>
    [Flags]
    public enum SPIF
    {
        /// <summary>
        /// SPIF_SENDWININICHANGE equals SPIF_SENDCHANGE (0x02), so combining them sets only one
        /// bit.
        /// </summary>
        None = 0,
        SPIF_UPDATEINIFILE = 0x01,
        SPIF_SENDCHANGE = 0x02,
        SPIF_SENDWININICHANGE = 0x02
    }

    #endregion
}
