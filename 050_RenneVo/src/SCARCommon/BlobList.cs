/*
 * Mirrors a native list header, holding an item count and a pointer to the items.
 */
using System;
using System.Xml.Serialization;

namespace RenneVo.SCARCommon
{
    #region Preprocess Blob

    public struct BlobList
    {
        public Int32 Count; // no 填充
        public IntPtr Blobs; // 指向块的指针
    }

    #endregion
}
