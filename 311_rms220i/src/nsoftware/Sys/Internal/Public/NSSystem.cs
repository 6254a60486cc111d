/*
 * Static facade for local memory, error text, performance counters and socket QOS. Each member
 * forwards unchanged to a static method of rms220i.IjH and keeps no state. State that must outlive
 * a call stays with the caller: an allocation travels as an IntPtr from AllocHLocal to FreeHLocal.
 * The QOS handle and last flow id live in caller variables that each UpdateQOS receives by ref and
 * that QOSCloseHandle finally takes.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Net.Sockets;

namespace nsoftware.Sys.Internal.Public
{
    /// <summary>
    /// This API is not for public use and may change without notice. Do not use this API in your application.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal sealed class NSSystem
    {
        public static IntPtr AllocHLocal(int size) { return rms220i.IjH.M(size); }
        /// <summary>
        /// IjH.M is overloaded: AllocHLocal passes an int, and this call passes nothing.
        /// </summary>
        public static void ClearLastError() { rms220i.IjH.M(); }
        public static string FormatLastError() { return rms220i.IjH.i(); }
        public static string FormatMessage(int messageId) { return rms220i.IjH.ED(messageId); }
        /// <summary>
        /// hMem is by ref, so the helper can change the caller's variable itself and not only the
        /// memory it points to.
        /// </summary>
        public static void FreeHLocal(ref IntPtr hMem) { rms220i.IjH.Y(ref hMem); }
        public static int GetLastError() { return rms220i.IjH.H(); }
        public static byte[] PtrToByteArray(IntPtr ptr, int size) { return rms220i.IjH.g(ptr, size); }
        public static bool QueryPerformanceCounter(ref long lpPerformanceCount) { return rms220i.IjH.c(ref lpPerformanceCount); }
        public static bool QueryPerformanceFrequency(ref long lpFrequency) { return rms220i.IjH.f(ref lpFrequency); }
        public static bool QOSCloseHandle(IntPtr hQOSHandle) { return rms220i.IjH.EE(hQOSHandle); }
        /// <summary>
        /// The three overloads call three different helpers (P, H, h), differing only in whether an
        /// EndPoint and a DSCP value are supplied.
        /// </summary>
        public static void UpdateQOS(Socket oldSocket, Socket newSocket, ref IntPtr hQOSHandle, short QOSTrafficType, ref int QOSLastFlowId) { rms220i.IjH.P(oldSocket, newSocket, ref hQOSHandle, QOSTrafficType, ref QOSLastFlowId); }
        public static void UpdateQOS(Socket oldSocket, Socket newSocket, EndPoint ep, ref IntPtr hQOSHandle, short QOSTrafficType, ref int QOSLastFlowId) { rms220i.IjH.H(oldSocket, newSocket, ep, ref hQOSHandle, QOSTrafficType, ref QOSLastFlowId); }
        public static void UpdateQOS(Socket oldSocket, Socket newSocket, EndPoint ep, ref IntPtr hQOSHandle, short QOSTrafficType, ref int QOSLastFlowId, int QOSDSCPValue) { rms220i.IjH.h(oldSocket, newSocket, ep, ref hQOSHandle, QOSTrafficType, ref QOSLastFlowId, QOSDSCPValue); }
    }
}
