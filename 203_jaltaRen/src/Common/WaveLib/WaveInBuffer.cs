/*
 * Capture buffer that goes through a fixed cycle: PrepareHeader binds a device handle and
 * registers the header, SendBuffer zeroes and queues it for recording, WriteBuffer waits and then
 * copies the recorded bytes to a stream, and UnprepareHeader releases it. SendBuffer and
 * WriteBuffer share the base class lock, so a buffer cannot be re-queued while its data is being
 * written out. Failures reach this class as WaveInteropSafe.WaveException, which is logged and
 * rethrown with its original stack.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;

namespace jaltaRen.Common.WaveLib
{
    internal sealed class WaveInBuffer : WaveBuffer
    {
        public WaveInBuffer(int deviceID, int bufferID, uint dataSize) : base(deviceID, bufferID, dataSize)
		{
		}

        /// <summary>
        /// The handle is stored before the prepare call, so it stays set even if that call throws,
        /// and the error log can show it.
        /// </summary>
        public override void PrepareHeader(IntPtr waveDevice)
        {
            try
            {
                m_waveDevice = waveDevice;

                // The size passed is the marshaled size of the header, not the managed size.
                WaveInteropSafe.waveInPrepareHeader(m_waveDevice, m_waveHeader, (uint)Marshal.SizeOf(m_waveHeader));

                LoggerUtil.LogComment("WaveBuffer - PrepareHeader",
                  string.Format("[WAVE-IN-BUFFER] - [{0}-{1}] DeviceHandle:[{2}] - waveInPrepareHeader: SUCCESS - FLAGS: [{3}]",
                               this.m_deviceID,
                               this.m_bufferID,
                               this.m_waveDevice.ToInt32(),
                               WaveInterop.GetHeaderFlags(m_waveHeader.dwFlags)));

            }
            catch (WaveInteropSafe.WaveException ex)
            {
                LoggerUtil.LogError("WaveInBuffer::PrepareHeader",
                               string.Format("[WAVE-IN-BUFFER] - [{0}-{1}] DeviceHandle:[{2}] - {3}",
                               this.m_deviceID,
                               this.m_bufferID,
                               this.m_waveDevice.ToInt32(),
                               ex.ToString()));
                // A bare throw keeps the original stack trace for the caller.
                throw;
            }
        }

        /// <summary>
        /// A zero handle means the buffer is not prepared, so calling this twice or before
        /// PrepareHeader does nothing. The handle is cleared only after a successful unprepare, so
        /// a failed call leaves it set and the next call tries again.
        /// </summary>
        public override void UnprepareHeader()
        {
            if (m_waveDevice != IntPtr.Zero)
            {
                try
                {
                    WaveInteropSafe.waveInUnprepareHeader(m_waveDevice, m_waveHeader, (uint)Marshal.SizeOf(m_waveHeader));

                    LoggerUtil.LogComment("WaveBuffer - UnprepareHeader",
                       string.Format("[WAVE-IN-BUFFER] - [{0}-{1}] DeviceHandle:[{2}] - waveInUnprepareHeader: SUCCESS - FLAGS:[{3}]",
                                     this.m_deviceID,
                                     this.m_bufferID,
                                     this.m_waveDevice.ToInt32(),
                                     WaveInterop.GetHeaderFlags(m_waveHeader.dwFlags)));
                    
                    m_waveDevice = IntPtr.Zero;

                }
                catch (WaveInteropSafe.WaveException ex)
                {
                    LoggerUtil.LogError("WaveInBuffer::UnPrepareHeader",
                                   string.Format("[WAVE-IN-BUFFER] - {0}", ex.ToString()));
                    throw;
                }
            }
        }

        public override void SendBuffer()
		{
			// Uses the same lock as WriteBuffer, so the buffer is not zeroed or re-queued while
			// recorded bytes are being written out.
			lock (m_syncLock)
            {
                // Clears the buffer memory
                System.Array.Clear(m_rawDataBuffer, 0, m_rawDataBuffer.Length);

                // Send the buffer to the device
                try
                {
                    // Queues the prepared header with the device for recording; it needs
                    // PrepareHeader to have stored a handle first.
                    WaveInteropSafe.waveInAddBuffer(m_waveDevice, m_waveHeader, (uint)Marshal.SizeOf(m_waveHeader));

                    LoggerUtil.LogComment("WaveBuffer - SendBuffer",
                          string.Format("[WAVE-IN-BUFFER] - [{0}-{1}] DeviceHandle:[{2}] - waveInUnprepareHeader: SUCCESS",
                                       this.m_deviceID,
                                       this.m_bufferID,
                                       this.m_waveDevice.ToInt32()));

                }
                catch (WaveInteropSafe.WaveException ex)
                {
                    LoggerUtil.LogError("WaveInBuffer::SendBuffer",
                                   string.Format("[WAVE-IN-BUFFER] - [{0}-{1}] DeviceHandle:[{2}] - {3}",
                                   this.m_deviceID,
                                   this.m_bufferID,
                                   this.m_waveDevice.ToInt32(),
                                   ex.ToString()));
                    throw;
                }
            }
        }

        /// <summary>
        /// Waits through the base WaitForHeaderClear with argument 5, then writes only when the
        /// header flags equal exactly 3. In every case it returns dwBytesRecorded. For example,
        /// with flags 3 and 4096 bytes recorded, it writes 4096 bytes and returns 4096. With any
        /// other flags it writes nothing but still returns the recorded count.
        /// </summary>
        public UInt32 WriteBuffer(BinaryWriter writer)
        {
            uint result;

            lock (m_syncLock)
            {
                // Wait for the buffer to be cleared
                WaitForHeaderClear(5);

                // An exact match, so any extra flag bit makes it skip the write.
                if (m_waveHeader.dwFlags == 3)
                {
                    // Writes the recorded byte count from the header, not the full buffer length,
                    // so any unused tail of the buffer is not copied.
                    writer.Write(m_rawDataBuffer, 0, (int)m_waveHeader.dwBytesRecorded);
                    writer.Flush();
                }

                result = m_waveHeader.dwBytesRecorded;
            }

            return result;
        }

        /// <summary>
        /// Uses ToInt64 for every address, so the log shows full 64-bit values.
        /// </summary>
        protected override void LogHeaderFlags()
        {
            LoggerUtil.LogComment("WaveBuffer - LogHeaderFlags",
                                      string.Format("[WAVE-IN-BUFFER] - [{0}-{1}] DeviceHandle:[{2}] - Header - " +
                                                    "HeaderAddr:[{3}] DataAddr:[{4}] FLAGS:[{5}]",
                                                    this.m_deviceID,
                                                    this.m_bufferID,
                                                    this.m_waveDevice.ToInt64(),
                                                    this.m_gcHeaderHandle.AddrOfPinnedObject().ToInt64(),
                                                    this.m_gcHeaderDataHandle.AddrOfPinnedObject().ToInt64(),
                                                    WaveInterop.GetHeaderFlags(m_waveHeader.dwFlags)));
        }
    } // End WaveInBuffer()
}
