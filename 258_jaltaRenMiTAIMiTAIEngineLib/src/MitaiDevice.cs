/*
 * Base class for a device identified by a DN on a MitaiPbxConnection, using the active
 * MitaiAdaptor to start and stop MiTAI monitors. A per-device mutex, taken with a 5-second
 * timeout, guards start and stop; subclasses implement StartMonitor with TryGetMonitorLock and
 * ReleaseMonitorLock. RemoveMonitor stops any device feature monitor first, then the main monitor,
 * and always clears the stored handle. Incoming events are fanned out to the subscribers of a
 * multicast callback, and a failure in one subscriber does not stop the others.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using jaltaRen.Interfaces.MiTAI;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.MiTAI.MiTAIEngineLib
{
    using EventQueue = Queue<string>;

    public abstract class MitaiDevice
    {
        Guid id = Guid.NewGuid();
        uint monitorHandle;
        string dn = string.Empty;
        MitaiPbxConnection pbx;
        /// <summary>
        /// The mutex has thread affinity: ReleaseMonitorLock must run on the thread that acquired
        /// it. The same thread can also reacquire it recursively.
        /// </summary>
        Mutex monitorLock = new Mutex();
        MiTAIEventCallback eventCallback;
        bool secondaryMonitorsSet;

        protected MitaiDevice(string dn, MitaiPbxConnection pbx)
        {
            Pbx = pbx;
            DN = dn;
        }

        public abstract MITAI_RETURN_CODE StartMonitor();

        #region Public Properties

		public Guid Id
		{
			get { return id; }
			set { id = value; }
		}

		public string DN
		{
			get { return dn; }
			set { dn = value; }
		}

		public uint MonitorHandle
		{
			get { return monitorHandle; }
			set { monitorHandle = value; }
		}

        public uint QuestionableMonitorHandle { get; set; }

		public bool IsMonitored
		{
			// A handle of 0 means not monitored; ResetMonitor and ResetMonitorHandle clear it
			// without calling the adaptor.
			get { return monitorHandle != 0; }
		}

        public MitaiPbxConnection Pbx
        {
            get { return pbx;}
            set { pbx = value; }
        }

        public MitaiAdaptor Adaptor
        {
            // Read from the static ActiveAdaptor on every access, so a change of adaptor takes
            // effect on the next call.
            get{ return MitaiAdaptor.ActiveAdaptor;}
		}
		#endregion

		#region Debugging 

		public override string ToString()
		{
			return string.Format("{0} {1}", GetType().Name, PrintFormattedDn);
		}

		protected virtual string PrintFormattedDn
		{
			get {
				if (this.Pbx == null)
					return DN;

				// For example, MediaID 3 and DN "1234" print as "3-1234", and ToString gives
				// "MitaiAgentDevice 3-1234".
				return string.Format("{0}-{1}", Pbx.MediaID, DN); 
			}
		}
		#endregion

		#region Monitor Operations

		protected static PF_MiTAI_COMMAND_USER GetDefaultUser()
		{
			PF_MiTAI_COMMAND_USER result = new PF_MiTAI_COMMAND_USER();
			result.m_strUserID = "<USER_ID>";
			result.m_strUserPwd = "<PASSWORD>";
			return result;
		}

        public virtual string Key 
        {
            get {
                // For example, DN "1234" gives the key "1234-"; subclasses may override it to
                // append more.
                return string.Format("{0}-", DN);
            }
        }

        public bool SecondaryMonitorsSet
        {
            get
            {
                return secondaryMonitorsSet;
            }
            set
            {
                secondaryMonitorsSet = value;
            }
        }

        public bool DeviceFeatureMonitorSet { get; set; }

        public int SubscriberCount
        {
            get
            {
                if (eventCallback != null)
                    return eventCallback.GetInvocationList().Length;

                return 0;
            }
        }

        public Delegate[] EventCallBacks
        {
            get
            {
                if (eventCallback != null)
                    return eventCallback.GetInvocationList();

                // Returns an empty array rather than null when there are no subscribers.
                return new Delegate[] { };
            }
        }

        public bool NeedsMonitor { get; set; }

        public event MiTAIEventCallback EventCallback
        {
            add { this.eventCallback += value; }
            remove { this.eventCallback -= value; }
        }

        #endregion

        public void ResetMonitor()
        {
            MonitorHandle = 0;
        }

		public MITAI_RETURN_CODE RemoveMonitor()
		{
			if (Pbx == null)
				return MITAI_RETURN_CODE.SXERR_INVALID_PBX_HANDLE;

			// Returns SX_OK without taking the lock or calling the adaptor when there is no handle
			// to stop.
			if (MonitorHandle == 0)
				return MITAI_RETURN_CODE.SX_OK;


			MITAI_RETURN_CODE result;

			if (!TryGetMonitorLock())
				return MITAI_RETURN_CODE.PF_MITAI_COULD_NOT_LOCK;

			try
			{
                if (Pbx.SetFeatureMonitors && this.DeviceFeatureMonitorSet)
                {
                    result = Adaptor.PF_SXStopMonitorDeviceFeatures(Pbx.PbxHandle, DN, MonitorHandle);
                    DeviceFeatureMonitorSet = false;
                    // A failed feature-monitor stop is only logged; its result is overwritten by
                    // the main stop below, and the flag is cleared either way.
                    if (result != MITAI_RETURN_CODE.SX_OK)
                        Logger.Log(Level.error, new Token(typeof(MitaiDevice)), "{0} could not stop feature monitor: {1}", this, result);
                }

                uint copyOfHandle = MonitorHandle;
                // The handle is passed through a copy, so anything the adaptor writes back does
                // not reach MonitorHandle.
                result = Adaptor.PF_SXStopMonitor(Pbx.PbxHandle, DN, ref copyOfHandle);
				PerformSecondaryCleanup(); 

				// The handle is cleared whatever the stop returned; if an adaptor call throws,
				// this line is skipped but the lock is still released.
				MonitorHandle = 0;
			}
			finally 
			{
				ReleaseMonitorLock();
			}

			return result;
		}

		protected void ReleaseMonitorLock()
		{
			monitorLock.ReleaseMutex();
		}

		protected bool TryGetMonitorLock()
		{
			bool result = false;
			try
			{
				// Returns false after 5 seconds without the mutex; callers then return
				// PF_MITAI_COULD_NOT_LOCK.
				result = monitorLock.WaitOne(5000);
			}
			catch (AbandonedMutexException)
			{
				// The abandoned-mutex case is logged and reported as a failed lock. The wait still
				// acquired the mutex, so it is released here; callers release only after a true.
				Logger.Log(Level.error, new Token(typeof(MitaiDevice)), "Monitor exception");
				monitorLock.ReleaseMutex();
			}

			return result;
		}

		protected virtual void PerformSecondaryCleanup()
		{
		}

		#region Event Processing

		public void NotifyOfEvent(PF_MiTAI_EVENT mitaiEvent)
		{
            if (eventCallback == null)
            {
                Logger.Log(Level.debug, new Token(typeof(MitaiDevice)), this + " received message " + mitaiEvent.m_strEvent);
                return;
            }

            // The invocation list is copied first, so subscribers added or removed during dispatch
            // do not affect this event.
            var pauls = eventCallback.GetInvocationList();

            Logger.Log(Level.debug, new Token(typeof(MitaiDevice)), "{0} received message {1}; sending to {2} subscribers", this, mitaiEvent.m_strEvent, pauls.Length);
            for (int i = 0; i != pauls.Length; i++)
            {
                try
                {
                    // Each subscriber receives only the event string. Exceptions are logged per
                    // subscriber, so later subscribers are still called.
                    pauls[i].DynamicInvoke(new object[] { mitaiEvent.m_strEvent });
                }
                catch (Exception e)
                {
                    Logger.Log(Level.error, new Token(typeof(MitaiDevice)), "Mitai event subscriber threw an exception- {0}\r\nEvent:[{1}]", e, mitaiEvent.m_strEvent);
                }
            }
		}

		#endregion

        public void ResetMonitorHandle()
        {
            MonitorHandle = 0;
            // Unlike ResetMonitor, this also clears the handle kept from an unaccepted start.
            QuestionableMonitorHandle = 0;
        }

        protected MITAI_RETURN_CODE SetFeatureMonitor()
        {
            // When the PBX does not use feature monitors, this returns SX_OK without calling the
            // adaptor.
            if (Pbx.SetFeatureMonitors)
            {
                // Uses the current MonitorHandle, so it only makes sense after StartMonitor has
                // stored one.
                MITAI_RETURN_CODE mitaiReturn = Adaptor.PF_SXMonitorDeviceFeatures(Pbx.PbxHandle, DN, MonitorHandle);
                if (mitaiReturn == MITAI_RETURN_CODE.SX_OK || mitaiReturn == MITAI_RETURN_CODE.SXERR_DEVICE_ALREADY_MONITORED)
                {
                    // This flag is what makes RemoveMonitor stop the feature monitor first.
                    DeviceFeatureMonitorSet = true;
                    Logger.Log(Level.debug, new Token(typeof(MitaiDevice)), "Successfully enabled device feature monitor for " + this);
                }
                else
                    Logger.Log(Level.warn, new Token(typeof(MitaiDevice)), "Unexpected result [{0}] setting device feature monitor for {1}", mitaiReturn, this);

                return mitaiReturn;
            }

            return MITAI_RETURN_CODE.SX_OK;
        }
    }
}
