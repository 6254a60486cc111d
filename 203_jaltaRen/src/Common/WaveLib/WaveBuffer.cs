namespace jaltaRen.Common.WaveLib
{
    using System;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// WaveBuffer - wrapper around a WAVEHDR struct.
    /// </summary>
    internal abstract class WaveBuffer : IDisposable
    {
        #region Class memebers and instantiators
        // object for synchronization
        protected object                    m_syncLock = null;
        // member for checking Disposed already called
		protected bool                      m_disposed = false;
        // WAVEHDR struct
        public WaveInterop.WAVEHDR          m_waveHeader = null;
		// members for base classes to use
		protected int                       m_deviceID  = -1;
		/// <summary>
		/// Stays -1 only until the constructor sets it; Cleanup resets the device ID, not the
		/// buffer ID, back to -1.
		/// </summary>
		protected int                       m_bufferID  = -1;
		// the raw buffer used to queue buffers for recording
		protected byte[]                    m_rawDataBuffer = null;
        // WaveIn device that requested this buffer be instantiated
        protected IntPtr                    m_waveDevice = IntPtr.Zero;

        // GCHandles - for keeping the memory addresses of our buffers pinned
        // note: don't want to use unsafe because we are placing these classes inside
        // a DLL
        protected GCHandle                  m_gcHeaderHandle     = new GCHandle();
        // buffer reference
        protected GCHandle                  m_gcHeaderDataHandle = new GCHandle();
        // de-reference of this buffer
        protected GCHandle                  m_gcBufferHandle     = new GCHandle();
        #endregion

        #region Constructors/Destructors
        /// <summary>
        /// Construct from a device ID, a bufferID, and a buffer length. This c'tor
        /// also instantiates the underlying WAVEHDR and associated memory for the header (m_waveHeader)
        /// and the buffer (m_rawDataBuffer).
        /// </summary>
        /// <param name="deviceID"></param>
        /// <param name="bufferID"></param>
        /// <param name="dataSize"></param>
		public WaveBuffer(int deviceID, int bufferID, uint dataSize)
		{
		    // The lock is created before AllocMemory, so the accessors are usable as soon as the
		    // object exists.
		    m_syncLock = new Object();
            m_deviceID = deviceID;
            m_bufferID = bufferID;
            AllocMemory(dataSize);
		}

        /// <summary>
        /// Destructor
        /// </summary>
        ~WaveBuffer()
        {
            // The finalizer runs the same cleanup with a 5-second wait; waiting and sleeping on
            // the finalizer thread stalls all other finalization.
            Cleanup(5, true);
        }
        #endregion

        #region Class Methods
		/// <summary>
		/// syncronized accessors 
		/// </summary>
		public IntPtr WaveDevice
		{
			get
			{
				lock (m_syncLock)
				{
					return m_waveDevice;
				}
			}
			set
			{
				lock (m_syncLock)
				{
					m_waveDevice = value;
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

		public int BufferID
		{
			get
			{
				lock (m_syncLock)
				{
					return m_bufferID;
				}
			}
		}

        /// <summary>
        /// Expose the WAVEHDR.dwBufferLength member, which might have been changed
        /// by unmanaged code
        /// </summary>
        public uint BufferLength
        {
            get
            {
                lock (m_syncLock)
                {
                    return m_waveHeader.dwBufferLength;
                }
            }
        }

        /// <summary>
        /// Return the address of our waveHeader
        /// </summary>
        public int HeaderAddr
        {
            get
            {
                // Valid only while the header handle is pinned; after FreeMemory,
                // AddrOfPinnedObject throws.
                return m_gcHeaderHandle.AddrOfPinnedObject().ToInt32();
            }
        }

        /// <summary>
        /// Return the address of our waveHeaderData
        /// </summary>
        public int HeaderDataAddr
        {
            get
            {
                return m_gcHeaderDataHandle.AddrOfPinnedObject().ToInt32();
            }
        }

		/// <summary>
		/// IDispose
		/// </summary>
		public void Dispose()
		{
			// Defaults to waiting up to 5 seconds and then forcing the flags, so the header is
			// always unprepared before its memory is released.
			Dispose(5, true);
		}

        /// <summary>
        /// Public Dispose method
        /// </summary>
        /// <param name="secondsToWait">number of seconds to wait for flags, then force=true</param>
        /// <param name="forceHeaderFlags">indicates whether or not to force our internal waveheader 
        /// flags to zero and call unprepare header</param>
        public void Dispose(int secondsToWait, bool forceHeaderFlags)
        {
            lock (m_syncLock)
            {
                // ok to call multiple times
                if (!m_disposed)
                {
                    // Runs under the lock and m_disposed is set afterwards, so cleanup happens at
                    // most once even when Dispose is called from more than one thread.
                    Cleanup(secondsToWait, forceHeaderFlags);
                    m_disposed = true;
                    // Suppress finalization to prevent the Garbage Collector from
				    // destroying our object reference, and causing unexpected access
				    // violations
				    GC.SuppressFinalize(this);
                } // end if not disposed
            } // end lock sync
        }

        /// <summary>
        /// Cleanup() - used to do our dirty work
        /// </summary>
        /// <param name="forceHeaderFlags"></param>
        protected virtual void Cleanup(int secondsToWait, bool forceHeaderFlags) 
        {
            // wait for wave flags to clear
            if (false == WaitForHeaderClear(secondsToWait))
            {
                // Without forcing, a header still held by the driver is unprepared as it stands,
                // and that call may fail; the failure is logged below.
                if (forceHeaderFlags)
                {
                    // DONE | PREPARED
                    ForceHeaderFlags(3u);
                }
            }
            // Unprepare must come before FreeMemory, since the driver may still use the pinned
            // header and data until it is unprepared.
            try
            {
                // MUST unprepare the header before freeing memory
                UnprepareHeader();

                // free memory
                FreeMemory();                
            }
            catch (Exception ex)
            {
                LoggerUtil.LogError("WaveBuffer::Cleanup", String.Format("[WAVE-BUFFER] - [{0}-{1}] - Error freeing resources: {2}",
                    m_deviceID, m_bufferID, ex.ToString())); 
            }
            // A device ID of -1 marks a buffer that has already been cleaned up.
            m_deviceID = -1;
        } // end Cleanup()

        /// <summary>
        /// SendBuffer - sends this buffer to an IN device for recording, or to an OUT device for
        /// playback.
        /// </summary>
        abstract public void SendBuffer();

        /// <summary>
        /// Override ToString to return something more useful than the class name
        /// </summary>
        /// <returns></returns>
        public override string ToString() 
        {
            return String.Format("[WAVE-BUFFER] - [{0}-{1}] DeviceHandle:[{2}] HeaderAddr:[{3}] DataAddr:[{4}]",
                m_deviceID, m_bufferID, m_waveDevice.ToInt32( ), 
                m_gcHeaderHandle.IsAllocated ? m_gcHeaderHandle.AddrOfPinnedObject().ToInt32() : 0, 
                m_gcHeaderDataHandle.IsAllocated ? m_gcHeaderDataHandle.AddrOfPinnedObject().ToInt32() : 0);
        }

        #region Class Helper Methods
        /// <summary>
        /// AllocMemory - helper method for creating the header and buffer memory references.
        /// This method will CREATE a new underlying buffer, and populate the WAVEHDR struct.
        /// Redundant calls to AllocMemory should not be made, instead call FreeMemory everytime
        /// you are done with a buffer (that means after calling waveOutReset, or after the
        /// stream has completed).
        /// </summary>
        protected void AllocMemory(uint dataSize)
        {
            // wave header
            m_waveHeader = new WaveInterop.WAVEHDR();

            // The header is pinned so its address stays fixed while the driver holds it across
            // calls.
            m_gcHeaderHandle = GCHandle.Alloc(m_waveHeader, GCHandleType.Pinned);

            // we'll want to de-reference this buffer so, let's keep a handle on it...
            m_gcBufferHandle = GCHandle.Alloc(this);

            // dwUser carries a GCHandle to this object so a driver callback can recover the
            // WaveBuffer from the header; the handle is normal, not pinned, so the object may move
            // but stays alive until FreeMemory.
            m_waveHeader.dwUser = (IntPtr)m_gcBufferHandle;

            // logging
            LoggerUtil.LogComment("WaveBuffer - AllocMemory", String.Format("[WAVE-BUFFER] - [{0}-{1}] - [ALLOC] Wave Header - Addr:[{2}] Size:[{3}]",
                m_deviceID, m_bufferID, m_gcHeaderHandle.AddrOfPinnedObject().ToInt32(), Marshal.SizeOf(m_waveHeader)));
		
            // create data buffer
            m_rawDataBuffer = new byte[dataSize];

            // The data array is pinned for the same reason: lpData must remain valid until the
            // header is unprepared.
            m_gcHeaderDataHandle = GCHandle.Alloc(m_rawDataBuffer, GCHandleType.Pinned);

            // logging
            LoggerUtil.LogComment("WaveBuffer - AllocMemory", String.Format("[WAVE-BUFFER] - [{0}-{1}] - [ALLOC] Raw Buffer - Addr:[{2}] Size:[{3}]",
                m_deviceID, m_bufferID, m_gcHeaderDataHandle.AddrOfPinnedObject().ToInt32(), dataSize));
		
            // now that we have buffer, link it
            m_waveHeader.lpData = m_gcHeaderDataHandle.AddrOfPinnedObject();
            // The driver may overwrite this field, which is why BufferLength reads it back from
            // the header.
            m_waveHeader.dwBufferLength = dataSize;

            // add to address map
            AddressMap.GetInstance().AddAddress(m_gcHeaderHandle.AddrOfPinnedObject().ToInt32());
            // Both pinned addresses are registered so they can be looked up later; FreeMemory
            // removes the same two addresses.
            AddressMap.GetInstance().AddAddress(m_gcHeaderDataHandle.AddrOfPinnedObject().ToInt32());
        } // end AllocMemory()

        abstract public void PrepareHeader(IntPtr waveDevice);

        /// <summary>
        /// FreeMemory - helper method for freeing memory resources created in AllocMemory. This method
        /// will call Free on all GCHandle created objects, as well as de-reference the m_rawDatabuffer raw
        /// buffer.
        /// </summary>
        protected void FreeMemory()
        {
            // remove from address map
            AddressMap.GetInstance().RemoveAddress(m_gcHeaderHandle.AddrOfPinnedObject().ToInt32());
            // Addresses are read before the handles are freed; after Free, AddrOfPinnedObject can
            // no longer be called.
            AddressMap.GetInstance().RemoveAddress(m_gcHeaderDataHandle.AddrOfPinnedObject().ToInt32());

            if (m_gcHeaderDataHandle.IsAllocated)
            {
                // logging
                LoggerUtil.LogComment("WaveBuffer - FreeMemory", String.Format("[WAVE-BUFFER] - [{0}-{1}] - [FREE] Raw Buffer - Addr:[{2}]",
                    m_deviceID, m_bufferID, m_gcHeaderDataHandle.AddrOfPinnedObject().ToInt32()));

                // free memory
                m_gcHeaderDataHandle.Free();

                // de-reference underlying buffer
                m_waveHeader.lpData = IntPtr.Zero;
                // Dropping the array only after its pin is released lets the GC reclaim it.
                m_rawDataBuffer = null;
            } // end if (m_gcHeaderDataHandle.IsAllocated)
		
            if (m_gcHeaderHandle.IsAllocated)
            {
                // logging
                LoggerUtil.LogComment("WaveBuffer - FreeMemory", String.Format("[WAVE-BUFFER] - [{0}-{1}] - [FREE] Wave Header - Addr:[{2}]",
                    m_deviceID, m_bufferID, m_gcHeaderHandle.AddrOfPinnedObject().ToInt32()));

                // free memory
                m_gcHeaderHandle.Free();
			
                // de-reference
                m_waveHeader = null;
            } // end if (m_gcHeaderHandle.IsAllocated)

            // free GC handle
            if (m_gcBufferHandle.IsAllocated)
            {
                // logging
                LoggerUtil.LogComment("WaveBuffer - FreeMemory", String.Format("[WAVE-BUFFER] - [{0}-{1}] - [FREE] Wave Buffer (non-pinned)",
                    m_deviceID, m_bufferID));

                // Freed last; until then the handle in dwUser keeps this object alive.
                m_gcBufferHandle.Free();
            }

        } // end FreeMemory()

        /// <summary>
        /// WaitForHeaderClear - helper method for waiting until no flags other than DONE and
        /// PREPARED are set before we do cleanup.
        /// </summary>
        /// <returns></returns>
        protected bool WaitForHeaderClear(int secondsToWait)
        {
            bool retVal = false;

            // wait for wave flags to clear
            DateTime dtStart = DateTime.Now;
            long dt1 = dtStart.Ticks;
            // Polls every 250 ms, so a 5-second wait checks the flags about 20 times; a wait of 0
            // seconds never checks at all and returns false.
            while (((DateTime.Now.Ticks - dt1) < TimeSpan.FromSeconds(secondsToWait).Ticks))
            {

                LogHeaderFlags();

                // above DONE | PREPARED
                if (m_waveHeader.dwFlags > 3u)
                {
                    // sleep till next line
                    System.Threading.Thread.Sleep(250);
                }
                else
                {
                    retVal = true;
                    break;
                }
            } // end wait while loop

            // check for timeout
            if (!retVal)
            {
                LoggerUtil.LogComment("WaveBuffer - WaitForHeaderClear", String.Format("[WAVE] - [{0}-{1}] - waveHeader flags did not reset after {2} seconds waveHeader.FLAGS:[{3}]", 
                    m_deviceID, m_bufferID, secondsToWait, WaveInterop.GetHeaderFlags(m_waveHeader.dwFlags)));
            }
            return retVal;
        } // end WaitForHeaderClear
        abstract public void UnprepareHeader();

        /// <summary>
        /// ForceHeaderFlags - helper method used to forcefully clear out the waveheaders dwFlags
        /// property. This can and should be used after a timeout in WaitForHeaderClear.
        /// </summary>
        protected void ForceHeaderFlags(uint flagValue)
        {
            // logging
            LoggerUtil.LogComment("WaveBuffer::ForceHeaderFlags", String.Format("[WAVE-BUFFER] - [{0}-{1}] - FORCING waveHeader.FLAGS from [{2}] to [{3}]", 
                m_deviceID, m_bufferID, WaveInterop.GetHeaderFlags(m_waveHeader.dwFlags), WaveInterop.GetHeaderFlags(flagValue)));

            // assign
            m_waveHeader.dwFlags = flagValue;
        } // end ForceHeaderFlags
        abstract protected void LogHeaderFlags();

        #endregion // Class Helper Methods

        #endregion // Class Methods
    } // end WaveBuffer class
} // end namespace jaltaRen.Common.WaveLib
