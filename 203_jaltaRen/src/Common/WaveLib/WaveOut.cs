/*
 * Plays WAV data from a file or a caller-supplied stream on one Windows waveOut device, keeping a
 * fixed set of buffers queued to the driver. The constructor allocates the buffers, starts a
 * background manager thread and opens the device in a default 8 kHz mono 8-bit PCM format.
 * PlayStream then parses the RIFF header, reopens the device if the file's format differs, and
 * fills and sends as many buffers as it can at once. The driver callback only queues each finished
 * header and signals an event; the manager thread drains that queue and refills and resends
 * buffers until the data is used up, then resets the device, closes the stream and raises a
 * finished event. State, buffer counters and the stream position are shared between caller threads
 * and the manager thread and are guarded by m_syncLock, whose pulse on each change through the
 * State property lets PlayStream wait for a stop to finish.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace jaltaRen.Common.WaveLib
{
    /// <summary>
    /// Owns one opened device handle, its buffer array and one manager thread for its whole life,
    /// and disposing ends all three. After disposal, PlayStream and the AudioLength and
    /// AudioTimeout getters throw ObjectDisposedException.
    /// </summary>
    public class WaveOut : IDisposable
    {
        #region Constants
        /// <summary>
        /// Bytes per buffer when the one-argument constructor is used; at 8000 bytes per second one
        /// buffer holds 1.024 s of audio.
        /// </summary>
        private const uint DEFAULT_BUFFER_SIZE = 8192;
        /// <summary>
        /// Buffers queued at once by default; this value is also passed to the WaveMessageQueue
        /// constructor whatever bufferCount the caller chooses.
        /// </summary>
        private const uint DEFAULT_BUFFER_COUNT = 10;
        #endregion

        #region Public Member Variables
        /// <summary>
        /// Playback lifecycle: PlayStream moves STOPPED to PLAYING, Stop moves PLAYING to STOPPING,
        /// and NotifyClients moves either one to STOPPED once the last buffer returns. PlayStream
        /// treats WAITING_TO_PLAY like PLAYING, and Stop drops it straight to STOPPED.
        /// </summary>
        public enum WAVE_STATE
        {
            STOPPED,
            STOPPING,
            WAITING_TO_PLAY,
            PLAYING
        }
        #endregion

        #region Private member variables
        /// <summary>
        /// Format the device is currently opened with. PlayStream compares each file's header
        /// against it to decide whether the device must be reopened.
        /// </summary>
        private WaveInterop.WAVEFORMATEX m_waveFormat;
        /// <summary>
        /// Fixed set of buffers reused for every play. Startup fills buffers from index 0 upward,
        /// and after that each returned buffer is refilled in place.
        /// </summary>
        private WaveOutBuffer[] m_waveBuffers;
        /// <summary>
        /// Hand-off from the driver callback to the manager thread: WOM_DONE headers are enqueued
        /// here and drained by HandleDeviceData.
        /// </summary>
        private WaveMessageQueue m_messageQueue;

        /// <summary>
        /// Native device handle. IntPtr.Zero means no device is open, which ResetDevice,
        /// CloseDevice and Stop check before calling the API.
        /// </summary>
        private IntPtr m_waveOutDevice = IntPtr.Zero;
        /// <summary>
        /// Keeps the callback delegate passed to waveOutOpen reachable, so the garbage collector
        /// cannot collect it while the driver may still call it.
        /// </summary>
        private WaveInterop.WaveOutCallbackHandler m_WaveOutCallbackProc;

        /// <summary>
        /// Reader over the current file or stream. After ReadFormat it is positioned at the first
        /// sample of the data chunk.
        /// </summary>
        private BinaryReader m_binReader;
        /// <summary>
        /// Single monitor guarding state, counters, position and the reader. It is also the object
        /// PlayStream waits on for the change from STOPPING to STOPPED.
        /// </summary>
        private object m_syncLock;
        private Thread m_BufferManagerThread;
        /// <summary>
        /// Manual-reset events indexed by the EVENTS values and waited on together by
        /// BufferManagerProc.
        /// </summary>
        private WaitHandle[] m_arrEvents;
        private int m_errorCount = 0;
        private Stream m_waveStream;
        /// <summary>
        /// Byte length of the data chunk, read from its header.
        /// </summary>
        private uint m_dataLength;
        private uint m_bufferSize;
        private uint m_bufferCount;
        /// <summary>
        /// Number of buffer-sized pieces in the data chunk, rounded up.
        /// </summary>
        private uint m_buffersRequiredTotal;
        /// <summary>
        /// Buffers still to be read and sent, accessed through BuffersRequired. When it is zero,
        /// returning buffers are no longer refilled.
        /// </summary>
        private uint m_buffersRemaining;
        /// <summary>
        /// Buffers handed to the driver and not yet returned. Playback ends only when this drops to
        /// zero with nothing left to send.
        /// </summary>
        private uint m_buffersInDevice;
        /// <summary>
        /// Bytes of the data chunk already read into buffers, accessed through StreamPosition.
        /// </summary>
        private uint m_dataPosition;
        /// <summary>
        /// DateTime ticks at playback start, or -1 before the first play; read by GetElapsedTime.
        /// </summary>
        private long m_startTicks = -1;
        private bool m_disposed;
        private WAVE_STATE m_state;
        private string m_fileName = "";
        /// <summary>
        /// Whole seconds of audio, or -1 until PlayStream computes it from a header with a byte
        /// rate inside its accepted range.
        /// </summary>
        private int m_audioLength = -1;
        private int m_deviceID = -1;
        /// <summary>
        /// Start time in ticks for GetElapsedDelayTime; -1 means unset.
        /// </summary>
        private long m_delayToPlayStart = -1;
        #endregion

        #region Test harness methods
        /// <summary>
        /// Creates an instance with only the field initializers applied; no buffers, events, thread
        /// or device are set up.
        /// </summary>
        private WaveOut()
        {

        }
        #endregion

        #region Constructors & Destructor
        /// <summary>
        /// Uses 10 buffers of 8192 bytes each.
        /// </summary>
        public WaveOut(int deviceID) : this(deviceID, DEFAULT_BUFFER_COUNT, DEFAULT_BUFFER_SIZE, false) { }

        /// <summary>
        /// Order matters here. Buffers and events must exist before the manager thread starts
        /// waiting on them, and the default format must be set before OpenDevice, which switches on
        /// its format tag. If the device cannot be opened, OpenDevice disposes this instance and
        /// throws, so construction fails.
        /// </summary>
        public WaveOut(int deviceID, uint bufferCount, uint bufferSize, bool useWaveMapper)
        {
            m_disposed = false;
            m_syncLock = new object();
            State = WAVE_STATE.STOPPED;

            m_deviceID = deviceID;

            m_bufferCount = bufferCount;
            m_bufferSize = bufferSize;

            // Five slots, one per EVENTS member. All start unsignaled and are manual-reset, so the
            // manager thread resets each one itself before handling it.
            m_arrEvents = new WaitHandle[5];
            m_arrEvents[(int)EVENTS.DEVICE_OPEN] = new ManualResetEvent(false);
            m_arrEvents[(int)EVENTS.DEVICE_CLOSED] = new ManualResetEvent(false);
            m_arrEvents[(int)EVENTS.CLEANUP] = new ManualResetEvent(false);
            m_arrEvents[(int)EVENTS.EXIT] = new ManualResetEvent(false);
            m_arrEvents[(int)EVENTS.DATA] = new ManualResetEvent(false);

            m_messageQueue = new WaveMessageQueue((int)DEFAULT_BUFFER_COUNT);

            m_WaveOutCallbackProc = new WaveInterop.WaveOutCallbackHandler(WaveOutCallback);

            AllocBuffers(bufferCount, bufferSize);
            InitCleanupThread();
            InitializeLockedWaveFormat();
            OpenDevice(useWaveMapper);
        }

        /// <summary>
        /// Runs only when Dispose did not reach GC.SuppressFinalize, and performs the same Cleanup.
        /// </summary>
        ~WaveOut()
        {
            Cleanup();
        }
        #endregion

        #region Public Device Methods
        /// <summary>
        /// Repeated calls do nothing once m_disposed is set. SuppressFinalize keeps the finalizer
        /// from running Cleanup a second time.
        /// </summary>
        public void Dispose()
        {
            if (!m_disposed)
            {
                Cleanup();
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Releases resources in order: stop playback, wait for headers and close the device, close
        /// the stream, then mark the object disposed and signal EXIT so the manager thread leaves
        /// its loop. The buffers, which that thread's handlers use, are freed only after the thread
        /// has ended.
        /// </summary>
        protected virtual void Cleanup()
        {
            if (State == WAVE_STATE.PLAYING)
            {
                Stop();
            }

            CloseDevice();

            CloseFile();

            // m_disposed is set before EXIT, so a manager loop woken by any event or by its 100 ms
            // timeout also exits.
            m_disposed = true;
            ((ManualResetEvent)m_arrEvents[(int)EVENTS.EXIT]).Set();

            // Waits up to 3 s. A thread still inside a handler after that is aborted, and
            // BufferManagerProc catches the abort and resets it, so the thread ends by returning.
            if (!m_BufferManagerThread.Join(TimeSpan.FromSeconds(3)))
            {
                LoggerUtil.LogError("WaveOut::Cleanup", string.Format("[WAVE-OUT] - [{0}] - Timed out on Cleanup thread join, aborting...", m_deviceID));
                m_BufferManagerThread.Abort();
            }

            FreeBuffers(true);
        }

        /// <summary>
        /// Guard for PlayStream and the length properties; m_disposed becomes true in Cleanup.
        /// </summary>
        private void CheckDisposed()
        {
            if (m_disposed)
            {
                throw new ObjectDisposedException("Object has been disposed");
            }
        }

        /// <summary>
        /// Diagnostic dump of the device ID, the handle value and each buffer's own ToString, one
        /// per line.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();

            sb.AppendFormat("----\r\n[WAVE-OUT] - DeviceID:[{0}] Handle:[{1}]\r\n[BUFFERS:]\r\n", m_deviceID, m_waveOutDevice.ToInt32());
            for (int i = 0; i != m_waveBuffers.Length; ++i)
            {
                sb.AppendFormat("{0}\r\n", m_waveBuffers[i].ToString());
            }
            sb.AppendFormat("----");

            return sb.ToString();
        }
        #endregion

        #region Wave Operation Methods
        /// <summary>
        /// Opens the named file as the current stream and parses its header. Afterwards the reader
        /// stays open on the data chunk and m_fileName keeps the name. Only the mu-law tag gives
        /// MULAW, and because ReadFormat throws for tags other than PCM and mu-law, PCM is returned
        /// only for PCM headers.
        /// </summary>
        public WAVE_TYPE GetFormatType(string filename)
        {
            m_fileName = filename;

            OpenFile();

            var format = new WaveInterop.WAVEFORMATEX();
            uint dataLength = 0;

            ReadFormat(m_binReader, ref format, ref dataLength);

            if (format.wFormatTag != (ushort)WaveInterop.WAVEFORMATEX.WAVE_FORMAT.MULAW)
            {
                return WAVE_TYPE.PCM;
            }
            else
            {
                return WAVE_TYPE.MULAW;
            }
        }

        /// <summary>
        /// Plays the source that is already set. It requires a stream supplied earlier through
        /// Play(Stream, bool), although OpenFile still prefers m_fileName whenever that is not
        /// empty. Returns false when the device was busy and playback did not start.
        /// </summary>
        public bool Play(bool playLooping)
        {
            if (m_waveStream == null)
            {
                throw new ApplicationException("Stream does not exist");
            }

            LoggerUtil.LogComment("WaveOut - Play", string.Format("[WAVE-OUT] - [{0}] Handle:[{1}] - Playing] playLooping:[{2}]", m_deviceID, m_waveOutDevice.ToInt32(), playLooping));
            return PlayStream(playLooping);
        }

        /// <summary>
        /// Clearing m_fileName makes OpenFile read from this stream. The stream is closed when
        /// playback finishes or the instance is disposed, because CloseFile closes the reader's
        /// base stream.
        /// </summary>
        public bool Play(Stream waveStream, bool playLooping)
        {
            m_fileName = string.Empty;
            m_waveStream = waveStream;
            return Play(playLooping);
        }

        /// <summary>
        /// Checks only that the file exists; the file itself is opened later by OpenFile inside
        /// PlayStream.
        /// </summary>
        public bool Play(string fileName, bool playLooping)
        {
            m_fileName = fileName;

            if (!File.Exists(fileName))
            {
                throw new ApplicationException(string.Format("File does not exist: {0}", fileName));
            }

            LoggerUtil.LogComment("WaveOut - Play", string.Format("[WAVE-OUT] - [{0}] Handle:[{1}] - Playing File:[{2}] playLooping:[{3}]", m_deviceID, m_waveOutDevice.ToInt32(), fileName, playLooping));
            return PlayStream(playLooping);
        }

        /// <summary>
        /// Runs entirely under m_syncLock. From STOPPED it parses the header, sets up the counters,
        /// queues the first buffers and returns true. From PLAYING or WAITING_TO_PLAY it starts a
        /// stop and returns false without playing, so the caller must play again after the stop
        /// completes. From STOPPING it waits for the stop to finish and then continues as from
        /// STOPPED.
        /// </summary>
        private bool PlayStream(bool playLooping)
        {
            lock (m_syncLock)
            {
                CheckDisposed();

                switch (State)
                {
                    case WAVE_STATE.STOPPING:
                        {
                            //--------------------------------------------------
                            // Device is being stopped, wait for it...but not forever
                            //--------------------------------------------------
                            int timeout = 2500;
                            // Monitor.Wait releases the lock so the manager thread can finish the
                            // stop. The State setter's PulseAll wakes this loop on each state
                            // change; otherwise the wait ends at the timeout.
                            do
                            {
                                long ticksBefore = DateTime.Now.Ticks;
                                Monitor.Wait(m_syncLock, timeout);
                                // Ticks are 100 ns, so dividing by 10000 gives milliseconds. For
                                // example, a wait that returns after 800 ms leaves 1700 ms of the
                                // 2500 ms budget.
                                timeout -= (int)((DateTime.Now.Ticks - ticksBefore) / 10000);

                            } while (State != WAVE_STATE.STOPPED && timeout > 0);

                            // If STOPPED is not reached within the 2500 ms, the call gives up and
                            // returns false. Otherwise it falls into the STOPPED branch while
                            // still holding the lock.
                            if (State == WAVE_STATE.STOPPED)
                            {
                                goto case WAVE_STATE.STOPPED;
                            }
                            else
                            {
                                return false;
                            }
                        }
                    // A play request while busy only stops the current playback. With an open
                    // device, that stop completes later, when the manager thread sees the last
                    // buffer return.
                    case WAVE_STATE.WAITING_TO_PLAY:
                    case WAVE_STATE.PLAYING:
                        {
                            Stop();
                            return false;
                        }
                    case WAVE_STATE.STOPPED:
                        {
                            //--------------------------------------------------
                            // Get ready, open the file
                            //--------------------------------------------------
                            m_delayToPlayStart = -1;

                            // Closes any reader left from a previous play and opens m_fileName, or
                            // the stored stream when the name is empty.
                            OpenFile();

                            //----------
                            // READ IN AND PARSE THE HEADER
                            //----------
                            var waveFormat = new WaveInterop.WAVEFORMATEX();
                            uint dataLength = 0;
                            // Leaves the reader at the first byte of sample data, which the buffer
                            // reads below depend on.
                            ReadFormat(m_binReader, ref waveFormat, ref dataLength);
                            m_dataLength = dataLength;
                            // Position counts bytes within the data chunk, not within the file.
                            StreamPosition = 0;

                            // The device format is fixed when waveOutOpen is called, so a
                            // different header requires closing and reopening. CloseDevice first
                            // waits for, and unprepares, any outstanding headers.
                            if (m_waveFormat != waveFormat)
                            {
                                CloseDevice();

                                m_waveFormat = waveFormat;

                                OpenDevice(true);
                            }

                            // Length is computed only for byte rates from 8000 to 200000; for
                            // example, 80000 data bytes at 8000 bytes per second gives 10 s.
                            // Outside that range the previous value is kept.
                            if ((m_dataLength > 0) && (waveFormat.nAvgBytesPerSec >= 8000) && (waveFormat.nAvgBytesPerSec <= 200000))
                            {
                                m_audioLength = (int)(m_dataLength / waveFormat.nAvgBytesPerSec);
                            }

                            // Ceiling division: 20000 bytes with 8192-byte buffers gives 2, and
                            // since 2 × 8192 = 16384 is short of 20000, the count becomes 3.
                            m_buffersRequiredTotal = m_dataLength / m_bufferSize;
                            if (m_buffersRequiredTotal * m_bufferSize < m_dataLength)
                            {
                                ++m_buffersRequiredTotal;
                            }
                            BuffersRequired = m_buffersRequiredTotal;

                            // State is set before the first buffer is sent, so a buffer that
                            // returns quickly is refilled by HandleDeviceData, which refills only
                            // while PLAYING.
                            State = WAVE_STATE.PLAYING;

                            // Start time for GetElapsedTime, which PlayEndedPrematurely uses.
                            m_startTicks = DateTime.Now.Ticks;

                            //--------------------------------------------------
                            // Get to work, fill Buffers to start
                            //--------------------------------------------------
                            uint maxRun = System.Math.Min(BuffersRequired, m_bufferCount);
                            // The first pass reads and prepares up to bufferCount buffers; for a
                            // 3-buffer file with 10 buffers, only indexes 0 to 2 are used. Each
                            // read is capped by the bytes left in the data chunk, and its return
                            // value advances StreamPosition.
                            for (uint i = 0; i != maxRun; ++i)
                            {
                                BuffersRequired -= 1;

                                m_waveBuffers[i].WaveDevice = m_waveOutDevice;
                                StreamPosition += m_waveBuffers[i].ReadBuffer(m_binReader, m_dataLength - StreamPosition);
                                m_waveBuffers[i].PrepareHeader(m_waveOutDevice);

                            }

                            // The second pass submits the buffers. BuffersInDevice is raised
                            // before each send, so the count already includes a buffer by the time
                            // its completion can be handled.
                            for (uint i = 0; i != maxRun; ++i)
                            {
                                BuffersInDevice += 1;

                                // With looping, each initial buffer is sent with both loop flags;
                                // buffers refilled later in HandleDeviceData are sent without
                                // them.
                                if (playLooping)
                                {
                                    m_waveBuffers[i].SendBuffer(WaveInterop.WAVEHDR.FLAGS.BEGINLOOP | WaveInterop.WAVEHDR.FLAGS.ENDLOOP);
                                }
                                else
                                {
                                    m_waveBuffers[i].SendBuffer();
                                }
                            }

                            return true;
                        }
                    default:
                        {
                            throw new Exception("Unknown state");
                        }
                }
            }
        }

        /// <summary>
        /// Requests a stop and returns without waiting. With an open device, it sets STOPPING,
        /// clears the remaining count and resets the device, which returns every queued buffer.
        /// HandleDeviceData then finds nothing left to send, and when the last buffer is back,
        /// NotifyClients raises OnInterruptFinished.
        /// </summary>
        public void Stop()
        {
            lock (m_syncLock)
            {
                if ((m_state == WAVE_STATE.STOPPING) || (m_state == WAVE_STATE.STOPPED))
                {
                    LoggerUtil.LogComment("WaveOut::Stop", string.Format("[WAVE-OUT] - [{0}] - Device already stopped or stopping", m_deviceID));
                    return;
                }

                if (m_state == WAVE_STATE.WAITING_TO_PLAY)
                {
                    m_state = WAVE_STATE.STOPPED;
                    return;
                }

                if (m_waveOutDevice != IntPtr.Zero)
                {
                    State = WAVE_STATE.STOPPING;
                    // Zeroing BuffersRequired before the reset keeps HandleDeviceData from
                    // refilling the buffers that the reset returns.
                    BuffersRequired = 0;

                    ResetDevice();
                }
                else
                {
                    // Without a device no buffer can be outstanding, so the state goes straight to
                    // STOPPED and no finished event is raised.
                    LoggerUtil.LogWarning("WaveOut::Stop", string.Format("[WAVE-OUT] - [{0}] - Stop called when device not opened - State:[{1}]", m_deviceID, State.ToString()));
                    State = WAVE_STATE.STOPPED;
                }
            }
        }

        /// <summary>
        /// Acts only while PLAYING. It maps the time to a whole buffer index in proportion to
        /// AudioLength, moves the reader to that offset in the data chunk and resets the device.
        /// The reset returns the queued buffers, and HandleDeviceData refills them from the new
        /// position using the new remaining count. Returns the resulting position in whole seconds,
        /// also when not playing.
        /// </summary>
        public TimeSpan Seek(TimeSpan time)
        {
            LoggerUtil.LogComment("WaveOut::Seek", string.Format("[WAVE-OUT] - [{0}] - Seeking to time:[{1}]", m_deviceID, time.ToString()));

            lock (m_syncLock)
            {
                if (State == WAVE_STATE.PLAYING)
                {
                    //-----------
                    // Determine starting position:
                    //-----------
                    int maxRun = 0;
                    // Example: 10 buffers in total, an AudioLength of 10 s and a target of 4 s
                    // give buffer 4, so the data offset is 4 × 8192 = 32768.
                    maxRun = ((int)(m_buffersRequiredTotal * (time.TotalSeconds / AudioLength)));
                    // A target at or past the end puts the position at the end of the data, so no
                    // buffers remain to send.
                    if (maxRun >= m_buffersRequiredTotal)
                    {
                        maxRun = (int)m_buffersRequiredTotal;
                        StreamPosition = m_dataLength;
                        m_startTicks = DateTime.Now.Ticks - TimeSpan.FromSeconds(AudioLength).Ticks;
                    }
                    else if (maxRun < 0)
                    {
                        // Negative times clamp to the start.
                        maxRun = 0;
                        StreamPosition = 0;
                        m_startTicks = DateTime.Now.Ticks;
                    }
                    else
                    {
                        StreamPosition = (uint)(maxRun) * m_bufferSize;
                        m_startTicks = DateTime.Now.Ticks + TimeSpan.FromSeconds(AudioLength - time.Seconds).Ticks;
                    }

                    m_startTicks += time.Ticks;
                    // Buffers left to send from the chosen index; for index 4 of 10 this is 6.
                    m_buffersRemaining = m_buffersRequiredTotal - (uint)(maxRun);

                    // SeekChunk rewinds and leaves the reader just after the data chunk's name.
                    // Skipping 4 more bytes passes its length field, and then StreamPosition bytes
                    // reach the target sample.
                    SeekChunk(m_binReader, "data", 4);
                    m_binReader.BaseStream.Seek(4 + StreamPosition, SeekOrigin.Current);

                    // Returns every queued buffer through WOM_DONE, so each is refilled from the
                    // new position.
                    ResetDevice();
                }
                else
                {
                    LoggerUtil.LogWarning("WaveOut::Seek", string.Format("[WAVE-OUT] - [{0}] - Must be playing to seek wave stream", m_deviceID));
                }

                // Integer division gives whole seconds: 32768 bytes at 8000 bytes per second
                // reports 4 s.
                return TimeSpan.FromSeconds(StreamPosition / m_waveFormat.nAvgBytesPerSec);
            }
        }

        /// <summary>
        /// Moves by an offset from the current buffer. The target index is total minus remaining
        /// plus the offset in whole buffers; it is converted back to a time and passed to Seek,
        /// which re-enters the same lock.
        /// </summary>
        public TimeSpan SeekRelative(TimeSpan time)
        {
            lock (m_syncLock)
            {
                double currentTime = time.TotalSeconds;
                // Seconds per buffer, for example 8192 / 8000 = 1.024.
                double bufferDuration = (double)(m_bufferSize) / (double)(m_waveFormat.nAvgBytesPerSec);
                // Truncates toward zero: +3 s is 2 buffers and -3 s is -2 buffers.
                int buffersToSeek = (int)(currentTime / bufferDuration);

                // Example: with 10 total and 6 remaining, 4 buffers have been read; an offset of
                // +2 gives buffer 6, about 6.1 s.
                int bufferToSeekTo = (int)(m_buffersRequiredTotal - m_buffersRemaining) + buffersToSeek;

                LoggerUtil.LogComment("WaveOut::SeekRelative", string.Format("Seeking to buffer:[{0}]", bufferToSeekTo));

                return Seek(TimeSpan.FromSeconds(bufferToSeekTo * bufferDuration));
            }
        }
        #endregion

        #region New INI Functions
        /// <summary>
        /// Starts the manager thread that services device events for this instance's lifetime. As a
        /// background thread it does not keep the process alive.
        /// </summary>
        private void InitCleanupThread()
        {
            lock (m_syncLock)
            {
                m_BufferManagerThread = new Thread(BufferManagerProc);
                m_BufferManagerThread.IsBackground = true;
                m_BufferManagerThread.Name = string.Format("[WAVE-OUT] Buffer Manager Thread [{0}]", m_deviceID);
                m_BufferManagerThread.Start();
            }
        }
        #endregion

        #region Event Callbacks
        /// <summary>
        /// Called by the driver for each waveOut message, on a thread this class does not own. It
        /// only signals events or queues completed headers. The unprepare and refill work, which
        /// calls back into the waveOut API, runs later on the manager thread.
        /// </summary>
        private void WaveOutCallback(IntPtr hwo, uint uMsg, uint dwInstance, WaveInterop.WAVEHDR dwParam1, uint dwParam2)
        {
            switch ((WaveInterop.WAVEOUT_CALLBACK_MESSAGES)uMsg)
            {
                case WaveInterop.WAVEOUT_CALLBACK_MESSAGES.WOM_OPEN:
                    {
                        ((ManualResetEvent)m_arrEvents[(int)EVENTS.DEVICE_OPEN]).Set();
                        break;
                    }
                case WaveInterop.WAVEOUT_CALLBACK_MESSAGES.WOM_CLOSE:
                    {
                        ((ManualResetEvent)m_arrEvents[(int)EVENTS.DEVICE_CLOSED]).Set();
                        break;
                    }
                // Each finished buffer is queued before DATA is set, so one signal can cover
                // several queued headers.
                case WaveInterop.WAVEOUT_CALLBACK_MESSAGES.WOM_DONE:
                    {
                        m_messageQueue.Enqueue(new WaveMessageQueue.WaveMessage(uMsg, dwParam1));

                        ((ManualResetEvent)m_arrEvents[(int)EVENTS.DATA]).Set();
                        break;
                    }
            }
        }

        /// <summary>
        /// Event loop of the manager thread. WaitAny returns the lowest signaled index, or
        /// WaitHandle.WaitTimeout after 100 ms, which lands in the default branch. Each handled
        /// event is reset first, because manual-reset events would otherwise stay signaled and wake
        /// the loop again at once.
        /// </summary>
        private void BufferManagerProc()
        {
            try
            {
                while (true)
                {
                    int trigger = WaitHandle.WaitAny(m_arrEvents, 100, false);

                    // Checking m_disposed as well lets the loop end even when a lower-indexed
                    // event, such as DATA, wins over EXIT in WaitAny.
                    if (m_disposed || (trigger == (int)EVENTS.EXIT))
                    {
                        LoggerUtil.LogComment("WaveOut::BufferManagerProc", string.Format("[WAVE-OUT] - [{0}] Handle:[{1}] - Buffer Manager thread exiting", m_deviceID, m_waveOutDevice.ToInt32()));
                        return;
                    }

                    switch ((EVENTS)trigger)
                    {
                        case EVENTS.DEVICE_OPEN:
                            {
                                ((ManualResetEvent)m_arrEvents[(int)EVENTS.DEVICE_OPEN]).Reset();

                                HandleDeviceOpen();

                                break;
                            }
                        case EVENTS.DEVICE_CLOSED:
                            {
                                ((ManualResetEvent)m_arrEvents[(int)EVENTS.DEVICE_CLOSED]).Reset();

                                HandleDeviceClose();

                                break;
                            }
                        // The event is reset before the queue is drained, so a WOM_DONE arriving
                        // during HandleDeviceData sets it again and is picked up on the next pass.
                        case EVENTS.DATA:
                            {
                                ((ManualResetEvent)m_arrEvents[(int)EVENTS.DATA]).Reset();

                                HandleDeviceData();

                                break;
                            }
                        // Reached on timeout or any other index; the timeout check applies only
                        // while playing.
                        default:
                            {
                                if ((State == WAVE_STATE.PLAYING) ||
                                    (State == WAVE_STATE.WAITING_TO_PLAY))
                                {
                                    if (PlayExceededTimeout())
                                    {
                                        try
                                        {
                                            LoggerUtil.LogError("WaveOut::BufferManagerProc", string.Format("[WAVE-OUT] - [{0}] Handle:[{1}] - Elapsed time has exceeded timeout. Error playing wave file", m_deviceID, m_waveOutDevice.ToInt32()));
                                            FireEvent(m_playbackErrorEvent, new object[] { this, new WaveErrorEventArgs(WaveErrorEventArgs.WAVE_ERROR.NO_WOM_DONE) });
                                        }
                                        catch (Exception exClientEvt)
                                        {
                                            LoggerUtil.LogError("WaveOut::BufferManagerProc", string.Format("[WAVE-OUT] - [{0}] Handle:[{1}] - EVENT LISTENER EXCEPTION: {2}", m_deviceID, m_waveOutDevice.ToInt32(), exClientEvt.ToString()));
                                        }
                                    }
                                }
                            }
                            break;
                    }
                }
            }
            catch (ThreadAbortException)
            {
                // Cancels the abort raised by Cleanup after a failed join, so the thread ends by
                // returning from this method.
                Thread.ResetAbort();
            }
            catch (Exception ex)
            {
                // Any other exception is logged and ends the manager thread.
                LoggerUtil.LogError("WaveOut::BufferManagerProc", ex.Message, ex.StackTrace);
            }
        }
        #endregion

        #region EventHandlers
        /// <summary>
        /// Only logs the WOM_OPEN signal.
        /// </summary>
        private void HandleDeviceOpen()
        {
            LoggerUtil.LogComment("WaveOut::HandleDeviceOpen", string.Format("[WAVE-OUT] - [{0}] Handle:[{1}] - DEVICE_OPEN Event signaled", m_deviceID, m_waveOutDevice.ToInt32()));
        }

        private void HandleDeviceClose()
        {
            LoggerUtil.LogComment("WaveOut::HandleDeviceClose", string.Format("[WAVE-OUT] - [{0}] Handle:[{1}] - DEVICE_CLOSED Event signaled", m_deviceID, m_waveOutDevice.ToInt32()));
        }

        /// <summary>
        /// Drains every queued completion. For each one, it recovers the WaveOutBuffer, unprepares
        /// it and lowers BuffersInDevice, then refills and resends it, waits for the other buffers,
        /// or finishes playback when none remain. A failure while handling one message raises
        /// OnPlaybackError with CRITICAL_ERROR and calls Stop, and the loop continues with the next
        /// message.
        /// </summary>
        private void HandleDeviceData()
        {
            while (m_messageQueue.Count > 0)
            {
                try
                {
                    WaveMessageQueue.WaveMessage messageOut = m_messageQueue.Dequeue();

                    // dwUser is treated as a GCHandle whose target is the WaveOutBuffer that was
                    // sent.
                    WaveOutBuffer currentBuffer = (WaveOutBuffer)((GCHandle)messageOut.WaveHeader.dwUser).Target;

                    AddressMap.GetInstance().CheckAddress(currentBuffer.HeaderAddr);
                    AddressMap.GetInstance().CheckAddress(currentBuffer.HeaderDataAddr);

                    // Unprepare must come before reuse; the buffer is prepared again after it is
                    // refilled.
                    currentBuffer.UnprepareHeader();
                    BuffersInDevice -= 1;

                    try
                    {
                        // Refills only while data remains and playback has not been stopped. Stop,
                        // and Seek past the end, both leave BuffersRequired at zero.
                        if (BuffersRequired > 0 && State == WAVE_STATE.PLAYING)
                        {
                            lock (m_syncLock)
                            {
                                BuffersRequired -= 1;

                                // The read is capped by the bytes still left in the data chunk, so
                                // the last buffer may be shorter than m_bufferSize.
                                StreamPosition += currentBuffer.ReadBuffer(m_binReader, (m_dataLength - StreamPosition));
                                currentBuffer.PrepareHeader(m_waveOutDevice);
                                currentBuffer.SendBuffer();
                            }

                            LoggerUtil.LogComment("WaveOut::HandleDeviceData", string.Format("[WAVE-OUT] - [{0}] Handle:[{1}] - Sending buffer - BuffersLeft:[{2}] BuffersInDevice:[{3}] StreamPos:[{4}]", m_deviceID, m_waveOutDevice.ToInt32(), BuffersRequired, BuffersInDevice, StreamPosition));
                                                        
                            // Raised after the send. This buffer's completion is handled by this
                            // same thread, so it cannot be counted down before this line runs.
                            BuffersInDevice += 1;
                        }
                        else if (BuffersInDevice > 0)
                        {
                            // Other buffers are still playing; the last one to return ends
                            // playback.
                            LoggerUtil.LogComment("WaveOut::HandleDeviceData", string.Format("[WAVE-OUT] - [{0}] Handle:[{1}] - Waiting for buffers to return", m_deviceID, m_waveOutDevice.ToInt32()));
                        }
                        else
                        {
                            // Flags a play that ran for at most 1 s when the header promised more
                            // than 2 s.
                            if (PlayEndedPrematurely())
                            {
                                LoggerUtil.LogWarning("WaveOut::HandleDeviceData", string.Format("[WAVE-OUT] - [{0}] Handle:[{1}] - SHORT AUDIT: Media was not ready to play the wave file. ", m_deviceID, m_waveOutDevice.ToInt32()));
                            }

                            LoggerUtil.LogComment("WaveOut::HandleDeviceData", string.Format("[WAVE-OUT] - [{0}] Handle:[{1}] - Playback complete: File:[{2}] TryCount:[{3}]", m_deviceID, m_waveOutDevice.ToInt32(), m_fileName, ErrorCount));

                            // Resets the device and closes the reader and its stream before
                            // NotifyClients sets STOPPED and raises the finished event, so a
                            // listener that calls Play finds the device ready.
                            ResetDevice();

                            CloseFile();

                            NotifyClients();

                            ErrorCount = 0;
                        }
                    }
                    catch (Exception exEvent)
                    {
                        LoggerUtil.LogError("WaveOut::HandleDeviceData", string.Format("[WAVE-OUT] - [{0}] Handle:[{1}] - EVENT LISTENER EXCEPTION: {2}", m_deviceID, m_waveOutDevice.ToInt32(), exEvent.ToString()));
                    }
                }
                catch (Exception ex)
                {
                    LoggerUtil.LogError("WaveOut::HandleDeviceData", string.Format("[WAVE-OUT] - [{0}] Handle:[{1}] - ERROR PROCESSING QUEUE MESSAGE: {2}", m_deviceID, m_waveOutDevice.ToInt32(), ex.ToString()));
                    try
                    {
                        FireEvent(m_playbackErrorEvent, new object[] { this, new WaveErrorEventArgs(WaveErrorEventArgs.WAVE_ERROR.CRITICAL_ERROR, ex.ToString()) });
                    }
                    catch (Exception exClientEvt)
                    {
                        LoggerUtil.LogError("WaveOut::HandleDeviceData", string.Format("[WAVE-OUT] - [{0}] Handle:[{1}] - EVENT LISTENER EXCEPTION: {2}", m_deviceID, m_waveOutDevice.ToInt32(), exClientEvt.ToString()));
                    }
                    // Stop keeps the buffers still queued from being refilled after a failed
                    // message.
                    Stop();
                }
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Creates bufferCount buffers, each given the device ID, its index and the byte size.
        /// </summary>
        private void AllocBuffers(uint bufferCount, uint bufferSize)
        {
            lock (m_syncLock)
            {
                LoggerUtil.LogComment("WaveOut::AllocBuffers", string.Format("[WAVE-OUT] - [{0}] Handle:[{1}] - [ALLOC] WaveBuffer Array", m_deviceID, m_waveOutDevice.ToInt32(), m_waveOutDevice.ToInt32()));
                m_waveBuffers = new WaveOutBuffer[bufferCount];

                for (int i = 0; i != m_waveBuffers.Length; ++i)
                {
                    m_waveBuffers[i] = new WaveOutBuffer(m_deviceID, i, bufferSize);
                }
            }
        }

        /// <summary>
        /// Disposes each buffer and nulls its slot; null slots are skipped, so a second call
        /// disposes nothing.
        /// </summary>
        protected virtual void FreeBuffers(bool forceHeaderFlags)
        {
            lock (m_syncLock)
            {
                for (int i = 0; i != m_waveBuffers.Length; ++i)
                {
                    if (m_waveBuffers[i] != null)
                    {
                        m_waveBuffers[i].Dispose(5, true);
                        m_waveBuffers[i] = null;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// The open flags depend on the current format tag. PCM opens with a callback function, and
        /// mu-law also adds WAVE_MAPPED so the wave mapper serves the chosen device ID. Any other
        /// tag throws before the device is touched. On failure, the instance is disposed and an
        /// exception is thrown.
        /// </summary>
        private void OpenDevice(bool useWaveMapper)
        {
            WaveInterop.WAVE_OPEN_FLAGS flags;
            switch (m_waveFormat.wFormatTag)
            {
                case (ushort)WaveInterop.WAVEFORMATEX.WAVE_FORMAT.PCM:
                    {
                        flags = WaveInterop.WAVE_OPEN_FLAGS.CALLBACK_FUNCTION;
                        break;
                    }
                case (ushort)WaveInterop.WAVEFORMATEX.WAVE_FORMAT.MULAW:
                    {
                        flags = (WaveInterop.WAVE_OPEN_FLAGS)(WaveInterop.WAVE_OPEN_FLAGS.CALLBACK_FUNCTION | WaveInterop.WAVE_OPEN_FLAGS.WAVE_MAPPED);
                        break;
                    }
                default:
                    {
                        throw new ApplicationException("Unsupported wave type");
                    }
            }

            lock (m_syncLock)
            {
                uint error = 0;

                LoggerUtil.LogComment("WaveOut::OpenDevice", string.Format("[WAVE-OUT] - WaveOutOpen - WaveOutDevice [{0}] DevID [{1}] WaveFormat[{2}] Callback[{3}] OpenFlags [{4}]", m_waveOutDevice.ToString(), m_deviceID, m_waveFormat, m_WaveOutCallbackProc, (uint)flags));

                // m_waveOutDevice receives the new handle; the format and callback come from
                // fields, and the instance value passed is 0.
                error = WaveInterop.waveOutOpen(ref m_waveOutDevice, m_deviceID, ref m_waveFormat, m_WaveOutCallbackProc, 0, (uint)flags);

                if (error != (uint)WaveInterop.ALL_ERRORS.SUCCESS)
                {
                    LoggerUtil.LogError("WaveOut::OpenDevice", string.Format("[WAVE-OUT] - [{0}] Handle:[{1}] - waveOutOpen: {2}", m_deviceID, m_waveOutDevice.ToInt32(), (WaveInterop.ALL_ERRORS)error));
                    // Dispose tears down the device, thread and buffers before the exception
                    // propagates.
                    Dispose();
                    throw new ApplicationException(string.Format("Error opening wave device: {0}", (WaveInterop.ALL_ERRORS)error));
                }
                else
                {
                    LoggerUtil.LogComment("WaveOut::OpenDevice", string.Format("[WAVE-OUT] - [{0}] Handle:[{1}] - waveOutOpen: {2}", m_deviceID, m_waveOutDevice.ToInt32(), (WaveInterop.ALL_ERRORS)error));
                }
            }
        }

        /// <summary>
        /// Waits up to 2000 ms for outstanding buffers, then unprepares every header, drops queued
        /// completions and closes the handle. The wait happens before the lock is taken, so the
        /// manager thread can still process returns and lower BuffersInDevice, whose setter needs
        /// the same lock.
        /// </summary>
        private void CloseDevice()
        {
            WaitForHeadersToReturn(2000);

            lock (m_syncLock)
            {
                if (m_waveOutDevice != IntPtr.Zero)
                {
                    LoggerUtil.LogComment("WaveOut::CloseDevice", string.Format("[WAVE-OUT] - [{0}] Handle:[{1}] - Unpreparing all headers (pre-close)", m_deviceID, m_waveOutDevice.ToInt32()));
                    for (int i = 0; i != m_waveBuffers.Length; ++i)
                    {
                        m_waveBuffers[i].UnprepareHeader();
                    }

                    LoggerUtil.LogComment("WaveOut::CloseDevice", string.Format("[WAVE-OUT] - [{0}] Handle:[{1}] - Flushing message queue Size:[{2}] ", m_deviceID, m_waveOutDevice.ToInt32(), m_messageQueue.Count));
                    // Completions still queued refer to headers that were just unprepared, so they
                    // are discarded rather than handled after the device is gone.
                    while (m_messageQueue.Count > 0)
                    {
                        m_messageQueue.Dequeue();
                    }

                    int devicePointer = m_waveOutDevice.ToInt32();

                    LoggerUtil.LogComment("WaveOut::CloseDevice", string.Format("WaveOutClose - DevID [{0}]", m_deviceID));

                    uint error = WaveInterop.waveOutClose(m_waveOutDevice);
                    if (error != (uint)WaveInterop.ALL_ERRORS.SUCCESS)
                    {
                        LoggerUtil.LogError("WaveOut::CloseDevice", string.Format("[WAVE-OUT] - [{0}] Handle:[{1}] - waveOutClose: {2}", m_deviceID, (WaveInterop.ALL_ERRORS)error, devicePointer));
                    }
                    else
                    {
                        LoggerUtil.LogComment("WaveOut::CloseDevice", string.Format("[WAVE-OUT] - [{0}] Handle:[{1}] - waveOutClose: {2}", m_deviceID, m_waveOutDevice.ToInt32(), (WaveInterop.ALL_ERRORS)error, devicePointer));
                        // The handle is cleared only on success; after a failed close it keeps its
                        // value.
                        m_waveOutDevice = IntPtr.Zero;
                    }
                }
            }
        }

        /// <summary>
        /// waveOutReset stops output and marks every queued buffer done, so each one returns
        /// through WOM_DONE and is handled by HandleDeviceData. Errors are logged, not thrown.
        /// </summary>
        private void ResetDevice()
        {
            lock (m_syncLock)
            {
                if (m_waveOutDevice != IntPtr.Zero)
                {
                    uint error = 0;

                    error = WaveInterop.waveOutReset(m_waveOutDevice);
                    if (error != (uint)WaveInterop.ALL_ERRORS.SUCCESS)
                    {
                        LoggerUtil.LogError("WaveOut::ResetDevice", string.Format("[WAVE-OUT] - [{0}] Handle:[{1}] - waveOutReset: {2}", m_deviceID, m_waveOutDevice.ToInt32(), (WaveInterop.ALL_ERRORS)error));
                    }
                    else
                    {
                        LoggerUtil.LogComment("WaveOut::ResetDevice", string.Format("[WAVE-OUT] - [{0}] Handle:[{1}] - waveOutReset: {2}", m_deviceID, m_waveOutDevice.ToInt32(), (WaveInterop.ALL_ERRORS)error));
                    }
                }
            }
        }

        #region State Methods
        /// <summary>
        /// True for both active states, including WAITING_TO_PLAY.
        /// </summary>
        public bool IsPlaying
        {
            get
            {
                return (State == WAVE_STATE.PLAYING || State == WAVE_STATE.WAITING_TO_PLAY);
            }
        }

        public bool IsStopping
        {
            get { return (State == WAVE_STATE.STOPPING); }
        }

        public bool IsReady
        {
            get { return (State == WAVE_STATE.STOPPED); }
        }
        #endregion

        #region Private Notify Methods
        /// <summary>
        /// Sets STOPPED first, which pulses waiters in PlayStream, then raises the event that
        /// matches the prior state. An end started by Stop raises OnInterruptFinished, a natural
        /// end raises OnPlaybackFinished, and any other state only logs. Exceptions from listeners
        /// propagate to HandleDeviceData, which logs them.
        /// </summary>
        private void NotifyClients()
        {
            WAVE_STATE preState = State;

            State = WAVE_STATE.STOPPED;

            switch (preState)
            {
                case WAVE_STATE.STOPPING:
                    {
                        LoggerUtil.LogComment("WaveOut::NotifyClients", string.Format("[WAVE-OUT] - [{0}] Handle:[{1}] - Firing InterruptFinishedEvent", m_deviceID, m_waveOutDevice.ToInt32(), m_fileName));

                        FireEvent(m_interruptFinishedEvent, new object[] { this, null });
                        
                        LoggerUtil.LogComment("WaveOut::NotifyClients", string.Format("[WAVE-OUT] - [{0}] Handle:[{1}] - InterruptFinishedEvent Fired: File:[{2}]", m_deviceID, m_waveOutDevice.ToInt32(), m_fileName));
                        break;
                    }
                case WAVE_STATE.PLAYING:
                    {
                        LoggerUtil.LogComment("WaveOut::NotifyClients", string.Format("[WAVE-OUT] - [{0}] Handle:[{1}] - Firing PlaybackFinishedEvent", m_deviceID, m_waveOutDevice.ToInt32(), m_fileName));

                        FireEvent(m_playbackFinishedEvent, new object[] { this, null });
                        LoggerUtil.LogComment("WaveOut::NotifyClients", string.Format("[WAVE-OUT] - [{0}] Handle:[{1}] - PlaybackFinishedEvent Fired: File:[{2}]", m_deviceID, m_waveOutDevice.ToInt32(), m_fileName));
                        break;
                    }
                default:
                    {
                        LoggerUtil.LogWarning("WaveOut::NotifyClients", string.Format("[WAVE-OUT] - [{0}] Handle:[{1}] - Unexpected entry state:[{2}] File:[{3}]", m_deviceID, m_waveOutDevice.ToInt32(), m_state, m_fileName));
                        break;
                    }
            }
        }
        #endregion

        #region Private helper methods
        /// <summary>
        /// Polls BuffersInDevice every 25 ms until it reaches zero or the timeout passes; -1 waits
        /// without limit. With 2000 ms this is at most about 80 polls. Returns whether all buffers
        /// came back.
        /// </summary>
        private bool WaitForHeadersToReturn(int timeoutMs)
        {
            bool fRet = false;
            bool fInfinite = (timeoutMs == -1);
            long ticksBefore;

            ticksBefore = DateTime.Now.Ticks;

            LoggerUtil.LogComment("WaveOut::WaitForHeadersToReturn", string.Format("[WAVE-OUT] - [{0}] Handle:[{1}] - Waiting for headers to return - Timeout:[{2} ms] Infinite:[{3}]", m_deviceID, m_waveOutDevice.ToInt32(), timeoutMs, fInfinite));
            while (((DateTime.Now.Ticks - ticksBefore) < TimeSpan.FromMilliseconds(timeoutMs).Ticks) || fInfinite)
            {
                if (BuffersInDevice > 0)
                {
                    Thread.Sleep(25);
                }
                else
                {
                    fRet = true;
                    break;
                }
            }

            if (fRet)
            {
                LoggerUtil.LogComment("WaveOut::WaitForHeadersToReturn", string.Format("[WAVE-OUT] - [{0}] Handle:[{1}] - Headers returned in - {2} ms", m_deviceID, m_waveOutDevice.ToInt32(), TimeSpan.FromTicks(DateTime.Now.Ticks - ticksBefore).TotalMilliseconds));
            }
            else
            {
                LoggerUtil.LogWarning("WaveOut::WaitForHeadersToReturn", string.Format("[WAVE-OUT] - [{0}] Handle:[{1}] - Headers did not return after - {2} ms", m_deviceID, m_waveOutDevice.ToInt32(), TimeSpan.FromTicks(DateTime.Now.Ticks - ticksBefore).TotalMilliseconds));
            }

            return fRet;
        }

        /// <summary>
        /// Default device format before any file is read: mono 8-bit PCM at 8000 samples and 8000
        /// bytes per second, block align 1. The first PlayStream compares file headers against it.
        /// </summary>
        private void InitializeLockedWaveFormat()
        {
            m_waveFormat.cbSize = 0;
            m_waveFormat.nAvgBytesPerSec = 8000;
            m_waveFormat.nBlockAlign = 1;
            m_waveFormat.nChannels = 1;
            m_waveFormat.nSamplesPerSec = 8000;
            m_waveFormat.wBitsPerSample = 8;
            m_waveFormat.wFormatTag = (ushort)WaveInterop.WAVEFORMATEX.WAVE_FORMAT.PCM;
        }

        /// <summary>
        /// Any previous reader is closed first. A non-empty m_fileName wins over the stored stream,
        /// and a null stream with an empty name throws.
        /// </summary>
        private void OpenFile()
        {
            if (m_binReader != null)
            {
                LoggerUtil.LogWarning("WaveOut::OpenFile", string.Format("[WAVE-OUT] - [{0}] Handle:[{1}] - Device already has an open stream, closing current and re-creating", m_deviceID, m_waveOutDevice.ToInt32(), m_fileName));
                m_binReader.Close();
            }

            LoggerUtil.LogComment("WaveOut::OpenFile", string.Format("[WAVE-OUT] - [{0}] Handle:[{1}] - Opening stream", m_deviceID, m_waveOutDevice.ToInt32()));

            Stream inputStream = null;

            if (m_fileName != string.Empty)
            {
                inputStream = new FileStream(m_fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
            }
            else
            {
                inputStream = m_waveStream;
            }

            if (inputStream == null)
            {
                throw new ApplicationException(string.Format("[WAVE-OUT] - [{0}] Handle:[{1}] Error opening file: {2}", m_deviceID, m_waveOutDevice.ToInt32(), m_fileName));
            }

            m_binReader = new BinaryReader(inputStream);
        }

        private void CloseFile()
        {
            lock (m_syncLock)
            {
                if (m_binReader != null)
                {
                    LoggerUtil.LogComment("WaveOut::CloseFile", string.Format("[WAVE-OUT] - [{0}] Handle:[{1}] - Closing stream", m_deviceID, m_waveOutDevice.ToInt32(), m_fileName));

                    // Closing the base stream also closes a caller-supplied stream. Setting the
                    // reader to null marks that no stream is open, so later calls skip the close.
                    m_binReader.BaseStream.Close();
                    m_binReader.Close();
                    m_binReader = null;
                }
            }
        }

        /// <summary>
        /// Parses the RIFF header: finds RIFF, checks the WAVE form type, finds fmt, reads the
        /// format fields for PCM or mu-law, then finds data and reads its length. On return, the
        /// reader is at the first data byte. cbSize is not read and keeps the value the caller
        /// passed in. Any other format tag, or a missing chunk, throws.
        /// </summary>
        private static void ReadFormat(BinaryReader reader, ref WaveInterop.WAVEFORMATEX waveFormat, ref uint dataLength)
        {
            if (!SeekChunk(reader, "RIFF", 4))
            {
                throw new ApplicationException("INVALID FILE: Could not find RIFF descriptor");
            }

            // Skips the 4-byte RIFF size, so the next 4 bytes are the form type.
            reader.BaseStream.Seek(4, SeekOrigin.Current);

            if (!Encoding.ASCII.GetString(reader.ReadBytes(4)).Equals("WAVE"))
            {
                throw new ApplicationException("INVALID FILE: Format descriptor does not specify WAVE");
            }

            // SeekChunk rewinds to the start of the stream before searching.
            if (!SeekChunk(reader, "fmt ", 4))
            {
                throw new ApplicationException("INVALID FILE: Could not find format chunk");
            }

            reader.BaseStream.Seek(4, SeekOrigin.Current); // skip fmt length

            // Fields are read in fmt chunk order: tag, channels, sample rate, byte rate, block
            // align, bits per sample. Any extra fmt bytes are left unread, since the data search
            // that follows rewinds anyway.
            waveFormat.wFormatTag = reader.ReadUInt16();
            switch ((WaveInterop.WAVEFORMATEX.WAVE_FORMAT)waveFormat.wFormatTag)
            {
                case WaveInterop.WAVEFORMATEX.WAVE_FORMAT.PCM:
                    {
                        waveFormat.nChannels = reader.ReadUInt16();
                        waveFormat.nSamplesPerSec = reader.ReadUInt32();
                        waveFormat.nAvgBytesPerSec = reader.ReadUInt32();
                        waveFormat.nBlockAlign = reader.ReadUInt16();
                        waveFormat.wBitsPerSample = reader.ReadUInt16();

                        if (!SeekChunk(reader, "data", 4))
                        {
                            throw new ApplicationException("INVALID FILE: Could not find data chunk");
                        }
                        // SeekChunk leaves the reader just after the name, so this reads the chunk
                        // length and leaves the reader on the first sample.
                        dataLength = reader.ReadUInt32();

                        break;
                    }
                case WaveInterop.WAVEFORMATEX.WAVE_FORMAT.MULAW:
                    {
                        waveFormat.nChannels = reader.ReadUInt16();
                        waveFormat.nSamplesPerSec = reader.ReadUInt32();
                        waveFormat.nAvgBytesPerSec = reader.ReadUInt32();
                        waveFormat.nBlockAlign = reader.ReadUInt16();
                        waveFormat.wBitsPerSample = reader.ReadUInt16();

                        if (!SeekChunk(reader, "data", 4))
                        {
                            throw new ApplicationException("INVALID FILE: Could not find data chunk");
                        }
                        dataLength = reader.ReadUInt32();

                        break;
                    }
                default:
                    {
                        throw new ApplicationException("UNSUPPORTED WAVE TYPE");
                    }
            }
        }

        /// <summary>
        /// Walks chunks from the start of the stream, reading a chunkSize-byte name at each step,
        /// and returns true with the reader just after the name on a match. A RIFF name skips 8
        /// bytes, its size and form type, so the walk enters the RIFF's subchunks; any other name
        /// reads its 4-byte length and skips that many bytes. Example: for RIFF, fmt with length
        /// 16, then data, the walk reads fmt at 12, skips to 36, and matches data there, returning
        /// at offset 40.
        /// </summary>
        private static bool SeekChunk(BinaryReader reader, string chunkName, int chunkSize)
        {
            reader.BaseStream.Position = 0;
            bool found = false;

            while (reader.BaseStream.Position < (reader.BaseStream.Length - 1))
            {
                string str = Encoding.ASCII.GetString(reader.ReadBytes(chunkSize));

                if (str.Equals(chunkName))
                {
                    found = true;
                    break;
                }
                else
                {
                    if (str.Equals("RIFF"))
                    {
                        reader.BaseStream.Seek((chunkSize * 2), SeekOrigin.Current);
                    }
                    else
                    {
                        reader.BaseStream.Seek(reader.ReadUInt32(), SeekOrigin.Current);
                    }
                }
            }

            return found;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Reads and writes take m_syncLock, and each write pulses all waiters so PlayStream's
        /// STOPPING loop re-checks the state.
        /// </summary>
        public WAVE_STATE State
        {
            get
            {
                lock (m_syncLock)
                {
                    return m_state;
                }
            }
            set
            {
                lock (m_syncLock)
                {
                    m_state = value;

                    Monitor.PulseAll(m_syncLock);
                }
            }
        }

        private int ErrorCount
        {
            get
            {
                lock (m_syncLock)
                {
                    return m_errorCount;
                }
            }
            set
            {
                lock (m_syncLock)
                {
                    m_errorCount = value;
                }
            }
        }

        public int DeviceID
        {
            get
            {
                lock (m_syncLock)
                {
                    return m_deviceID;
                }
            }
        }

        public bool Disposed
        {
            get
            {
                lock (m_syncLock)
                {
                    return m_disposed;
                }
            }
        }

        /// <summary>
        /// Throws after disposal; -1 until a played header passes the byte-rate check.
        /// </summary>
        public int AudioLength
        {
            get
            {
                CheckDisposed();

                lock (m_syncLock)
                {
                    return m_audioLength;
                }
            }
        }

        /// <summary>
        /// Twice AudioLength in seconds, so 10 s gives 20; -1 when the length is unknown.
        /// </summary>
        public int AudioTimeout
        {
            get
            {
                CheckDisposed();
                int retVal;

                lock (m_syncLock)
                {
                    retVal = -1;

                    if (AudioLength > 0)
                    {
                        retVal = AudioLength * 2;  // 200%
                        if (retVal <= 1)
                        {
                            retVal = 5;
                        }
                    }

                    return retVal;
                }
            }
        }

        /// <summary>
        /// Forwards to the private event, which NotifyClients raises through FireEvent when a play
        /// ends without Stop.
        /// </summary>
        public event EventHandler OnPlaybackFinished
        {
            add
            {
                m_playbackFinishedEvent += value;

                return;
            }
            remove
            {
                m_playbackFinishedEvent -= value;

                return;
            }
        }

        private event EventHandler m_playbackFinishedEvent;

        /// <summary>
        /// Raised when playback ends after Stop, including the Stop issued after a failed message.
        /// </summary>
        public event EventHandler OnInterruptFinished
        {
            add
            {
                m_interruptFinishedEvent += value;

                return;
            }
            remove
            {
                m_interruptFinishedEvent -= value;

                return;
            }
        }

        private event EventHandler m_interruptFinishedEvent;

        /// <summary>
        /// Raised with CRITICAL_ERROR when a completion message cannot be handled, and with
        /// NO_WOM_DONE from the manager loop's timeout check.
        /// </summary>
        public event WaveErrorHandler OnPlaybackError
        {
            add
            {
                m_playbackErrorEvent += value;

                return;
            }
            remove
            {
                m_playbackErrorEvent -= value;

                return;
            }
        }

        private event WaveErrorHandler m_playbackErrorEvent;
        #endregion

        /// <summary>
        /// Each access takes m_syncLock, which is reentrant, so this property can also be used
        /// inside code that already holds the lock.
        /// </summary>
        protected uint BuffersInDevice
        {
            get
            {
                lock (m_syncLock)
                {
                    return m_buffersInDevice;
                }
            }
            set
            {
                lock (m_syncLock)
                {
                    m_buffersInDevice = value;
                }
            }
        }

        protected uint BuffersRequired
        {
            get
            {
                lock (m_syncLock)
                {
                    return m_buffersRemaining;
                }
            }
            set
            {
                lock (m_syncLock)
                {
                    m_buffersRemaining = value;
                }
            }
        }

        protected uint StreamPosition
        {
            get
            {
                lock (m_syncLock)
                {
                    return m_dataPosition;
                }
            }
            set
            {
                lock (m_syncLock)
                {
                    m_dataPosition = value;
                }
            }
        }

        #region Helper methods
        /// <summary>
        /// Values double as indexes into m_arrEvents and set WaitAny priority: when several events
        /// are signaled, the lowest value is returned.
        /// </summary>
        private enum EVENTS
        {
            DEVICE_OPEN = 0,
            DEVICE_CLOSED = 1,
            CLEANUP = 2,
            DATA = 3,
            EXIT = 4,
        }

        /// <summary>
        /// Whole seconds since m_startTicks, truncated, or -1 before the first play.
        /// </summary>
        private int GetElapsedTime()
        {
            lock (m_syncLock)
            {
                int retVal = -1;

                if (m_startTicks > -1)
                {
                    retVal = (int)TimeSpan.FromTicks(DateTime.Now.Ticks - m_startTicks).TotalSeconds;
                }

                return retVal;
            }
        }

        /// <summary>
        /// Milliseconds since m_delayToPlayStart, or -1 while it is unset.
        /// </summary>
        private int GetElapsedDelayTime()
        {
            lock (m_syncLock)
            {
                int retVal = -1;

                if (m_delayToPlayStart > -1)
                {
                    retVal = (int)TimeSpan.FromTicks(DateTime.Now.Ticks - m_delayToPlayStart).TotalMilliseconds;
                }

                return retVal;
            }
        }

        /// <summary>
        /// True only while PLAYING when 0 or 1 whole seconds have passed and AudioLength exceeds 2.
        /// For a 10 s file that ends after 1.5 s, elapsed is 1 and the result is true.
        /// </summary>
        private bool PlayEndedPrematurely()
        {
            lock (m_syncLock)
            {
                bool retVal = false;

                if (State == (WAVE_STATE.PLAYING))
                {
                    int elapsedTime = GetElapsedTime();

                    if ((elapsedTime >= 0) && (elapsedTime <= 1) && (AudioLength > 2))
                    {
                        retVal = true;
                    }
                }

                return retVal;
            }
        }

        /// <summary>
        /// Returns false for every call, so the manager loop's timeout branch raises no error.
        /// </summary>
        private bool PlayExceededTimeout()
        {
            return false;
        }
        #endregion

        #region static Methods
        /// <summary>
        /// Number of output devices reported by waveOutGetNumDevs; valid device IDs run from 0 to
        /// this count minus one.
        /// </summary>
        public static uint GetDeviceCount()
        {
            uint devCount = WaveInterop.waveOutGetNumDevs();

            return devCount;
        }

        /// <summary>
        /// Queries the device's capabilities and returns its product name; a failing query throws
        /// with the error code.
        /// </summary>
        public static string GetDeviceCaps(int deviceID)
        {
            WaveInterop.WAVEOUTCAPS woc = new WaveInterop.WAVEOUTCAPS();
            uint result = 0;
            result = WaveInterop.waveOutGetDevCaps(deviceID, ref woc, (uint)Marshal.SizeOf(woc));
            if (result != (uint)WaveInterop.ALL_ERRORS.SUCCESS)
            {
                throw new ApplicationException(string.Format("ERROR:[{0}] - waveOutGetDevCaps", (WaveInterop.ALL_ERRORS)result));
            }

            return woc.szPname.ToString();
        }

        /// <summary>
        /// Invokes the delegate through DynamicInvoke with the given argument array, skipping a
        /// null delegate, which means there are no subscribers. Listener exceptions arrive wrapped
        /// in TargetInvocationException.
        /// </summary>
        private static void FireEvent(Delegate evt, object[] args)
        {
            if (evt != null)
            {
                evt.DynamicInvoke(args);
            }
        }

        /// <summary>
        /// Reference format for IsWaveFormatCorrect, filled once by the static constructor.
        /// </summary>
        private static WaveInterop.WAVEFORMATEX acceptablePlayFormat;
        /// <summary>
        /// Same rates and sizes as the default device format, but with format tag 7 instead of the
        /// PCM tag.
        /// </summary>
        static WaveOut()
        {
            acceptablePlayFormat.cbSize = 0;
            acceptablePlayFormat.nAvgBytesPerSec = 8000;
            acceptablePlayFormat.nBlockAlign = 1;
            acceptablePlayFormat.nChannels = 1;
            acceptablePlayFormat.nSamplesPerSec = 8000;
            acceptablePlayFormat.wBitsPerSample = 8;
            acceptablePlayFormat.wFormatTag = 7;
        }

        /// <summary>
        /// Reads only the header of the named file, with its own reader, and compares the whole
        /// format, including cbSize, with acceptablePlayFormat using the struct's equality
        /// operator. Unreadable or unsupported files are logged and give false.
        /// </summary>
        public static bool IsWaveFormatCorrect(string strFileName)
        {
            bool retVal = false;

            try
            {
                using (var inputStream = new FileStream(strFileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                using (var reader = new BinaryReader(inputStream))
                {
                    uint dataLength = 0;
                    var waveFormat = new WaveInterop.WAVEFORMATEX();

                    ReadFormat(reader, ref waveFormat, ref dataLength);

                    retVal = (waveFormat == WaveOut.acceptablePlayFormat);
                }
            }
            catch (Exception ex)
            {
                LoggerUtil.LogError("WaveOut::IsWaveFormatCorrect", ex.Message);
                return retVal;
            }

            return retVal;
        }

        /// <summary>
        /// Same header read as IsWaveFormatCorrect, but it checks only the format tag.
        /// </summary>
        public static bool IsWaveFormatPCM(string strFileName)
        {
            bool retVal = false;

            try
            {
                using (var inputStream = new FileStream(strFileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                using (var reader = new BinaryReader(inputStream))
                {
                    uint dataLength = 0;
                    var waveFormat = new WaveInterop.WAVEFORMATEX();

                    ReadFormat(reader, ref waveFormat, ref dataLength);

                    retVal = ((WaveInterop.WAVEFORMATEX.WAVE_FORMAT)waveFormat.wFormatTag == WaveInterop.WAVEFORMATEX.WAVE_FORMAT.PCM);
                }
            }
            catch (Exception ex)
            {
                LoggerUtil.LogError("WaveOut::IsWaveFormatPCM", ex.Message);
                return retVal;
            }

            return retVal;
        }

        /// <summary>
        /// Lazily enumerates output devices through PFWaveFunctions, yielding each device index
        /// with its name. Devices whose name contains the listed text are skipped, so the indexes
        /// in the result can have gaps.
        /// </summary>
        public static IEnumerable<WaveDeviceInfo> OutputWaveDevices
        {
            get
            {
                int iNumDevs = PFWaveFunctions.waveOutGetNumDevs();
                WAVEOUTCAPS woutCaps = new WAVEOUTCAPS();

                for (int i = 0; i < iNumDevs; i++)
                {
                    PFWaveFunctions.waveOutGetDevCaps(i, ref woutCaps, Marshal.SizeOf(typeof(WAVEOUTCAPS)));

                    //---------
                    // We are NOT going to allow the SoundController device
                    //---------
                    if (woutCaps.szPname.IndexOf("Elderix IP Phone") >= 0)
                    {
                        continue;
                    }

                    WaveDeviceInfo wo = new WaveDeviceInfo(i, woutCaps.szPname);
                    yield return wo;
                }
            }
        }
        #endregion
    }
}
