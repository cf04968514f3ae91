using RenneVo.Logging;

namespace RenneVo.Scripting.Connectors
{
    /// <summary>
    /// Area of a rectangle used for an offset.
    /// </summary>
    public enum OffsetZone
    {
        // Can be used as a flip-flop because of their values
        TopRight,
        /// <summary>
        /// The four corner members come first, so they occupy values 0 to 3.
        /// </summary>
        TopLeft,
        BottomRight,
        BottomLeft,

        // Can't be a flip-flop
        RightHalf,
        LeftHalf,
        TopHalf,
        BottomHalf,
        EntireArea,
    };

    /// <summary>
    /// Reference point on a rectangle from which an offset is measured.
    /// </summary>
    public enum OffsetFrom
    {
        TopRight,
        TopLeft,
        BottomRight,
        BottomLeft,
        CenterRight,
        CenterLeft,
        DeadCenter
    };
}
