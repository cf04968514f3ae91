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
