using System;
using System.Runtime.InteropServices;

namespace jaltaRen.Framework.Common.FileSummary
{
    /// <summary>
    /// The sequential layout matches the field positions that native code reads, so do not reorder these
    /// fields.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct PropSpec
    {
        public int ulKind;

        public IntPtr Name_Or_ID;
    }
}
