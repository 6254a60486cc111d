/*
 * COM interop declaration of a speech memory stream, extending ISpeechBaseStream with a settable
 * audio format and a seek. Each call is forwarded by the runtime to the COM object identified by
 * the Guid.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SpeechLib
{
    [Guid("EEB14B68-808B-4ABE-A5EA-B51DA7588008")]
    [TypeIdentifier]
    [ComImport]
    public interface ISpeechMemoryStream : ISpeechBaseStream
    {
        [DispId(1)]
        SpAudioFormat Format
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Position and the returned value are marshalled as VARIANTs, and Origin defaults to the
        /// start of the stream.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object Seek([In, MarshalAs(UnmanagedType.Struct)] object Position, [In] SpeechStreamSeekPositionType Origin = SpeechStreamSeekPositionType.SSSPTRelativeToStart);
    }
}
