/*
 * Layout flags as powers of two so they combine; All is its own bit, not the union of the others.
 */
using System;

namespace YourSiteExplorer.ObjectModel.Types
{
    [Flags]
    public enum DisplayLayout
    {
        Horizontal = 1,
        Vertical = 2,
        Extended = 4,
        All = 8,
        Undefined = 16,
    }
}
