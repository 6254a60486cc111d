using System;
using System.Runtime.InteropServices;

namespace jaltaRen.Services.Collector
{
    /// <summary>
    /// The kernel32 serial-port calls, structures and constants that SerialComm uses (written from
    /// SerialComm, its only caller). Off Windows kernel32 is missing and SerialComm.Open fails.
    /// </summary>
    internal static class Win32SerialComm
    {
        public const UInt32 EV_RXCHAR = 0x0001;
        public const UInt32 EV_ERR = 0x0080;

        public const UInt32 CE_RXOVER = 0x0001;
        public const UInt32 CE_OVERRUN = 0x0002;
        public const UInt32 CE_RXPARITY = 0x0004;
        public const UInt32 CE_FRAME = 0x0008;
        public const UInt32 CE_BREAK = 0x0010;
        public const UInt32 CE_TXFULL = 0x0100;
        public const UInt32 CE_IOE = 0x0400;
        public const UInt32 CE_MODE = 0x8000;

        public const UInt32 PURGE_TXABORT = 0x0001;
        public const UInt32 PURGE_RXABORT = 0x0002;
        public const UInt32 PURGE_TXCLEAR = 0x0004;
        public const UInt32 PURGE_RXCLEAR = 0x0008;

        public const int ERROR_IO_INCOMPLETE = 996;
        public const int ERROR_IO_PENDING = 997;
        public const UInt32 MAXDWORD = 0xFFFFFFFF;

        [StructLayout(LayoutKind.Sequential)]
        public struct OVERLAPPED
        {
            public UIntPtr Internal;
            public UIntPtr InternalHigh;
            public UInt32 Offset;
            public UInt32 OffsetHigh;
            public IntPtr hEvent;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct COMSTAT
        {
            public UInt32 Flags;
            public UInt32 cbInQue;
            public UInt32 cbOutQue;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct COMMTIMEOUTS
        {
            public UInt32 ReadIntervalTimeout;
            public UInt32 ReadTotalTimeoutMultiplier;
            public UInt32 ReadTotalTimeoutConstant;
            public UInt32 WriteTotalTimeoutMultiplier;
            public UInt32 WriteTotalTimeoutConstant;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct DCB
        {
            public Int32 DCBlength;
            public Int32 BaudRate;
            public UInt32 PackedValues;
            public UInt16 wReserved;
            public UInt16 XonLim;
            public UInt16 XoffLim;
            public Byte ByteSize;
            public Byte Parity;
            public Byte StopBits;
            public Byte XonChar;
            public Byte XoffChar;
            public Byte ErrorChar;
            public Byte EofChar;
            public Byte EvtChar;
            public UInt16 wReserved1;
        }

        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern IntPtr CreateFile(String lpFileName, UInt32 dwDesiredAccess, UInt32 dwShareMode,
            IntPtr lpSecurityAttributes, UInt32 dwCreationDisposition, UInt32 dwFlagsAndAttributes, IntPtr hTemplateFile);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool CloseHandle(IntPtr hObject);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool GetCommState(IntPtr hFile, out DCB lpDCB);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool SetCommState(IntPtr hFile, ref DCB lpDCB);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool SetCommTimeouts(IntPtr hFile, ref COMMTIMEOUTS lpCommTimeouts);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool GetCommMask(IntPtr hFile, out UInt32 lpEvtMask);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool SetCommMask(IntPtr hFile, UInt32 dwEvtMask);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool SetupComm(IntPtr hFile, UInt32 dwInQueue, UInt32 dwOutQueue);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool PurgeComm(IntPtr hFile, UInt32 dwFlags);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool ClearCommError(IntPtr hFile, out UInt32 lpErrors, out COMSTAT lpStat);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool WaitCommEvent(IntPtr hFile, out UInt32 lpEvtMask, IntPtr lpOverlapped);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool ReadFile(IntPtr hFile, [Out] byte[] lpBuffer, UInt32 nNumberOfBytesToRead,
            out UInt32 lpNumberOfBytesRead, ref OVERLAPPED lpOverlapped);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool WriteFile(IntPtr hFile, byte[] lpBuffer, UInt32 nNumberOfBytesToWrite,
            out UInt32 lpNumberOfBytesWritten, ref OVERLAPPED lpOverlapped);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool GetOverlappedResult(IntPtr hFile, ref OVERLAPPED lpOverlapped,
            out UInt32 lpNumberOfBytesTransferred, bool bWait);
    }
}
