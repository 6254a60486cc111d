/*
 * Records audio from one wave input device into a RIFF/WAVE file through the winmm waveIn API. The
 * constructor creates a fixed set of WaveInBuffer objects and starts a background buffer manager
 * thread. It then opens the device with an 8 kHz mono mu-law format and prepares each buffer
 * header. Start opens the output file, writes the header, hands every buffer to the driver and
 * starts capture. The driver callback queues each filled buffer and signals the manager thread,
 * which appends the data to the file and resends the buffer while the state is RECORDING. After
 * Stop resets the device, the last returned buffer makes the manager thread patch the header
 * sizes, close the file, set STOPPED and raise OnRecordingFinished.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using System.Threading;

namespace jaltaRen.Common.WaveLib
{
    /// <summary>
    /// Instances come only from the internal constructors. Dispose or the finalizer runs Cleanup,
    /// which stops capture, closes the device and file, and ends the manager thread.
    /// </summary>
    public class WaveIn : IDisposable
    {
        #region Constants

        /// <summary>
        /// Default size passed to each WaveInBuffer; 0x4000 is 16384.
        /// </summary>
        const uint DEFAULT_BUFFER_SIZE = 0x4000;

        /// <summary>
        /// Default number of buffers that circulate between this object and the driver.
        /// </summary>
        const uint DEFAULT_BUFFER_COUNT = 0x3;

        #endregion

        #region Nested Types

        /// <summary>
        /// Indexes into m_arrEvents, the set of handles the manager thread waits on.
        /// WaitHandle.WaitAny reports the lowest signaled index, so DEVICE_OPEN is handled ahead of
        /// DEVICE_CLOSED and DATA when several are set at once.
        /// </summary>
        private enum EVENTS
        {
            DEVICE_OPEN = 0,
            DEVICE_CLOSED,
            CLEANUP,
            DATA,
            EXIT
        }

        /// <summary>
        /// STOPPED until Start, RECORDING while buffers are resent, and STOPPING after Stop until
        /// the last buffer returns or the device closes. Start and IsRecording treat WAITING_TO_REC
        /// like RECORDING.
        /// </summary>
        public enum WAVE_STATE
        {
            STOPPED = 0x0,
            STOPPING,
            WAITING_TO_REC,
            RECORDING
        }

        #endregion

        #region Members

        /// <summary>
        /// Native waveIn handle. It is IntPtr.Zero when no device is open, which Stop, CloseDevice
        /// and ResetDevice test before calling the driver.
        /// </summary>
        private IntPtr m_waveInDevice = IntPtr.Zero;

        /// <summary>
        /// Capture format from BuildFormat. Its wFormatTag picks the open flags in OpenDevice, and
        /// its fields are copied into the file header by WriteHeader.
        /// </summary>
        private WaveInterop.WAVEFORMATEX m_waveFormat;

        /// <summary>
        /// Buffers owned by this object: created in AllocBuffers, prepared on the device in
        /// OpenDevice, unprepared in CloseDevice and disposed in FreeBuffers.
        /// </summary>
        private WaveInBuffer[] m_waveBuffers;

        /// <summary>
        /// Carries WIM_DATA messages from the driver callback thread to the buffer manager thread.
        /// </summary>
        private WaveMessageQueue m_messageQueue = null;

        /// <summary>
        /// Allocated in AllocBuffers and released in FreeBuffers only when IsAllocated.
        /// </summary>
        private System.Runtime.InteropServices.GCHandle m_gcBufferArrayHandle;

        /// <summary>
        /// Holds the delegate passed to waveInOpen. Keeping it in a field keeps it reachable while
        /// the driver may call it, because the garbage collector cannot see the native reference.
        /// </summary>
        private WaveInterop.WaveInCallbackHandler m_waveInCallbackProc;

        /// <summary>
        /// Writer for the current output file. It is non-null only between OpenFile and CloseFile,
        /// and CloseFile tests it so a second close does nothing.
        /// </summary>
        private BinaryWriter m_binWriter = null;

        private event EventHandler m_recordingFinishedEvent;
        private event WaveErrorHandler m_recordingErrorEvent;

        /// <summary>
        /// Path of the current recording. OpenFile replaces it with the name actually created, and
        /// WriteChunkSizes reads that file's length from disk.
        /// </summary>
        private string m_fileName = "";

        /// <summary>
        /// Guards state, the buffer array, the file writer and device open and close. The State
        /// property also takes it, which works inside an outer lock because Monitor locks are
        /// reentrant.
        /// </summary>
        private object m_syncLock = null;

        /// <summary>
        /// Runs BufferManagerProc from the constructor until Cleanup signals EXIT.
        /// </summary>
        Thread m_BufferManagerThread = null;

        private WAVE_TYPE m_waveType = WAVE_TYPE.MULAW;

        private int m_deviceID = -1;

        /// <summary>
        /// Five manual-reset events indexed by EVENTS. The manager thread resets each one before
        /// running its handler.
        /// </summary>
        WaitHandle[] m_arrEvents = null;

        /// <summary>
        /// Bytes appended to the data chunk of the current file. Start and CloseFile clear it, and
        /// WriteChunkSizes stores it at header offset 42.
        /// </summary>
        uint m_dataLength = 0;

        uint m_bufferSize = 0;

        uint m_bufferCount = 0;

        /// <summary>
        /// Number of buffers currently with the driver. It is raised before each SendBuffer and
        /// lowered as each WIM_DATA is processed. When it reaches zero outside RECORDING the
        /// recording is complete; WaitForHeadersToReturn polls it.
        /// </summary>
        private uint BuffersInDevice = 0;

        bool m_disposed = false;

        WAVE_STATE m_state = WAVE_STATE.STOPPED;

        #endregion

        #region Constructors

        private WaveIn()
        {
        }

        /// <summary>
        /// Uses the defaults: three buffers of 0x4000 each.
        /// </summary>
        internal WaveIn(int deviceID) : this(deviceID, DEFAULT_BUFFER_COUNT, DEFAULT_BUFFER_SIZE) { }

        /// <summary>
        /// The order of steps matters. The events and queue must exist before the driver can call
        /// WaveInCallback, the manager thread must run before the device opens, and the buffers
        /// must exist before OpenDevice prepares their headers. An exception from OpenDevice leaves
        /// this constructor after the thread has already started.
        /// </summary>
        internal WaveIn(int deviceID, uint bufferCount, uint bufferSize)
        {
            m_disposed = false;

            m_syncLock = new object();

            State = WAVE_STATE.STOPPED;

            m_deviceID = deviceID;

            m_bufferCount = bufferCount;

            m_bufferSize = bufferSize;

            // Sized DATA + 2 so that EXIT, the value after DATA, gets the last slot: five handles,
            // indexes 0 to 4.
            m_arrEvents = new WaitHandle[(int)EVENTS.DATA + 2];

            m_arrEvents[(int)EVENTS.DEVICE_OPEN] = new ManualResetEvent(false);

            m_arrEvents[(int)EVENTS.DEVICE_CLOSED] = new ManualResetEvent(false);

            m_arrEvents[(int)EVENTS.CLEANUP] = new ManualResetEvent(false);

            m_arrEvents[(int)EVENTS.EXIT] = new ManualResetEvent(false);

            m_arrEvents[(int)EVENTS.DATA] = new ManualResetEvent(false);

            m_messageQueue = new WaveMessageQueue(10);

            // Bound once, so the same delegate instance reaches waveInOpen and stays referenced by
            // m_waveInCallbackProc.
            m_waveInCallbackProc = new WaveInterop.WaveInCallbackHandler(WaveInCallback);

            AllocBuffers(bufferCount, bufferSize);

            // The manager thread is running before the device opens, so a WIM_OPEN raised during
            // waveInOpen is handled.
            InitCleanupThread();

            m_waveType = WAVE_TYPE.MULAW;

            // MULAW gives format tag 7, so OpenDevice opens with WAVE_MAPPED plus a callback
            // function.
            m_waveFormat = BuildFormat(m_waveType);

            // The device is opened and its headers prepared here, so Start only has to open the
            // file and queue the buffers.
            OpenDevice();
        }

        /// <summary>
        /// Finalizer route to Cleanup. Dispose suppresses finalization after running Cleanup
        /// itself, so Cleanup does not run from both routes.
        /// </summary>
        ~WaveIn()
        {
            Cleanup();
        }

        #endregion

        #region Public Methods

        public void Dispose()
        {
            if (!m_disposed)
            {
                Cleanup();

                System.GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Teardown runs in a fixed order: stop capture, close the device after waiting for
        /// buffers, finalize the file, mark disposed, end the manager thread, then free the
        /// buffers. Freeing comes last so the manager thread is not using a buffer while it is
        /// being disposed.
        /// </summary>
        protected virtual void Cleanup()
        {
            if (this.State == WAVE_STATE.RECORDING)
                Stop();

            // CloseDevice waits up to 2000 ms for BuffersInDevice to reach zero before it
            // unprepares the headers and closes the handle.
            CloseDevice();

            // If HandleDeviceData has already finished the file, this does nothing because
            // m_binWriter is null.
            CloseFile();

            // Set before EXIT so the manager thread leaves on whichever event wakes it next,
            // because it checks m_disposed after every wait.
            m_disposed = true;

            ((ManualResetEvent)m_arrEvents[(int)EVENTS.EXIT]).Set();

            // Gives the thread three seconds to leave. On timeout it is aborted, and
            // BufferManagerProc catches the ThreadAbortException and calls ResetAbort so the
            // thread simply returns.
            if (!m_BufferManagerThread.Join(TimeSpan.FromSeconds(3)))
            {
                LoggerUtil.LogError(
                        "WaveIn::Cleanup",
                        String.Format(
                            "[WAVE-IN] - [{0}] Handle:[{1}] - Timed out on Cleanup thread join, aborting...",
                            m_deviceID, m_waveInDevice.ToInt32()));

                m_BufferManagerThread.Abort();
            }

            FreeBuffers(true);
        }

        private void CheckDisposed()
        {
            if (m_disposed)
                throw new ObjectDisposedException("Object has been disposed");
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();

            builder.AppendFormat("----\r\n[WAVE-IN] - DeviceID:[{0}] Handle:[{1}]\r\nBUFFERS\r\n",
                    m_deviceID, m_waveInDevice.ToInt32());

            for (int bufferIndex = 0; bufferIndex != m_waveBuffers.Length; bufferIndex++)
                builder.AppendFormat("{0}\r\n", m_waveBuffers[bufferIndex].ToString());

            builder.AppendFormat("----");

            return builder.ToString();
        }

        /// <summary>
        /// Begins a recording only from STOPPED, and then returns true. From RECORDING or
        /// WAITING_TO_REC it stops the current recording and returns false. From STOPPING it
        /// returns false and does nothing. Exceptions from OpenFile, the header write or
        /// waveInStart propagate to the caller.
        /// </summary>
        public bool Start(string fileName)
        {
            lock (m_syncLock)
            {
                CheckDisposed();

                m_fileName = fileName;

                m_dataLength = 0;

                switch (State)
                {
                    case WAVE_STATE.STOPPED:

                        // OpenFile may choose a numbered name such as name_1.wav when the
                        // requested file exists, and it throws when every candidate exists.
                        OpenFile(fileName);

                        LoggerUtil.LogComment(
                            "WaveIn::Start",
                            String.Format(
                                "[WAVE-IN] - [{0}] Handle:[{1}] - Recording File:[{2}]",
                                m_deviceID, m_waveInDevice.ToInt32(), m_fileName));

                        // The header is written before any samples. With WAVEFORMATEX's usual
                        // field widths this places the data chunk at byte 46, right after the size
                        // field that WriteChunkSizes later patches.
                        WriteHeader();

                        // Each buffer is counted before it is sent, so a WIM_DATA that arrives
                        // quickly cannot push BuffersInDevice below the number still with the
                        // driver.
                        for (int bufferIndex = 0; bufferIndex != m_waveBuffers.Length; bufferIndex++)
                        {
                            BuffersInDevice++;

                            m_waveBuffers[bufferIndex].SendBuffer();
                        }

                        // Capture starts only after every buffer is queued, so the driver has room
                        // from the first sample.
                        BeginRecording();

                        return true;

                    case WAVE_STATE.WAITING_TO_REC:
                    case WAVE_STATE.RECORDING:
                        // A Start during recording acts as a stop request.
                        Stop();

                        return false;

                    case WAVE_STATE.STOPPING:
                        return false;

                    default:
                        throw new Exception("Unknown state");
                }
            }
        }

        /// <summary>
        /// Acts only on RECORDING or WAITING_TO_REC. With a device open it sets STOPPING and resets
        /// the device; the driver returns every queued buffer through WIM_DATA, and
        /// HandleDeviceData finishes the recording when the last one arrives. With no device open
        /// it sets STOPPED directly and raises no finished event.
        /// </summary>
        public void Stop()
        {
            lock (m_syncLock)
            {
                if (m_state == WAVE_STATE.STOPPING || m_state == WAVE_STATE.STOPPED)
                {
                    LoggerUtil.LogComment(
                        "WaveIn::Stop",
                        String.Format(
                            "[WAVE-IN] - [{0}] Handle:[{1}] - Device already stopped or stopping",
                            m_deviceID, m_waveInDevice.ToInt32()));

                    return;
                }

                if (m_waveInDevice != IntPtr.Zero)
                {
                    State = WAVE_STATE.STOPPING;

                    // The state moves to STOPPED later, in HandleDeviceData or HandleDeviceClose.
                    ResetDevice();
                }
                else
                {
                    LoggerUtil.LogWarning(
                        "WaveIn::Stop",
                        String.Format(
                            "[WAVE-IN] - [{0}] Handle:[{1}] - Stop called when device not opened - State:[{2}]",
                            m_deviceID, m_waveInDevice.ToInt32(), State.ToString()));

                    State = WAVE_STATE.STOPPED;
                }
            }
        }

        /// <summary>
        /// Read under m_syncLock like the other shared fields.
        /// </summary>
        public int DeviceID
        {
            get
            {
                int deviceId = -1;

                lock (m_syncLock)
                {
                    deviceId = m_deviceID;
                }

                return deviceId;
            }
        }

        /// <returns>Count of how many input wave devices we have</returns>
        public static uint GetDeviceCount()
        {
            uint numDevices = WaveInterop.waveInGetNumDevs();

            return numDevices;
        }

        /// <summary>
        /// Fills a WAVEINCAPS for the given id and returns its text form. A nonzero MMRESULT
        /// becomes an ApplicationException naming the MMSYSERR value.
        /// </summary>
        public static string GetDeviceCaps(int deviceID)
        {
            WaveInterop.WAVEINCAPS waveOutCaps = new WaveInterop.WAVEINCAPS();

            uint mmr = 0;

            mmr = WaveInterop.waveInGetDevCaps(deviceID, ref waveOutCaps, 80);

            if (mmr != 0)
            {
                throw new ApplicationException(
                    String.Format(
                        "ERROR:[{0}] - waveOutGetDevCaps", (WaveInterop.MMSYSERR)mmr));
            }

            return waveOutCaps.ToString();
        }

        #endregion

        #region Properties

        public bool Disposed
        {
            get
            {
                bool isDisposed = false;

                lock (m_syncLock)
                {
                    isDisposed = m_disposed;
                }

                return isDisposed;
            }
        }

        /// <summary>
        /// Every read and write takes m_syncLock. Code that already holds the lock reenters it
        /// here.
        /// </summary>
        public WAVE_STATE State
        {
            get
            {
                WAVE_STATE state = WAVE_STATE.STOPPED;

                lock (m_syncLock)
                {
                    state = m_state;
                }

                return state;
            }

            set
            {
                lock (m_syncLock)
                {
                    m_state = value;
                }
            }
        }

        /// <summary>
        /// Reads m_state directly, without the lock that State uses. It is true for RECORDING and
        /// WAITING_TO_REC and false while STOPPING.
        /// </summary>
        public bool IsRecording
        {
            get
            {
                return (m_state == WAVE_STATE.RECORDING || m_state == WAVE_STATE.WAITING_TO_REC);
            }
        }

        /// <summary>
        /// Ready only when fully STOPPED, so a recording that is still STOPPING and waiting for
        /// buffers is not ready.
        /// </summary>
        public bool IsReady
        {
            get
            {
                return (this.State == WAVE_STATE.STOPPED);
            }
        }

        #endregion

        #region Events

        public event System.EventHandler OnRecordingFinished
        {
            add { m_recordingFinishedEvent += value; }
            remove { m_recordingFinishedEvent -= value; }
        }

        public event WaveErrorHandler OnRecordingError
        {
            add { m_recordingErrorEvent += value; }
            remove { m_recordingErrorEvent -= value; }
        }

        /// <summary>
        /// Raises OnRecordingError with a null sender and null arguments.
        /// </summary>
        private void FireOnRecordingError()
        {
            if (m_recordingErrorEvent != null)
            {
                m_recordingErrorEvent(null, null);
            }
        }
        #endregion

        #region Misc Methods

        /// <summary>
        /// Started once from the constructor. IsBackground keeps the thread from holding the
        /// process open if Cleanup never runs.
        /// </summary>
        private void InitCleanupThread()
        {
            lock (m_syncLock)
            {
                m_BufferManagerThread = new Thread(new ThreadStart(this.BufferManagerProc));

                m_BufferManagerThread.IsBackground = true;

                m_BufferManagerThread.Name =
                    String.Format("[WAVE-IN] Buffer Manager Thread [{0}]", m_deviceID);

                m_BufferManagerThread.Start();
            }
        }

        /// <summary>
        /// Runs on the driver's callback thread, so it only records what happened and leaves the
        /// work to the manager thread. WIM_OPEN and WIM_CLOSE set their events, WIM_DATA queues the
        /// returned header and sets DATA, and any other message is ignored.
        /// </summary>
        private void WaveInCallback(IntPtr hwi, uint uMsg, uint dwInstance, WaveInterop.WAVEHDR dwParam1, uint dwParam2)
        {
            WaveInterop.WAVEIN_CALLBACK_MESSAGES message = (WaveInterop.WAVEIN_CALLBACK_MESSAGES)uMsg;

            switch (message)
            {
                case WaveInterop.WAVEIN_CALLBACK_MESSAGES.WIM_OPEN:
                    ((ManualResetEvent)m_arrEvents[(int)EVENTS.DEVICE_OPEN]).Set();
                    break;

                case WaveInterop.WAVEIN_CALLBACK_MESSAGES.WIM_CLOSE:
                    ((ManualResetEvent)m_arrEvents[(int)EVENTS.DEVICE_CLOSED]).Set();
                    break;

                case WaveInterop.WAVEIN_CALLBACK_MESSAGES.WIM_DATA:

                    // The message is queued before the event is set. If the event were set first,
                    // the manager thread could wake, reset it and find an empty queue, leaving
                    // this message unprocessed until the next signal.
                    m_messageQueue.Enqueue(new WaveMessageQueue.WaveMessage(uMsg, dwParam1));

                    ((ManualResetEvent)m_arrEvents[(int)EVENTS.DATA]).Set();

                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Loops on WaitAny over all five events. It returns when EXIT is signaled or m_disposed is
        /// set. Otherwise it resets the signaled event before calling its handler, so a signal
        /// raised while the handler runs wakes it again. Any index without a case throws
        /// ApplicationException, which ends the thread.
        /// </summary>
        private void BufferManagerProc()
        {
            try
            {
                while (true)
                {
                    // Blocks with no timeout and returns the lowest signaled index when several
                    // are set.
                    int eventId = WaitHandle.WaitAny(m_arrEvents);

                    if (m_disposed || eventId == (int)EVENTS.EXIT)
                    {
                        LoggerUtil.LogComment(
                            "WaveIn::BufferManagerProc",
                            String.Format(
                                "[WAVE-IN] - [{0}] Handle:[{1}] - Buffer Manager thread exiting",
                                m_deviceID, m_waveInDevice.ToInt32()));

                        return;
                    }

                    switch (eventId)
                    {
                        case (int)EVENTS.DEVICE_OPEN:
                            ((ManualResetEvent)m_arrEvents[(int)EVENTS.DEVICE_OPEN]).Reset();

                            HandleDeviceOpen();
                            break;

                        case (int)EVENTS.DEVICE_CLOSED:
                            ((ManualResetEvent)m_arrEvents[(int)EVENTS.DEVICE_CLOSED]).Reset();

                            HandleDeviceClose();
                            break;

                        case (int)EVENTS.DATA:
                            ((ManualResetEvent)m_arrEvents[(int)EVENTS.DATA]).Reset();

                            HandleDeviceData();
                            break;

                        default:

                            string errorText =
                                String.Format(
                                    "[WAVE-IN] - [{0}] - Unknown event signal on Cleanup Thread",
                                    this.m_deviceID);

                            LoggerUtil.LogError(
                                "WaveIn::BufferManagerProc",
                                errorText);

                            throw new ApplicationException(errorText);
                    }

                }
            }
            catch (ThreadAbortException)
            {
                // Cancels the abort that Cleanup issues when its three-second join times out, so
                // the thread ends by returning.
                Thread.ResetAbort();
            }
        }

        private void HandleDeviceOpen()
        {
            LoggerUtil.LogComment(
                    "WaveIn::HandleDeviceOpen",
                    String.Format(
                        "[WAVE-IN] - [{0}] Handle:[{1}] - DEVICE_OPEN Event signaled",
                        this.m_deviceID, m_waveInDevice.ToInt32()));
        }

        /// <summary>
        /// Handles WIM_CLOSE. Queued WIM_DATA messages are dropped without writing, the state
        /// becomes STOPPED, and OnRecordingFinished is raised with this object as sender.
        /// </summary>
        private void HandleDeviceClose()
        {
            LoggerUtil.LogComment(
                "WaveIn::HandleDeviceClose",
                String.Format(
                    "[WAVE-IN] - [{0}] Handle:[{1}] - DEVICE_CLOSED Event signaled",
                    this.m_deviceID, m_waveInDevice.ToInt32()));

            LoggerUtil.LogComment(
                    "WaveIn::HandleDeviceClose",
                    String.Format(
                        "[WAVE-IN] - [{0}] Handle:[{1}] - Flushing message queue Size:[{2}] ",
                        m_deviceID, m_waveInDevice.ToInt32(), m_messageQueue.Count));

            // Buffers returned before the close are discarded here, so their data never reaches
            // the file.
            while (m_messageQueue.Count > 0)
                m_messageQueue.Dequeue();

            State = WAVE_STATE.STOPPED;

            LoggerUtil.LogComment(
                "WaveIn::HandleDeviceClose",
                String.Format(
                    "[WAVE-IN] - [{0}] Handle:[{1}] - Firing RecordingFinishedEvent",
                    m_deviceID, m_waveInDevice.ToInt32(), m_fileName));

            FireEvent(
                m_recordingFinishedEvent,
                new object[] { this, null });

            LoggerUtil.LogComment(
                "WaveIn::HandleDeviceClose",
                String.Format(
                    "[WAVE-IN] - [{0}] Handle:[{1}] - RecordingFinishedEvent Fired: File:[{2}]",  m_deviceID, m_waveInDevice.ToInt32(), m_fileName));
        }

        /// <summary>
        /// Drains the whole queue on each DATA signal. Each header carries in dwUser a GCHandle to
        /// its WaveInBuffer, which is recovered and asked to write its captured bytes. While
        /// RECORDING the buffer goes straight back to the driver. Otherwise it is held, and once
        /// none remain with the driver the file is finalized, the device reset, STOPPED set and
        /// OnRecordingFinished raised. An exception on one message is logged and the loop
        /// continues.
        /// </summary>
        private void HandleDeviceData()
        {
            while (m_messageQueue.Count > 0)
            {
                try
                {
                    WaveMessageQueue.WaveMessage msg = m_messageQueue.Dequeue();

                    // get the buffer
                    GCHandle hBuffer = (GCHandle)msg.WaveHeader.dwUser;

                    WaveInBuffer buffer = (WaveInBuffer)hBuffer.Target;

                    // mark that the buffer is back from the device
                    BuffersInDevice--;

                    // write its data
                    uint bytesWritten = buffer.WriteBuffer(m_binWriter);

                    // Adds to the data chunk length that WriteChunkSizes stores in the header.
                    m_dataLength += bytesWritten;

                    LoggerUtil.LogComment(
                        "WaveIn::HandleDeviceData",
                        String.Format(
                            "[WAVE-IN] - [{0}] Handle:[{1}] - Buffer Written:[{2}] Bytes:[{3}]",
                            m_deviceID, m_waveInDevice.ToInt32(), buffer.BufferID, bytesWritten));

                    // Reads m_state without the lock. Once Stop has set STOPPING, every later
                    // buffer is held back instead of resent.
                    if (m_state == WAVE_STATE.RECORDING)
                    {
                        buffer.SendBuffer();
                        BuffersInDevice++;
                    }
                    else
                    {
                        // For example, Stop's reset returns all three default buffers.
                        // BuffersInDevice goes from 3 to 2 and then 1, each time logging a wait,
                        // and the third message brings it to 0 and completes the file.
                        if (BuffersInDevice > 0)
                        {
                            LoggerUtil.LogComment(
                                "WaveIn::HandleDeviceData",
                                String.Format(
                                    "[WAVE-IN] - [{0}] Handle:[{1}] - Waiting for buffers to return",
                                    m_deviceID, m_waveInDevice.ToInt32()));
                        }
                        else
                        {
                            LoggerUtil.LogComment(
                                "WaveIn::HandleDeviceData",
                                String.Format(
                                    "[WAVE-IN] - [{0}] Handle:[{1}] - Recording complete: File:[{2}]",
                                    m_deviceID, m_waveInDevice.ToInt32(), m_fileName));

                            // Writes the size fields, closes the stream and nulls m_binWriter, so
                            // the CloseFile in Cleanup later does nothing.
                            CloseFile();

                            // The device stays open with its headers prepared, ready for the next
                            // Start; this only stops and resets it.
                            ResetDevice();

                            State = WAVE_STATE.STOPPED;

                            FireEvent(
                                m_recordingFinishedEvent,
                                new object[] { this, null });
                        }
                    }
                }
                catch (Exception ex)
                {
                    LoggerUtil.LogError(
                        "WaveIn::HandleDeviceData",
                        String.Format(
                            "[WAVE-IN] - [{0}] Handle:[{1}] - ERROR PROCESSING QUEUE MESSAGE: {2}",
                            m_deviceID, m_waveInDevice.ToInt32(), ex.ToString()));
                }
            }
        }
        #endregion

        #region Private Methods - Buffer Management

        /// <summary>
        /// Creates bufferCount WaveInBuffer objects, each given the device id, its index and the
        /// size. It must run before OpenDevice, which prepares each buffer's header on the device.
        /// </summary>
        private void AllocBuffers(uint bufferCount, uint bufferSize)
        {
            lock (m_syncLock)
            {
                m_gcBufferArrayHandle = System.Runtime.InteropServices.GCHandle.Alloc(m_waveBuffers);

                LoggerUtil.LogComment("WaveIn::AllocBuffers",
                    String.Format("[WAVE-IN] - [{0}] Handle:[{1}] - [ALLOC] WaveBuffer Array",
                        this.m_deviceID, m_waveInDevice.ToInt32()));

                m_waveBuffers = new WaveInBuffer[bufferCount];

                for (int bufferIndex = 0; bufferIndex != m_waveBuffers.Length; bufferIndex++)
                    m_waveBuffers[bufferIndex] = new WaveInBuffer(m_deviceID, bufferIndex, bufferSize);
            }
        }

        /// <summary>
        /// Releases the array GCHandle if one is held, then disposes each remaining buffer and
        /// clears its slot, so a repeat call skips buffers already freed.
        /// </summary>
        protected virtual void FreeBuffers(bool forceHeaderFlags)
        {
            lock (m_syncLock)
            {
                if (m_gcBufferArrayHandle.IsAllocated)
                {
                    LoggerUtil.LogComment(
                        "WaveIn::FreeBuffers",
                        String.Format(
                            "[WAVE-IN] - [{0}] Handle:[{1}] - [FREE] WaveBuffer Array",
                            m_deviceID, this.m_waveInDevice.ToInt32()));

                    m_gcBufferArrayHandle.Free();
                }

                for (int bufferIndex = 0; bufferIndex != m_waveBuffers.Length; bufferIndex++)
                {
                    if (m_waveBuffers[bufferIndex] != null)
                    {
                        m_waveBuffers[bufferIndex].Dispose(5, true);

                        m_waveBuffers[bufferIndex] = null;
                    }
                }
            }
        }

        #endregion

        #region Private Methods - Device Management

        /// <summary>
        /// Chooses callback flags from the format tag: 1 opens with a callback function, and 7 also
        /// adds WAVE_MAPPED. Any other tag throws before the driver is called. After a successful
        /// waveInOpen, every buffer header is prepared against the new handle. A WaveException is
        /// logged and rethrown.
        /// </summary>
        private void OpenDevice()
        {
            WaveInterop.WAVE_OPEN_FLAGS flags = WaveInterop.WAVE_OPEN_FLAGS.CALLBACK_NULL;

            switch (m_waveFormat.wFormatTag)
            {
                case 1:
                    flags = WaveInterop.WAVE_OPEN_FLAGS.CALLBACK_FUNCTION;
                    break;

                case 7:
                    flags = WaveInterop.WAVE_OPEN_FLAGS.WAVE_MAPPED
                          | WaveInterop.WAVE_OPEN_FLAGS.CALLBACK_FUNCTION;
                    break;

                default:
                    throw new System.ApplicationException("Unknown Wave type");
            }

            lock (m_syncLock)
            {
                try
                {
                    // m_waveInDevice receives the new handle, and the driver calls
                    // m_waveInCallbackProc from then on.
                    WaveInteropSafe.waveInOpen(
                        ref m_waveInDevice, m_deviceID, ref m_waveFormat,
                        m_waveInCallbackProc, 0, (uint)flags);

                    LoggerUtil.LogComment("WaveIn::OpenDevice",
                        String.Format("[WAVE-IN] - [{0}] Handle:[{1}] - waveInOpen: SUCCESS",
                            m_deviceID, m_waveInDevice.ToInt32()));

                    // Headers can only be prepared once the handle exists, so this follows
                    // waveInOpen.
                    for (int bufferIndex = 0; bufferIndex != m_waveBuffers.Length; bufferIndex++)
                    {
                        m_waveBuffers[bufferIndex].PrepareHeader(m_waveInDevice);
                    }
                }
                catch (WaveInteropSafe.WaveException waveException)
                {
                    LoggerUtil.LogError("WaveIn::OpenDevice",
                        String.Format("[WAVE-IN] - [{0}] Handle:[{1}] - {2}",
                            m_deviceID, m_waveInDevice.ToInt32(), waveException.ToString()));

                    throw;
                }
            }
        }

        /// <summary>
        /// Waits up to 2000 ms for BuffersInDevice to reach zero. Then, if a device is open, it
        /// unprepares every header, closes the handle and sets STOPPED. It goes on to the close
        /// whether or not the wait ended by timeout.
        /// </summary>
        private void CloseDevice()
        {
            WaitForHeadersToReturn(2000);

            lock (m_syncLock)
            {
                if (m_waveInDevice != IntPtr.Zero)
                {
                    LoggerUtil.LogComment("WaveIn::CloseDevice",
                        String.Format("[WAVE-IN] - [{0}] Handle:[{1}] - Unpreparing all headers (pre-close)",
                            m_deviceID, m_waveInDevice.ToInt32()));

                    // Headers are unprepared while the handle is still open, because unpreparing
                    // needs it.
                    for (int bufferIndex = 0; bufferIndex != m_waveBuffers.Length; bufferIndex++)
                    {
                        m_waveBuffers[bufferIndex].UnprepareHeader();
                    }

                    int waveInDeviceHandle = m_waveInDevice.ToInt32();

                    try
                    {
                        WaveInteropSafe.waveInClose(m_waveInDevice);

                        // Cleared only after a successful close. On WaveException the handle is
                        // kept, State is left unchanged and the exception is rethrown.
                        m_waveInDevice = IntPtr.Zero;

                        LoggerUtil.LogComment("WaveIn::CloseDevice",
                            String.Format("[WAVE-IN] - [{0}] Handle:[{1}] - waveInClose: SUCCESS",
                                m_deviceID, waveInDeviceHandle));
                    }
                    catch (WaveInteropSafe.WaveException waveException)
                    {
                        LoggerUtil.LogError("WaveIn::CloseDevice",
                            String.Format("[WAVE-IN] - [{0}] Handle:[{1}] - {2}",
                                m_deviceID, waveInDeviceHandle,
                                waveException.WaveReturnCode));

                        throw;
                    }

                    State = WAVE_STATE.STOPPED;
                }
            }
        }

        /// <summary>
        /// Does nothing when no device is open. Driver errors are logged, not thrown, so Stop and
        /// HandleDeviceData carry on after a failure.
        /// </summary>
        private void ResetDevice()
        {
            if (m_waveInDevice != IntPtr.Zero)
            {
                try
                {
                    // waveInStop halts input first. waveInReset then marks every pending buffer as
                    // done and returns it through the callback as WIM_DATA.
                    WaveInteropSafe.waveInStop(m_waveInDevice);

                    WaveInteropSafe.waveInReset(m_waveInDevice);

                    LoggerUtil.LogComment("WaveIn::ResetDevice",
                        String.Format(
                            "[WAVE-IN] - [{0}] Handle:[{1}] - waveInReset: SUCCESS",
                            m_deviceID, m_waveInDevice.ToInt32()));
                }
                catch (WaveInteropSafe.WaveException waveException)
                {
                    LoggerUtil.LogError("WaveIn::ResetDevice",
                        String.Format(
                            "[WAVE-IN] - [{0}] Handle:[{1}] - {2}",
                            m_deviceID, m_waveInDevice.ToInt32(),
                            waveException.WaveReturnCode));
                }
            }
        }

        #endregion

        #region Private Methods - Recording Controlls

        /// <summary>
        /// Sets RECORDING before waveInStart, so buffers the driver returns right away are resent
        /// by HandleDeviceData. If the start fails, the state goes back to STOPPED and the
        /// exception is rethrown.
        /// </summary>
        private void BeginRecording()
        {
            try
            {
                m_state = WAVE_STATE.RECORDING;

                WaveInteropSafe.waveInStart(m_waveInDevice);

                LoggerUtil.LogComment("WaveIn::BeginRecording",
                    String.Format(
                        "[WAVE-IN] - [{0}] Handle:[{1}] - waveInStart: SUCCESS",
                        m_deviceID, m_waveInDevice.ToInt32()));
            }
            catch (WaveInteropSafe.WaveException ex)
            {
                m_state = WAVE_STATE.STOPPED;

                LoggerUtil.LogError("WaveIn::BeginRecording",
                    String.Format(
                        "[WAVE-IN] - [{0}] Handle:[{1}] - {2}",
                        m_deviceID, m_waveInDevice.ToInt32(), ex.ToString()));

                throw;
            }
        }

        /// <summary>
        /// Polls BuffersInDevice every 25 ms until it is zero or timeoutMs has passed, and -1 waits
        /// without limit. Returns true when all buffers came back. For example, with 2000 ms and
        /// buffers still out, it sleeps about 80 times and returns false.
        /// </summary>
        private bool WaitForHeadersToReturn(int timeoutMs)
        {
            bool noTimeout = false;

            bool waitForever = (timeoutMs == -1);

            long startTime = DateTime.Now.Ticks;

            LoggerUtil.LogComment("WaveIn::WaitForHeadersToReturn",
                        String.Format("[WAVE-IN] - [{0}] Handle:[{1}] - Waiting for headers to return - Timeout:[{2} ms] Infinite:[{3}]",
                        this.m_deviceID, m_waveInDevice.ToInt32(), timeoutMs, waitForever));

            // TimeSpan.FromMilliseconds(-1) has negative ticks, so with -1 the elapsed test alone
            // would fail at once. waitForever keeps the loop running in that case.
            while (DateTime.Now.Ticks - startTime < TimeSpan.FromMilliseconds(timeoutMs).Ticks || waitForever)
            {
                if (BuffersInDevice > 0)
                {
                    Thread.Sleep(25);
                }
                else
                {
                    noTimeout = true;
                    break;
                }
            }

            if (noTimeout)
            {
                LoggerUtil.LogComment("WaveIn::WaitForHeadersToReturn",
                    String.Format("[WAVE-IN] - [{0}] - Headers returned in - {1} ms", m_deviceID, TimeSpan.FromTicks(DateTime.Now.Ticks - startTime).TotalMilliseconds));
            }
            else
            {
                LoggerUtil.LogWarning("WaveIn::WaitForHeadersToReturn",
                    String.Format("[WAVE-IN] - [{0}] - Headers did not return after - {1} ms", m_deviceID, TimeSpan.FromTicks(DateTime.Now.Ticks - startTime).TotalMilliseconds));
            }

            return noTimeout;
        }

        #endregion

        #region File Managment
        /// <summary>
        /// Opens a new output file without reusing an existing one. If C:\rec\a.wav exists, it
        /// tries a_1.wav, a_2.wav and so on up to a_10.wav, and throws if the last name tried also
        /// exists. The path must contain a backslash and the file name a dot, because both are
        /// located with LastIndexOf.
        /// </summary>
        private void OpenFile(string fileName)
        {
            FileInfo fileInfo = new FileInfo(fileName);

            int fileNameIndex = 0;

            // Each pass rebuilds the name from the original name held in fileInfo, so the second
            // try is a_2 rather than a_1_2.
            while (File.Exists(fileName) && fileNameIndex++ < 10)
            {
                fileName = String.Format("{0}\\{1}_{2}{3}",
                    fileName.Substring(0, fileName.LastIndexOf('\\')),
                    fileInfo.Name.Substring(0, fileInfo.Name.LastIndexOf('.')),
                    fileNameIndex, fileInfo.Extension);
            }

            if (File.Exists(fileName))
            {
                throw new ApplicationException(String.Format(
                    "[WAVE-IN] - [{0}] Handle[{1}] - File already exists: {2}",
                        m_deviceID, m_waveInDevice.ToInt32(), fileInfo.FullName));
            }
            else
            {
                m_fileName = fileName;

                // The stream stays open until CloseFile; the header and all buffer data go through
                // m_binWriter.
                FileStream fileOut = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite);

                m_binWriter = new BinaryWriter(fileOut);

                LoggerUtil.LogComment("WaveIn::OpenFile",
                    String.Format("[WAVE-IN] - [{0}] Handle:[{1}] - File open for write: {2}",
                        m_deviceID, m_waveInDevice.ToInt32(), fileName));
            }
        }

        /// <summary>
        /// Writes the final sizes, then closes the stream and writer and drops the reference. It
        /// does nothing when no file is open, so Cleanup can call it after HandleDeviceData has
        /// already closed the file.
        /// </summary>
        private void CloseFile()
        {
            lock (m_syncLock)
            {
                if (m_binWriter != null)
                {
                    WriteChunkSizes();

                    m_dataLength = 0;

                    LoggerUtil.LogComment(
                        "WaveIn::OpenFile",
                        String.Format("[WAVE-IN] - [{0}] - Closing stream", m_deviceID, m_fileName));

                    // Once m_binWriter is null, later calls skip this block.
                    m_binWriter.BaseStream.Close();

                    m_binWriter.Close();

                    m_binWriter = null;
                }
            }
        }

        /// <summary>
        /// Rewrites the two size fields that WriteHeader filled with zero and 40000. The RIFF size
        /// comes from the file's length on disk, read through FileInfo on m_fileName. The data size
        /// is m_dataLength; after 24000 bytes of audio, offset 42 receives 24000.
        /// </summary>
        private void WriteChunkSizes()
        {
            lock (m_syncLock)
            {
                FileInfo fileInfo = new FileInfo(m_fileName);

                // Offset 4 follows the four-byte RIFF id.
                m_binWriter.BaseStream.Seek(4, SeekOrigin.Begin);

                m_binWriter.Write((uint)(fileInfo.Length));

                // With WAVEFORMATEX's two- and four-byte fields, the fmt body spans bytes 20 to 37
                // and the data id bytes 38 to 41, so the data size starts at 42.
                m_binWriter.BaseStream.Seek(42, SeekOrigin.Begin);

                m_binWriter.Write(m_dataLength);

                LoggerUtil.LogComment(
                    "WaveIn::WriteChunkSizes",
                    String.Format("[WAVE-IN] - [{0}] Handle:[{1}] - Header updated - DataSize:[{2}]",
                    m_deviceID, m_waveInDevice.ToInt32(), m_dataLength));
            }
        }

        /// <summary>
        /// Writes a 46-byte header: the RIFF id and size, WAVE, an 18-byte fmt chunk of
        /// WAVEFORMATEX fields, then the data id and its size. WriteChunkSizes rewrites both size
        /// fields when the file closes.
        /// </summary>
        private void WriteHeader()
        {
            lock (m_syncLock)
            {
                byte[] zero = new byte[4] { 0, 0, 0, 0 };

                m_binWriter.Write(Encoding.ASCII.GetBytes("RIFF"));                     // RIFF header

                m_binWriter.Write(zero);                                                    // File size goes here!  [4 - 8]

                m_binWriter.Write(Encoding.ASCII.GetBytes("WAVE"));                     // WAVE form type

                m_binWriter.Write(Encoding.ASCII.GetBytes("fmt "));                     // WAVE chunk ID

                // 18 is the WAVEFORMATEX body written below: 2+2+4+4+2+2+2 bytes, cbSize included.
                m_binWriter.Write((uint)18);                                            // WAVE chunk size

                m_binWriter.Write(m_waveFormat.wFormatTag);
                m_binWriter.Write(m_waveFormat.nChannels);
                m_binWriter.Write(m_waveFormat.nSamplesPerSec);
                m_binWriter.Write(m_waveFormat.nAvgBytesPerSec);
                m_binWriter.Write(m_waveFormat.nBlockAlign);
                m_binWriter.Write(m_waveFormat.wBitsPerSample);
                m_binWriter.Write(m_waveFormat.cbSize);

                m_binWriter.Write(Encoding.ASCII.GetBytes("data"));                     // 'data' chunk ID

                m_binWriter.Write((uint)40000);                                         // data part size

                m_binWriter.Flush();                                                    // Flush
            }
        }

        /// <summary>
        /// Rewinds the reader and walks chunk ids, reading chunkSize bytes at a time, until one
        /// equals chunkName. It returns true with the stream just past that id, or false at the
        /// end. On this class's files, searching for data with size 4: RIFF at 0 skips to 12, fmt
        /// at 12 with length 18 leads to 38, and data is found, leaving the position at 42.
        /// </summary>
        private static bool SeekChunk(System.IO.BinaryReader reader, string chunkName, int chunkSize)
        {
            reader.BaseStream.Position = 0;

            bool foundChunk = false;

            // Stops one byte before the end, so a single trailing byte is never read as an id.
            while (reader.BaseStream.Position < reader.BaseStream.Length - 1)
            {
                String chunk = Encoding.ASCII.GetString(reader.ReadBytes(chunkSize));

                if (chunk == chunkName)
                {
                    foundChunk = true;

                    break;
                }
                else
                {
                    if (chunk == "RIFF")
                    {
                        // The RIFF header is skipped by twice the chunk name size.
                        reader.BaseStream.Seek(chunkSize * 2, System.IO.SeekOrigin.Current);
                    }
                    else
                        reader.BaseStream.Seek(reader.ReadUInt32(), System.IO.SeekOrigin.Current);
                }
            }

            return foundChunk;
        }

        #endregion

        /// <summary>
        /// Calls the delegate through DynamicInvoke, so args must match the handler's parameters. A
        /// null delegate, meaning no subscribers, does nothing. Handler exceptions come back
        /// wrapped in TargetInvocationException.
        /// </summary>
        private static void FireEvent(Delegate evt, object[] args)
        {
            if (evt != null)
            {
                evt.DynamicInvoke(args);
            }
        }

        /// <summary>
        /// Both formats use 8000 samples per second, one channel and 8 bits, so nBlockAlign is 1
        /// byte and nAvgBytesPerSec is 8000 × 1 = 8000. Only the tag differs: 1 for PCM and 7 for
        /// mu-law, which OpenDevice and the file header both use.
        /// </summary>
        private static WaveInterop.WAVEFORMATEX BuildFormat(WAVE_TYPE waveType)
        {
            WaveInterop.WAVEFORMATEX format = new WaveInterop.WAVEFORMATEX();

            switch (waveType)
            {
                case WAVE_TYPE.PCM:
                    format.cbSize = 0;
                    format.nAvgBytesPerSec = 8000;
                    format.nBlockAlign = 1;
                    format.nChannels = 1;
                    format.nSamplesPerSec = 8000;
                    format.wBitsPerSample = 8;
                    format.wFormatTag = 1;
                    break;

                case WAVE_TYPE.MULAW:
                    format.cbSize = 0;
                    format.nAvgBytesPerSec = 8000;
                    format.nBlockAlign = 1;
                    format.nChannels = 1;
                    format.nSamplesPerSec = 8000;
                    format.wBitsPerSample = 8;
                    format.wFormatTag = 7;
                    break;
                default:
                    throw new ApplicationException("Unrecognized wave format");
            }

            return format;
        }

        /// <summary>
        /// Lazily enumerates input devices by id, asking for the device count on every loop pass
        /// and for each device's caps. Devices whose product name contains a fixed text are
        /// skipped.
        /// </summary>
        public static IEnumerable<WaveDeviceInfo> InputWaveDevices
        {
            get
            {
                for (
                    int deviceId = 0;
                    deviceId < PFWaveFunctions.waveInGetNumDevs();
                    deviceId++)
                {
                    WAVEINCAPS caps = new WAVEINCAPS();

                    PFWaveFunctions.waveInGetDevCaps(
                        deviceId,
                        ref caps,
                        Marshal.SizeOf(typeof(WAVEINCAPS)));

                    // Skipped devices still use up their ids, so the ids returned can have gaps.
                    if (caps.szPname.IndexOf("Elderix IP Phone") >= 0)
                        continue;

                    yield return new WaveDeviceInfo(
                        deviceId,
                        caps.szPname);
                }
            }
        }
    }
}
