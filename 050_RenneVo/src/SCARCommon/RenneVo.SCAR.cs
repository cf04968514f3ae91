/*
 * Declares structures laid out for exchange with native recognition code. They use fixed-size
 * inline strings sized by SizeConst, one-byte booleans, and pointers to arrays of further
 * structures. A stdcall callback type receives ANSI trace text.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace RenneVo.SCARCommon
{
    #region Block

    public struct Block
    {
        /// <summary>
        /// ByValTStr embeds the text as a fixed buffer of 261 characters, so longer text is cut off
        /// and the struct's size stays constant.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 261)]
        public string Text;
        public Single Confidence;
        public RECT Location;
        /// <summary>
        /// CharCount gives how many Character structs Chars points to, because the pointer alone
        /// carries no length.
        /// </summary>
        public Int32 CharCount; // no 填充
        public IntPtr Chars; // 指向字符块的指针
    }

    public struct BlockList
    {
        public Int32 Count; // no 填充
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5000)]
        public string Value; // 代表整个块列表的内容
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string ImagePath; // 配置项所指定的捕获图片的路径(路径+文件名)
        public IntPtr Blocks; // 指向块的指针
    }

    #endregion

    #region Character

    public struct Character
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string Char; // 字符
        public Single Confidence; // 识别度
        public RECT Location; // 字符在图片中的坐标
    }

    #endregion

    #region Configuration

    public struct Configuration
    {
        /// <summary>
        /// U1 marshals each Boolean as a single byte instead of the default four-byte BOOL.
        /// </summary>
        [MarshalAs(UnmanagedType.U1)]
        public Boolean SaveCaptureImage;     // 预分析中期望保护捕获图像
        [MarshalAs(UnmanagedType.U1)]
        public Boolean Sampling;             // 指定是否需要采样来放弃OCR再分析的判断 
        [MarshalAs(UnmanagedType.U1)]
        public Boolean Sharpen;              // 指定是否需要锐化捕获的图像
        public Double ZoomFactor;           // 捕获图像相关的倍增系数(<=0或>1安全值)
        public Int32 ThreshHold;            // 二值化处理的分隔值(-1为采用自动计算的分割值，此外0~255为安全值)
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public String TiffFolderPath;       // 临时捕获图像文件的路径值                        
    }
    #endregion

    #region CallBacks

    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate void TraceDelegate([MarshalAs(UnmanagedType.LPStr)] string message);

    #endregion
}
