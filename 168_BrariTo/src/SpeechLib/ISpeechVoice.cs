/*
 * COM interop declaration of a speech voice that exposes a replaceable output stream, speaks text
 * and waits for it to finish.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SpeechLib
{
    [Guid("269316D8-57BD-11D2-9EEE-00C04F797396")]
    [TypeIdentifier]
    [ComImport]
    public interface ISpeechVoice
    {
        [DispId(4)]
        ISpeechBaseStream AudioOutputStream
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
        /// Text is passed as a BSTR, and the flags default to 0, which also equals
        /// SVSFParseAutodetect.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(12)]
        int Speak([In, MarshalAs(UnmanagedType.BStr)] string Text, [In] SpeechVoiceSpeakFlags Flags = SpeechVoiceSpeakFlags.SVSFDefault);

        /// <summary>
        /// Waits up to msTimeout for speech to finish, and the bool reports the outcome.
        /// </summary>
        [DispId(19)]
        bool WaitUntilDone([In] int msTimeout);
    }
}
