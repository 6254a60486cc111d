/*
 * Wraps a Win32 serial port handle and turns incoming bytes into events. Open configures the port
 * (DCB, timeouts, event mask, queue sizes), purges both queues and only then starts a background
 * thread that waits for comm events. On a received-character event that thread calls Read into the
 * shared m_buffer and raises DataReceived; on an error event it clears and counts the line errors
 * and raises Error. Read and Write lock on the instance, and Close zeroes the handle, which makes
 * IsOpen false and ends the read loop. The error counters build up through SetError until
 * ResetErrors clears them.
 */
using System;
using System.Threading;
using Microsoft.Win32.SafeHandles;
using System.Runtime.InteropServices;

using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Services.Collector
{
    public class SerialComm
    {
        /// <summary>
        /// Receive and transmit queue sizes handed to SetupComm in Open; the receive size also
        /// sizes m_buffer, so one Read delivers at most 4096 bytes.
        /// </summary>
        public const UInt32 DefaultSizeReceivingQueue = 4096;
        public const UInt32 DefaultSizeTransmissionQueue = 4096;
        public const UInt32 DefaultCdTimeout = 2000;
        public const UInt32 DefaultDsrTimeout = 5000;
        public const UInt32 DefaultCtsTimeout = 5000;

        /// <summary>
        /// Handlers get m_buffer itself and run on the read thread; the next Read overwrites the
        /// array only after every handler returns, so a handler that keeps data past its return
        /// must copy the first size bytes. Size may be 0, or -1 when the port was closed before the
        /// read.
        /// </summary>
        public delegate void DataReceivedEvent(Byte[] data, int size);
        public event DataReceivedEvent DataReceived;

        protected void FireDataReceiveEvent(int size)
        {
            if (DataReceived != null)
                DataReceived(m_buffer, size);
        }

        /// <summary>
        /// Receives the raw error flag word from ClearCommError, cast to int.
        /// </summary>
        public delegate void ErrorEvent(int error);
        public event ErrorEvent Error;

        protected void FireErrorEvent(int error)
        {
            if (Error != null)
                Error(error);
        }

        protected Thread m_rxThread;

        /// <summary>
        /// Native port handle; IntPtr.Zero means closed, and IsOpen treats any other value as open.
        /// </summary>
        protected IntPtr m_hPort = IntPtr.Zero;
        protected byte[] m_buffer = new byte[SerialComm.DefaultSizeReceivingQueue];
        /// <summary>
        /// Its handle is put in the OVERLAPPED of every Read so the driver has an event to signal
        /// on completion; it is created unsignalled.
        /// </summary>
        private readonly AutoResetEvent m_readEvent = new AutoResetEvent(false);

        // Statistics of some errors that occurred on the commport.
        private UInt32 m_iRXParityErrors = 0;
        private UInt32 m_iOverrunErrors = 0;
        private UInt32 m_iFrameErrors = 0;
        private UInt32 m_iBreakDetectedErrors = 0;
        private UInt32 m_iIOErrors = 0;
        private UInt32 m_iModeErrors = 0;
        private UInt32 m_iRXOverflowErrors = 0;
        private UInt32 m_iTXQueueErrors = 0;
        /// <summary>
        /// Flag word from the latest ClearCommError, stored by SetError; Read clears it to 0 before
        /// each query.
        /// </summary>
        private UInt32 m_lastError = 0;

        public SerialComm()
        {
        }

        /// <summary>
        /// Zeroes the eight line-error counters so GetErrorStats starts over; m_lastError is left
        /// as it is.
        /// </summary>
        public void ResetErrors()
        {
            m_iRXParityErrors = 0;
            m_iOverrunErrors = 0;
            m_iFrameErrors = 0;
            m_iBreakDetectedErrors = 0;
            m_iIOErrors = 0;
            m_iModeErrors = 0;
            m_iRXOverflowErrors = 0;
            m_iTXQueueErrors = 0;
        }

        /// <summary>
        /// One "Name: count" line per counter, joined with CRLF and with no trailing line break,
        /// ready to append to a log message.
        /// </summary>
        public String GetErrorStats()
        {
            return String.Format("Parity Errors: {0}\r\n" +
                        "Overrun Errors: {1}\r\n" +
                        "Frame Errors: {2}\r\n" +
                        "Breaks Detected: {3}\r\n" +
                        "IO Error: {4}\r\n" +
                        "Mode Error: {5}\r\n" +
                        "RX Overflow Errors: {6}\r\n" +
                        "TX Queue Errors: {7}",
                        m_iRXParityErrors, m_iOverrunErrors,
                        m_iFrameErrors, m_iBreakDetectedErrors,
                        m_iIOErrors, m_iModeErrors,
                        m_iRXOverflowErrors, m_iTXQueueErrors);
        }

        /// <summary>
        /// Any non-zero handle counts as open, including a failure value from CreateFile that stays
        /// in m_hPort until Close runs in Open's finally block.
        /// </summary>
        public bool IsOpen()
        {
            return m_hPort == IntPtr.Zero ? false : true;
        }

        /// <summary>
        /// Returns true only when every configuration step succeeded and the read thread was
        /// started; calling it on an already open instance returns false and leaves the open port
        /// untouched.
        /// </summary>
        public bool Open(Byte portNumber, int baudRate, Byte byteSize, Parity parity, StopBits stopBits, FlowControl flowControl)
        {
            // Example: port 3 gives "COM3:".
            String portName = "COM" + portNumber.ToString() + ":";
            bool ok = false;

            if (IsOpen())
                return false;

            try
            {
                // The handle is stored before it is checked, so a failure value is visible to
                // IsOpen and gets cleared by the finally block.
                m_hPort = Win32SerialComm.CreateFile(
                    portName, 0xC0000000,
                    0,
                    IntPtr.Zero,
                    3,
                    0x48000080,
                    IntPtr.Zero);

                // Steps short-circuit in order: valid handle, DCB settings, timeouts; a false from
                // any of them skips the rest and leaves ok false.
                if (m_hPort != (IntPtr)(-1) && InitDCB(baudRate, byteSize, parity, stopBits, flowControl) &&
                    SetTimeouts())
                {
                    UInt32 mask;
                    // The existing mask is read first so the OR below keeps any bits already set
                    // instead of replacing them.
                    if (Win32SerialComm.GetCommMask(m_hPort, out mask))
                    {
                        // Add other values the we're interested in
                        mask |= Win32SerialComm.EV_RXCHAR | Win32SerialComm.EV_ERR;
                        if (Win32SerialComm.SetCommMask(m_hPort, mask) &&
                            Win32SerialComm.SetupComm(m_hPort, SerialComm.DefaultSizeReceivingQueue, SerialComm.DefaultSizeTransmissionQueue))
                        {
                            // Purging before the thread starts drops whatever sat in the driver
                            // queues before this open, so the first DataReceived only carries new
                            // data.
                            PurgeRx();
                            PurgeTx();

                            // Create RX thread and finish
                            m_rxThread = new Thread(new ThreadStart(ReadThreadProc));
                            m_rxThread.Name = "Commport Read Thread";
                            // A background thread does not keep the process alive if the port is
                            // never closed.
                            m_rxThread.IsBackground = true;
                            m_rxThread.Start();

                            ok = true;
                        }
                    }
                }
            }
            catch
            {
                // Any exception counts as failure; the finally block then closes the half-opened
                // handle so a later Open is allowed.
                ok = false;
            }
            finally
            {
                // IsOpen is true whenever CreateFile returned anything, so this also releases a
                // handle whose configuration failed.
                if (!ok && IsOpen())
                {
                    Close();
                }
            }

            return ok;
        }

        /// <summary>
        /// True while the thread started by the last successful Open is running;
        /// SerialCommCollectorStream needs this as well as IsOpen to count as connected.
        /// </summary>
        public bool IsReading
        {
            get { return (m_rxThread != null && m_rxThread.IsAlive); }
        }

        /// <summary>
        /// ReadThreadProc calls this with m_buffer. Returns -1 when closed, 0 when the driver queue
        /// is empty or the read failed, otherwise the number of bytes read.
        /// </summary>
        protected int Read(byte[] buffer, int size)
        {
            lock (this)
            {
                UInt32 bytesRead = 0;
                Win32SerialComm.OVERLAPPED ov = new Win32SerialComm.OVERLAPPED();
                UInt32 pdwErrors;
                Win32SerialComm.COMSTAT comStat;

                if (!IsOpen())
                    return -1;

                m_lastError = 0;
                // A failed ClearCommError throws CommportException out of the lock; ReadThreadProc
                // catches and logs it and keeps looping.
                if (!Win32SerialComm.ClearCommError(m_hPort, out pdwErrors, out comStat))
                    ThrowException("ClearCommError() failed");

                // Line errors reported here are counted during reads too, so they show in
                // GetErrorStats without an Error event.
                SetError(pdwErrors);

                if (comStat.cbInQue <= 0)   // Win32SerialComm.ClearCommError can return a count that is less than the actual chars in the queue
                    return 0;

                // Reads no more than what is queued: size 4096 with cbInQue 10 asks for 10 bytes,
                // size 4096 with cbInQue 6000 asks for 4096.
                UInt32 bytesToRead = (uint)size;
                if (bytesToRead > comStat.cbInQue)
                    bytesToRead = comStat.cbInQue;

                ov.Offset = 0;
                ov.OffsetHigh = 0;
                SafeWaitHandle waitHandle = m_readEvent.SafeWaitHandle;
                // m_readEvent is a field living as long as the instance, so the borrowed raw
                // handle outlives the read.
                ov.hEvent = waitHandle.DangerousGetHandle();

                if (!Win32SerialComm.ReadFile(m_hPort, buffer, bytesToRead, out bytesRead, ref ov))
                {
                    bytesRead = 0;
                    int nLastErr = Marshal.GetLastWin32Error();
                    // This error code is treated as an empty read and returns 0 without logging.
                    if (38 == nLastErr)
                    {
                        return 0;
                    }
                    else if (Win32SerialComm.ERROR_IO_PENDING == nLastErr)
                    {
                        // Polls without waiting (last argument false), spinning until the pending
                        // read finishes; any error other than ERROR_IO_INCOMPLETE abandons it and
                        // reports 0 bytes.
                        while (!Win32SerialComm.GetOverlappedResult(m_hPort, ref ov, out bytesRead, false))
                        {
                            if (Win32SerialComm.ERROR_IO_INCOMPLETE != Marshal.GetLastWin32Error())
                            {
                                bytesRead = 0;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // Other ReadFile failures are logged and fall through with bytesRead
                        // already reset to 0.
                        String sLog = String.Format("Win32 ReadFile() - {0} failed with Win32 Last Error: {1}. Number of Bytes Read: {2}", m_hPort, nLastErr, bytesRead);
                        Logger.Log(Level.ERROR, new Token(typeof(SerialComm)), sLog);
                    }
                }

                return (int)bytesRead;
            }
        }

        /// <summary>
        /// Returns the bytes written, or 0 when closed or when the write failed; the handle check
        /// happens before taking the lock. It shares the lock with Read, so a write waits for a
        /// read in progress.
        /// </summary>
        public int Write(byte[] data, int size)
        {
            UInt32 numBytesWritten = 0;

            if (IntPtr.Zero == m_hPort)
                return 0;

            lock (this)
            {
                Win32SerialComm.OVERLAPPED ov = new Win32SerialComm.OVERLAPPED();

                // This OVERLAPPED carries no event handle, so completion is polled through
                // GetOverlappedResult below.
                if (!Win32SerialComm.WriteFile(m_hPort, data, (UInt32)size, out numBytesWritten, ref ov))
                {
                    if (Win32SerialComm.ERROR_IO_PENDING == Marshal.GetLastWin32Error())
                    {
                        // Same non-blocking poll as in Read; it loops while the write is still
                        // incomplete.
                        while (!Win32SerialComm.GetOverlappedResult(m_hPort, ref ov, out numBytesWritten, false))
                        {
                            if (Win32SerialComm.ERROR_IO_INCOMPLETE == Marshal.GetLastWin32Error())
                                ov.Offset += numBytesWritten;
                            else
                            {
                                numBytesWritten = 0;
                                break;
                            }
                        }
                    }
                }
            }

            return (int)numBytesWritten;
        }

        /// <summary>
        /// Both purge methods do nothing while closed; the abort flag cancels pending operations on
        /// that side and the clear flag empties that driver queue.
        /// </summary>
        public void PurgeRx()
        {
            if (IntPtr.Zero == m_hPort)
                return;
            Win32SerialComm.PurgeComm(m_hPort, Win32SerialComm.PURGE_RXABORT | Win32SerialComm.PURGE_RXCLEAR);
        }

        public void PurgeTx()
        {
            if (IntPtr.Zero == m_hPort)
                return;
            Win32SerialComm.PurgeComm(m_hPort, Win32SerialComm.PURGE_TXABORT | Win32SerialComm.PURGE_TXCLEAR);
        }

        /// <summary>
        /// Returns false with a mask of 0 when closed, otherwise the driver's current event mask.
        /// </summary>
        public bool GetCommMask(out UInt32 dwEventMask)
        {
            dwEventMask = 0;
            if (IntPtr.Zero == m_hPort)
            return false;
            return Win32SerialComm.GetCommMask(m_hPort, out dwEventMask);
        }

        /// <summary>
        /// Always leaves m_hPort at zero, even if CloseHandle throws, so IsOpen becomes false and
        /// the read loop ends at its next check. Returns false only if CloseHandle threw; calling
        /// it when already closed returns true.
        /// </summary>
        public bool Close()
        {
            bool result = true;
            try
            {
                if (m_hPort != IntPtr.Zero)
                {
                    Win32SerialComm.CloseHandle(m_hPort);
                    result = true;
                }
            }
            catch
            {
                result = false;
            }
            finally
            {
                m_hPort = IntPtr.Zero;
            }
            return result;
        }

        // Reads incoming data (asynchronously)
        private void ReadThreadProc()
        {
            // The loop stops when the port is closed or when m_rxThread no longer refers to this
            // thread, that is after a later Open started a replacement thread.
            while (IsOpen() && Thread.CurrentThread == m_rxThread)
            {
                try
                {
                    UInt32 dwEvent = 0;
                    UInt32 pdwErrors = 0;
                    Win32SerialComm.COMSTAT comStat;

                    // Blocks until one of the events in the mask set by Open occurs; a false
                    // return just leads to the sleep and another pass.
                    if (Win32SerialComm.WaitCommEvent(m_hPort, out dwEvent, IntPtr.Zero))
                    {
                        // A received-character event takes priority: if both bits arrive in one
                        // wait, only the data is handled in this pass.
                        if ((dwEvent & Win32SerialComm.EV_RXCHAR) == Win32SerialComm.EV_RXCHAR)
                        {
                            // nbrCharRead may be 0 or -1, and the event is raised with it anyway.
                            int nbrCharRead = Read(m_buffer, m_buffer.Length);
                            FireDataReceiveEvent(nbrCharRead);
                        }
                        else if ((dwEvent & Win32SerialComm.EV_ERR) != 0)
                        {
                            if (Win32SerialComm.ClearCommError(m_hPort, out pdwErrors, out comStat))
                            {
                                SetError(pdwErrors);
                            }
                            // Error is raised even if ClearCommError failed, with whatever value
                            // pdwErrors holds then.
                            FireErrorEvent((int)pdwErrors);
                        }
                    }
                }
                catch (Exception e)
                {
                    // Exceptions, including the CommportException from Read, are logged and the
                    // loop continues.
                    Logger.Log(Level.ERROR, "Collector - SerialCOMM - ReadThreadProc() {0}", e);
                }
                finally
                {
                    // Runs after every pass, so the thread handles at most about ten events a
                    // second; data arriving in between waits in the driver queue.
                    System.Threading.Thread.Sleep(100);   // This Thread Sleep used for Windows2000 and maybe other OS
                }
            }
        }

        /// <summary>
        /// Reads the current DCB so fields not set here keep the driver's values, then overwrites
        /// speed, framing and flow flags; returns false if either the get or the set fails. The
        /// Parity and StopBits enum values are written directly as bytes, so they must match the
        /// DCB encoding.
        /// </summary>
        protected bool InitDCB(int baudRate, Byte byteSize, Parity parity, StopBits stopBits, FlowControl flowControl)
        {
            Win32SerialComm.DCB dcb = new Win32SerialComm.DCB();

            if (!Win32SerialComm.GetCommState(m_hPort, out dcb))
                return false;

            dcb.BaudRate = baudRate;
            dcb.ByteSize = byteSize;
            dcb.Parity = (Byte)parity;
            dcb.StopBits = (Byte)stopBits;

            // Setup device-control block:
            // - fBinary: binary mode, no EOF check
            // - fParity: enable parity checking
            // - fOutxCtsFlow: CTS output flow control
            // - fOutxDsrFlow: DSR output flow control
            // - fDtrControl: DTR flow control type
            // - fDsrSensitivity: DSR sensitivity
            // - fTXContinueOnXoff: XOFF continues Tx
            // - fOutX: XON/XOFF out flow control
            // - fInX: XON/XOFF in flow control
            // - fErrorChar: enable error replacement
            // - fNull: enable null stripping
            // - fRtsControl: RTS flow control
            // - fAbortOnError: abort reads/writes on error
            dcb.PackedValues |= 1;
            // These first two flags are set for every flow control mode.
            dcb.PackedValues |= 2;

            // Hardware mode sets one group of flags and every other mode sets a different group
            // instead, so None and XonXoff share the same base flags.
            if (FlowControl.Hardware == flowControl)
            {
                dcb.PackedValues |= 4;
                dcb.PackedValues |= 8;
                dcb.PackedValues |= 32;
                dcb.PackedValues |= 64;
                dcb.PackedValues |= 8192;
            }
            else
            {
                dcb.PackedValues |= 16;
                dcb.PackedValues |= 4096;
            }

            // XonXoff adds its two flags on top of the non-hardware group; None adds nothing here.
            if (FlowControl.XonXoff == flowControl)
            {
                dcb.PackedValues |= 256;
                dcb.PackedValues |= 512;
            }

            // Set in every mode, after the flow-control branches.
            dcb.PackedValues |= 16384;
            dcb.XonLim = 1;             // Transmit XON when less than 1 bytes are in the RX buffer
            dcb.XoffLim = 2048;         // Transmit XOFF when less than 2048 bytes free in the RX buffer

            // Set device-control block
            if (!Win32SerialComm.SetCommState(m_hPort, ref dcb))
                return false;

            return true;
        }

        /// <summary>
        /// Returns false if the driver rejects the settings. Under the Win32 timeout rules a
        /// write's total timeout is multiplier times bytes plus constant, so a 1-byte write may
        /// take up to 5001 ms and a 4096-byte write up to 9096 ms.
        /// </summary>
        protected bool SetTimeouts()
        {
            Win32SerialComm.COMMTIMEOUTS timeouts = new Win32SerialComm.COMMTIMEOUTS();

            timeouts.ReadIntervalTimeout = Win32SerialComm.MAXDWORD;
            timeouts.ReadTotalTimeoutMultiplier = 1;
            timeouts.ReadTotalTimeoutConstant = 5000;
            timeouts.WriteTotalTimeoutMultiplier = 1;
            timeouts.WriteTotalTimeoutConstant = 5000;

            if (!Win32SerialComm.SetCommTimeouts(m_hPort, ref timeouts))
                return false;

            return true;
        }

        /// <summary>
        /// Used by Read so a failed driver call escapes as CommportException.
        /// </summary>
        protected void ThrowException(String reason)
        {
            throw new CommportException(reason);
        }

        /// <summary>
        /// Counts each flag set in the word once, so a word with both parity and frame bits adds
        /// one to both counters; a zero word only resets m_lastError.
        /// </summary>
        protected void SetError(UInt32 dwError)
        {
            m_lastError = dwError;
            if (dwError != 0)
            {
                if ((dwError & Win32SerialComm.CE_RXPARITY) != 0)
                    ++m_iRXParityErrors;
                if ((dwError & Win32SerialComm.CE_OVERRUN) != 0)
                    ++m_iOverrunErrors;
                if ((dwError & Win32SerialComm.CE_FRAME) != 0)
                    ++m_iFrameErrors;
                if ((dwError & Win32SerialComm.CE_BREAK) != 0)
                    ++m_iBreakDetectedErrors;
                if ((dwError & Win32SerialComm.CE_IOE) != 0)
                    ++m_iIOErrors;
                if ((dwError & Win32SerialComm.CE_MODE) != 0)
                    ++m_iModeErrors;
                if ((dwError & Win32SerialComm.CE_RXOVER) != 0)
                    ++m_iRXOverflowErrors;
                if ((dwError & Win32SerialComm.CE_TXFULL) != 0)
                    ++m_iTXQueueErrors;
            }
        }
    }
}
