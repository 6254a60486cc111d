/*
 * Sequential struct in the Windows symbolic-link reparse buffer layout, for use with native calls;
 * the offset and length pairs locate two names within PathBuffer.
 */
using System;
using System.Runtime.InteropServices;

namespace jaltaRen.IO
{
    public struct SymbolicLinkReparseData
    {
        /// <summary>
        /// 520 bytes, room for 260 UTF-16 characters shared by both names.
        /// </summary>
        private const int maxUnicodePathLength = 520;

        public UInt32 ReparseTag;
        public UInt16 ReparseDataLength;
        public UInt16 Reserved;
        public UInt16 SubstituteNameOffset;
        public UInt16 SubstituteNameLength;
        public UInt16 PrintNameOffset;
        public UInt16 PrintNameLength;
        public UInt32 Flags;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = maxUnicodePathLength)]
        public byte[] PathBuffer;
    }
}
