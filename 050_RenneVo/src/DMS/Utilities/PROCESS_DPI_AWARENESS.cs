/*
 * Lists the three process DPI awareness levels, numbered 0 to 2 as in the Windows API.
 */
using System;

namespace RenneVo.DMS.Utilities
{
    #region Enum

    public enum PROCESS_DPI_AWARENESS
    {
        PROCESS_DPI_UNAWARE = 0,
        PROCESS_SYSTEM_DPI_AWARE = 1,
        PROCESS_PER_MONITOR_DPI_AWARE = 2
    }

    #endregion
}
