using System;
using System.Runtime.InteropServices;

namespace jaltaRen.Framework.Common.FileSummary
{
    /// <summary>
    /// The explicit offsets fix the field positions that native code reads, so do not reorder these
    /// fields.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 8, CharSet = CharSet.Unicode)]
    public struct PropSpec
    {
        [FieldOffset(0)]
        public int ulKind;

        [FieldOffset(4)]
        public IntPtr Name_Or_ID;
    }
}
