/*
 * Flag set of explorer commands and notifications, held as a 64-bit value so members combine with
 * bitwise OR.
 */
using System;

namespace YourSiteExplorer
{
    [FlagsAttribute]
    public enum Actions:UInt64
    {
        /// <summary>
        /// Reset is zero, so HasFlag(Reset) is true for any value; test it by equality instead.
        /// </summary>
        Reset            = 0x000,
        Show             = 0x001,
        Open             = 0x002,
        Close            = 0x004,
        Save             = 0x008,
        Delete           = 0x010,
        Refresh          = 0x020,
        Edit             = 0x040,
        FontFormat       = 0x080,
        Clipboard        = 0x100,
        Copy             = 0x200,
        Cut              = 0x400,
        Paste            = 0x800,
        Print            = 0x1000,
        PrintPreview     = 0x2000,
        YourSite         = 0x4000,
        CallAccouting    = 0x8000,
        IQ               = 0x10000,
        ToggleRoutingToolbox = 0x20000,
        SelectionChanged = 0x40000,
        /// <summary>
        /// 524288 and 1048576 are 0x80000 and 0x100000, continuing the single-bit sequence.
        /// </summary>
        Activate = 524288,
        Shown = 1048576,
    }
}
