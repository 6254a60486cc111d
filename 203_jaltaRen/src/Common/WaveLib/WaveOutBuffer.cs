/*
 * Playback buffer with a fixed cycle: PrepareHeader registers the header with a device handle,
 * ReadBuffer fills the header's data from a stream, SendBuffer queues it with waveOutWrite
 * (looping or not), and UnprepareHeader releases it. Each device call returns a result code;
 * anything but SUCCESS is logged with its enum name and raised as ApplicationException. ReadBuffer
 * and SendBuffer share the base lock, so a buffer cannot be refilled while it is being sent. Log
 * lines carry the device and buffer IDs and the pinned header and data addresses.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;

namespace jaltaRen.Common.WaveLib
{
    internal class WaveOutBuffer : WaveBuffer
    {
        public WaveOutBuffer(int deviceID, int bufferID, uint dataSize) : base(deviceID, bufferID, dataSize)
		{
		}
		
		/// <summary>
		/// The handle is stored before the call, so it stays set even when preparation fails and
		/// the exception is thrown.
		/// </summary>
		public override void PrepareHeader(IntPtr waveDevice)
		{
            m_waveDevice = waveDevice;
            
            string methodName = "WaveBuffer - PrepareHeader";

            string infoMsg = "[WAVE-OUT-BUFFER] - [{0}-{1}] DeviceHandle:[{2}] - " +
                             "Preparing header -  HeaderAddr:[{3}] DataAddr[{4}] ";

            LoggerUtil.LogComment(methodName, string.Format(infoMsg,
                                           this.m_deviceID,
                                           this.m_bufferID,
                                           this.m_waveDevice.ToInt32(),
                                           this.m_gcHeaderHandle.AddrOfPinnedObject().ToInt32(),
                                           this.m_gcHeaderDataHandle.AddrOfPinnedObject().ToInt32()));

			uint result = 0;

			result = WaveInterop.waveOutPrepareHeader(m_waveDevice, m_waveHeader, (uint)Marshal.SizeOf(m_waveHeader));
			// Logs the header flags right after the call, whether or not it succeeded.
			LogHeaderFlags();
			
			// Any result other than SUCCESS is logged with its enum name and raised as
			// ApplicationException.
			if (result != (uint)WaveInterop.ALL_ERRORS.SUCCESS)
			{
                LoggerUtil.LogError("WaveOutBuffer::PrepareHeader",
                               string.Format("[WAVE-OUT-BUFFER] - [{0}-{1}] DeviceHandle:[{2}] - waveOutPrepareHeader: {3}",
                               this.m_deviceID,
                               this.m_bufferID,
                               this.m_waveDevice.ToInt32(),
                               (WaveInterop.ALL_ERRORS)result));

				throw new ApplicationException("Error preparing buffer");
			}
			else
			{
                LoggerUtil.LogComment(methodName,
                   string.Format("[WAVE-OUT-BUFFER] - [{0}-{1}] DeviceHandle:[{2}] - waveOutPrepareHeader: {3}",
                               this.m_deviceID,
                               this.m_bufferID,
                               this.m_waveDevice.ToInt32(),
                               (WaveInterop.ALL_ERRORS)result));
            }
		}
		
		/// <summary>
		/// Does nothing when the handle is zero. On failure it throws before clearing the handle,
		/// so the buffer still counts as prepared. The log calls this a leak because the header
		/// stays registered with the device.
		/// </summary>
		public override void UnprepareHeader()
		{
			if (m_waveDevice != IntPtr.Zero)
			{
                string methodName = "WaveBuffer - UnprepareHeader";

                string infoMsg = "[WAVE-OUT-BUFFER] - [{0}-{1}] DeviceHandle:[{2}] - Unpreparing header - "+
                                 "HeaderAddr:[{3}] DataAddr[{4}] ";

                LoggerUtil.LogComment(methodName, string.Format(infoMsg,
                                               this.m_deviceID,
                                               this.m_bufferID,
                                               this.m_waveDevice.ToInt32(),
                                               this.m_gcHeaderHandle.AddrOfPinnedObject().ToInt32(),
                                               this.m_gcHeaderDataHandle.AddrOfPinnedObject().ToInt32()));

				uint result = 0;

				result = WaveInterop.waveOutUnprepareHeader(m_waveDevice, m_waveHeader, (uint)Marshal.SizeOf(m_waveHeader));

				if (result != (uint)WaveInterop.ALL_ERRORS.SUCCESS)
				{
                    LoggerUtil.LogError("WaveOutBuffer::UnPrepareHeader",
                          string.Format("[WAVE-OUT-BUFFER] - [{0}-{1}] DeviceHandle:[{2}] - waveOutUnprepareHeader: {3}",this.m_deviceID,this.m_bufferID,this.m_waveDevice.ToInt32(),(WaveInterop.ALL_ERRORS)result));

					// Records the header state at the moment of failure, before the leak message
					// and the throw.
					LogHeaderFlags();
                    
                    LoggerUtil.LogError("WaveOutBuffer::UnPrepareHeader",
                         string.Format("[WAVE-OUT-BUFFER] - [{0}-{1}] DeviceHandle:[{2}] - [LEAK]:Wave Header - {3}",
                               this.m_deviceID,
                               this.m_bufferID,
                               this.m_waveDevice.ToInt32(),
                               this.m_gcHeaderHandle.AddrOfPinnedObject().ToInt32()));

					throw new ApplicationException("Detected possible memory leak");
                }
                else
                {
                    LoggerUtil.LogComment("WaveBuffer - unprepareHeader",
                                  string.Format("[WAVE-OUT-BUFFER] - [{0}-{1}] DeviceHandle:[{2}] - waveOutUnprepareHeader: {3}",
                                  this.m_deviceID,
                                  this.m_bufferID,
                                  this.m_waveDevice.ToInt32(),
                                  (WaveInterop.ALL_ERRORS)result));
                }

				// Cleared only after a successful unprepare, which marks the buffer as free to
				// prepare again.
				m_waveDevice = IntPtr.Zero;

				// Logs after the handle has been cleared, so this entry shows a zero device
				// handle.
				LogHeaderFlags();
			}
		}
		
		/// <summary>
		/// DONE serves as the "no looping" value for the overload below.
		/// </summary>
		public override void SendBuffer()
		{
			SendBuffer(WaveInterop.WAVEHDR.FLAGS.DONE);
        }

        public void SendBuffer(WaveInterop.WAVEHDR.FLAGS loopflag)
        {
            // Shares the lock with ReadBuffer, so the header's length and data cannot change while
            // the buffer is being queued.
            lock (m_syncLock)
            {
                string methodName = "WaveBuffer - SendBuffer";

                string infoMsg = "[WAVE-OUT-BUFFER] - [{0}-{1}] DeviceHandle:[{2}] - Sending buffer to device:[{3}] " +
                               "HeaderAddr:[{4}] DataAddr:[{5}]";

                LoggerUtil.LogComment(methodName, string.Format(infoMsg,
                                                this.m_deviceID,
                                                this.m_bufferID,
                                                this.m_waveDevice.ToInt32(),
                                                this.m_waveDevice.ToInt32(),
                                                this.m_gcHeaderHandle.AddrOfPinnedObject().ToInt32(),
                                                this.m_gcHeaderDataHandle.AddrOfPinnedObject().ToInt32()));

                uint result = 0;

                try
                {
                    // A looping flag is ORed onto the flags already in the header, and the loop
                    // count is set to UInt32.MaxValue.
                    if (loopflag != WaveInterop.WAVEHDR.FLAGS.DONE)
                    {
                        m_waveHeader.dwFlags |= (uint)loopflag;
                        m_waveHeader.dwLoops = UInt32.MaxValue;
                    }
                    else
                    {
                        // The non-looping path replaces the flags outright with 2 and sets loops
                        // to 0, dropping any bits set earlier.
                        m_waveHeader.dwFlags = 2;
                        m_waveHeader.dwLoops = 0;
                    }

                    result = WaveInterop.waveOutWrite(m_waveDevice, m_waveHeader, (uint)Marshal.SizeOf(m_waveHeader));

                    if (result != (uint)WaveInterop.ALL_ERRORS.SUCCESS)
                    {
                        LoggerUtil.LogError("WaveOutBuffer::SendBuffer",
                              string.Format("[WAVE-OUT-BUFFER] - [{0}-{1}] DeviceHandle:[{2}] - waveOutWrite: {3}",
                                       this.m_deviceID,
                                       this.m_bufferID,
                                       this.m_waveDevice.ToInt32(),
                                       (WaveInterop.ALL_ERRORS)result));

                        // This exception is also caught by the handler below, so one failure is
                        // logged twice before it reaches the caller.
                        throw new ApplicationException("Error sending buffer to device");
                    }
                    else
                    {
                        LoggerUtil.LogComment(methodName,
                                      string.Format("[WAVE-OUT-BUFFER] - [{0}-{1}] DeviceHandle:[{2}] - waveOutWrite: {3}",
                                      this.m_deviceID,
                                      this.m_bufferID,
                                      this.m_waveDevice.ToInt32(),
                                      (WaveInterop.ALL_ERRORS)result));
                    }
                }
                catch (Exception ex)
                {
                    // Catches any exception, including the ApplicationException above, and logs a
                    // dump of the header and the last Win32 error code before rethrowing.
                    LoggerUtil.LogError("WaveOutBuffer::SendBuffer",
                          string.Format("[WAVE-OUT-BUFFER] - [{0}-{1}] DeviceHandle:[{2}] - Error calling into API:\r\n" +
                                       "Header:[Addr:[{3}] {4}]\r\nLastWin32Err:[{5}]\r\nEXCEPTION\r\n{6}",
                                        this.m_deviceID,
                                        this.m_bufferID,
                                        this.m_waveDevice.ToInt32(),
                                        this.m_gcHeaderHandle.AddrOfPinnedObject().ToInt32(),
                                        this.m_waveHeader.ToString(),
                                        Marshal.GetLastWin32Error(),
                                        ex.ToString()));
                    throw;
                }
            }
        }

        /// <summary>
        /// Zeroes the managed buffer and reads up to min(buffer length, maxLength) bytes. It sets
        /// the header's length to the count read and copies that many bytes into the header's data
        /// block. Example: a 4096-byte buffer with maxLength 10000 asks for 4096; if only 1500
        /// bytes remain, the result is 1500, an end-of-file line is logged, dwBufferLength becomes
        /// 1500, and 1500 bytes are copied.
        /// </summary>
        public UInt32 ReadBuffer(BinaryReader reader, uint maxLength)
        {
            uint result = 0;

            lock (m_syncLock)
            {

                // Clears the buffer memory
                System.Array.Clear(m_rawDataBuffer, 0, m_rawDataBuffer.Length);

                // Math.Min of an int and a uint resolves to the long overload, so a maxLength
                // above int.MaxValue cannot wrap to a negative count before the cast.
                result = (uint)reader.Read(m_rawDataBuffer, 0, (int)System.Math.Min(m_rawDataBuffer.Length, maxLength));

                // Any read shorter than the buffer is logged as end of file, including reads cut
                // short because maxLength was smaller than the buffer.
                if (result < m_rawDataBuffer.Length)
                {
                    // End of file detected
                    LoggerUtil.LogComment("WaveBuffer - ReadBuffer",
                                  string.Format("[WAVE-OUT-BUFFER] - [{0}-{1}] DeviceHandle:[{2}] - End of WAVE file detected -> BufferSize:[{3}]",
                                        this.m_deviceID,
                                        this.m_bufferID,
                                        this.m_waveDevice.ToInt32(),
                                        result));

                }

                // Update the buffer's length
                m_waveHeader.dwBufferLength = result;

                // Copies the data to the buffers data block
                System.Runtime.InteropServices.Marshal.Copy(m_rawDataBuffer, 0, m_waveHeader.lpData, (int)System.Math.Min(m_rawDataBuffer.Length, result));
            }

            // A return of 0 means no data was read, and the header's buffer length has been set to
            // 0.
            return result;
        }

        /// <summary>
        /// Same as the input buffer's version: every address is logged with ToInt64.
        /// </summary>
        protected override void LogHeaderFlags()
        {
            LoggerUtil.LogComment("WaveBuffer - LogHeaderFlags",
                                      string.Format("[WAVE-OUT-BUFFER] - [{0}-{1}] DeviceHandle:[{2}] - Header - " +
                                                    "HeaderAddr:[{3}] DataAddr:[{4}] FLAGS:[{5}]",
                                                    this.m_deviceID,
                                                    this.m_bufferID,
                                                    this.m_waveDevice.ToInt64(),
                                                    this.m_gcHeaderHandle.AddrOfPinnedObject().ToInt64(),
                                                    this.m_gcHeaderDataHandle.AddrOfPinnedObject().ToInt64(),
                                                    WaveInterop.GetHeaderFlags(m_waveHeader.dwFlags)));
        }
    } // End WaveOutBuffer()
}
