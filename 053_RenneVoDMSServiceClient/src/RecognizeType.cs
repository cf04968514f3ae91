/*
 * Three uint-backed values, Recognize, SearchText and SearchRegex, numbered 0, 1 and 2 by order.
 */
namespace RenneVo.DMS.ServiceClient
{
    using RenneVo.Common;
    using RenneVo.Common.Logger;
    using RenneVo.DMS.ServiceClient.AccessibilityClient;
    using System.Diagnostics.CodeAnalysis;

    public enum RecognizeType : uint
    {
        Recognize,
        SearchText,
        SearchRegex
    }
}
