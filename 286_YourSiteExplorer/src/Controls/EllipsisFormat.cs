/*
 * Flags choosing where text is cut; Middle equals End combined with Start (1 | 2).
 */
using System;

namespace YourSiteExplorer.Controls
{
    [Flags]
    public enum EllipsisFormat
    {
        None = 0,
        End = 1,
        Start = 2,
        Middle = 3,
        Path = 4,
        Word = 8,
    }
}
