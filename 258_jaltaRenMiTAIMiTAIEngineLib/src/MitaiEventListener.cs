/*
 * Runs a background thread that pulls events from one PBX connection and hands them to an event
 * reporter. Each cycle audits the reporter, waits up to one second on the connection's new-data
 * and comm-error handles and a private exit handle, then dispatches on the result. New data or the
 * interval case drains queued events, a comm error marks the server disconnected and raises
 * ConnectionDropped, and the exit handle ends the loop. After every wait, and at most once per
 * ConnectionPollInterval, it checks ICP communication and moves the connection into or out of
 * failover, posting or clearing the link-down alarm. Pbx, ResultHandler and DeviceManager must all
 * be set before Start.
 */
using System;
using System.Threading;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces.MiTAI;
using System.Diagnostics;
using jaltaRen.Framework.Common;
using jaltaRen.Monitoring.Client.Alarms;

namespace jaltaRen.MiTAI.MiTAIEngineLib
{
	public class MitaiEventListener
	{
		private Thread listenerThread = null;
		/// <summary>
		/// Loop flag for the listener thread; Stop clears it, and so does handling the exit event.
		/// </summary>
		private bool keepListening;
		private MitaiPbxConnection pbx;
		private MitaiCommandResultHandler resultHandler;
		private IMitaiDeviceManager deviceManager;
        
		/// <summary>
		/// Slot positions must match the EVENT_INDEX values, because Step casts the index returned
		/// by WaitAny to that enum.
		/// </summary>
		private AutoResetEvent[] m_arrAutoResetEventCollection;
        
		private MitaiEventReporter eventReporter;

		/// <summary>
		/// Time of the last ICP check. It is reset when the thread starts, so the first check waits
		/// a full interval.
		/// </summary>
		private DateTime lastConnectionCheckTime = DateTime.Now;
		private TimeSpan connectionPollInterval = TimeSpan.FromSeconds(5);

		private int maxEventsToReadPerCycle = 100;

		private event MiTAIEngine.ConnectionDroppedHandler connectionDropped;
		private void InvokeConnectionDropped(EventArgs e)
		{
			// The delegate is copied first, so an unsubscribe between the null test and the call
			// cannot leave it null.
			MiTAIEngine.ConnectionDroppedHandler tmpHandler = connectionDropped;
			if (tmpHandler != null) 
			{
				tmpHandler(this, e);
			}
		}
		
		public event MiTAIEngine.ConnectionDroppedHandler ConnectionDropped
		{
			add { this.connectionDropped += value; }
			remove { this.connectionDropped -= value; }
		}

		private void InvokeConnectionFailedOver(EventArgs e)
		{
			this.pbx.InvokeConnectionFailedOver(this, e);
		}

		private void InvokeConnectionHomedBack(EventArgs e)
		{
			this.pbx.InvokeConnectionHomedBack(this, e);
		}

		/// <summary>
		/// The reporter starts without a device manager; the DeviceManager setter passes one on.
		/// The connection is dereferenced here, so it must not be null.
		/// </summary>
		public MitaiEventListener(MitaiPbxConnection pbxConnection)
		{
			this.eventReporter = new MitaiEventReporter(null);
			this.pbx = pbxConnection;

			this.m_arrAutoResetEventCollection = new AutoResetEvent[3];
			this.m_arrAutoResetEventCollection[(int)EVENT_INDEX.NEW_DATA] = pbx.NewDataEvent;  
			this.m_arrAutoResetEventCollection[(int)EVENT_INDEX.COMM_ERROR] = pbx.CommErrorEvent;
			this.m_arrAutoResetEventCollection[(int)EVENT_INDEX.EXIT_EVENT] = new AutoResetEvent(false);
		}

        public Boolean IsRunning
        {
            get { return keepListening; }
        }

		public TimeSpan ConnectionPollInterval {
			get { return this.connectionPollInterval; }
			set { this.connectionPollInterval = value; }
		}

		public int MaxEventsToReadPerCycle {
			get { return this.maxEventsToReadPerCycle; }
			set { this.maxEventsToReadPerCycle = value; }
		}

		public IMitaiDeviceManager DeviceManager {
			get {
				return deviceManager;
			}
			set {
				if (value == null)
					throw new ArgumentNullException("value");

				this.deviceManager = value;
				this.EventReporter.DeviceManager = value;
			}
		}

		public MitaiCommandResultHandler ResultHandler {
			get { return resultHandler; }
			set { 
				if (value == null)
					throw new ArgumentNullException("value");

				resultHandler = value; 
			}
		}

		public MitaiPbxConnection Pbx {
			get {
				return this.pbx;
			}
			// Puts the new connection's two handles into the wait array; the exit handle stays the
			// same. A wait already in progress keeps the old handles until the next wait begins.
			set {
				if (value == null)
					throw new ArgumentNullException("value");
				
				this.pbx = value;
				this.m_arrAutoResetEventCollection[(int)EVENT_INDEX.NEW_DATA] = pbx.NewDataEvent;  
				this.m_arrAutoResetEventCollection[(int)EVENT_INDEX.COMM_ERROR] = pbx.CommErrorEvent;
			}
		}

		public MitaiEventReporter EventReporter {
			get {
				return this.eventReporter;
			}
			set {
				this.eventReporter = value;
			}
		}

		/// <summary>
		/// If a required member is missing, this only logs and returns, and no thread is started.
		/// The exit handle is reset so that a Set left over from an earlier Stop does not end the
		/// new thread at once.
		/// </summary>
		public void Start()
		{
			string emptyParam = CheckParameters();
			if (!String.IsNullOrEmpty(emptyParam)) {
				Logger.Log(Level.Exception, new Token(typeof (MitaiEventListener)), "Unable to start event listener because " + emptyParam + " is null");
				return;
			}

			this.m_arrAutoResetEventCollection[(int)EVENT_INDEX.EXIT_EVENT].Reset();
			this.keepListening = true;
			InitListenerThread();
		}

		private string CheckParameters() {
			string emptyParam = "";

			if (this.Pbx == null) {
				emptyParam = "PBX";
			} else if (this.ResultHandler == null) {
				emptyParam = "ResultHandler";
			} else if (this.DeviceManager == null) { 
				emptyParam = "DeviceManager";
			}
			return emptyParam;
		}

		/// <summary>
		/// Waits up to one second for the thread to end and only logs a warning if it does not; the
		/// thread is not aborted.
		/// </summary>
		public void Stop()
		{
			this.keepListening = false;
			TerminateListenerThread();
		}

		private void InitListenerThread()
		{
			listenerThread = new Thread(new ThreadStart(this.ListenOnMiTAIEventsCallback));
			listenerThread.IsBackground = true;
			listenerThread.Name = String.Format("MiTAI Event Listener Thread - Media:[{0}]", this.Pbx.MediaID);
			StartThread();

			Logger.Log(Level.Debug, new Token(typeof(MitaiEventListener)), "MiTAI Event Listener Thread started - Media:[{0}]", this.Pbx.MediaID);
		}//InitListenerThread

		protected virtual void StartThread()
		{
			listenerThread.Start();
		}

		private void TerminateListenerThread()
		{
			try
			{
				this.m_arrAutoResetEventCollection[(int)EVENT_INDEX.EXIT_EVENT].Set();

				Boolean threadDiesNormally = this.ThreadDiesNormally();

				if (!threadDiesNormally)
				{
					Logger.Log(Level.Warning, new Token(typeof (MitaiEventListener)), "MiTAI Listener thread did not respond to exit event.  Possible thread leak.");
				}
			} 
			catch (Exception e)
			{
				Logger.Log(Level.Warning, new Token(typeof (MitaiEventListener)), "Error terminating listener thread for {0} - {1} {2}", new object[] { this.Pbx.Address, e.Message, e.StackTrace });
			}
		} //TerminateListenerThread

		protected virtual Boolean ThreadDiesNormally()
		{
			return listenerThread.Join(TimeSpan.FromSeconds(1));
		}

		private void ListenOnMiTAIEventsCallback()
		{
			try
			{
				this.lastConnectionCheckTime = DateTime.Now;
				while (keepListening)
				{
					this.Step();
				}
			}
			catch (ThreadAbortException)
			{
				Thread.ResetAbort();
			}
			catch (Exception e)
			{
				Logger.Log(Level.Exception, new Token(typeof (MitaiEventListener)), "{0} {1}", e.Message, e.StackTrace);
			}
			finally
			{
				Logger.Log(Level.Debug, new Token(typeof (MitaiEventListener)), "MiTAI Event listener exiting");
			}
		} //ListenOnMiTAIEventsCallback

		/// <summary>
		/// An access violation is reported to the result handler as a fatal OS-level error and then
		/// rethrown, which ends the listener loop. Other ordinary exceptions are logged and the
		/// loop carries on.
		/// </summary>
		protected void Step()
		{
			try
			{
				eventReporter.AuditEvents();

				int waitResult = WaitForEventToFire();
                CheckForFailover();

				switch ((EVENT_INDEX)waitResult)
				{
					case EVENT_INDEX.NEW_DATA:
						ReadEventBuffer();
						break;
					case EVENT_INDEX.COMM_ERROR:
						HandleCommError();
						break;
					case EVENT_INDEX.EXIT_EVENT:
						HandleExitEvent();
						break;
					case EVENT_INDEX.INTERVAL_CHECK:
						ReadEventBuffer();
						break;
					default:
						Logger.Log(Level.Warning, new Token(typeof (MitaiEventListener)), "UNKNOWN EVENT TYPE");
						break;
				}
			}
			catch (AccessViolationException)
			{
				this.resultHandler.HandleFatalError(true);
				throw;
			}
			catch (ThreadAbortException)
			{
				throw;
			}
			catch (Exception e)
			{
				Logger.Log(Level.Exception, new Token(typeof (MitaiEventListener)), "{0} {1}", e.Message, e.StackTrace);
			}
		}
		
		protected virtual int WaitForEventToFire()
		{
			// Waits at most one second. If several handles are set at once, WaitAny returns the
			// lowest set slot.
			return WaitHandle.WaitAny(this.m_arrAutoResetEventCollection, TimeSpan.FromSeconds(1), true);
		}

		private void CheckForFailover()
		{
			// Checks only a live connection that has connected before. The throttle then limits
			// the check to about once per ConnectionPollInterval; with one-second waits and the
			// 5-second default, that is roughly every 5 to 6 seconds.
			if (!Pbx.IsConnected || !Pbx.WasEverConnected)
			{
				return;
			}

			if (DateTime.Now - lastConnectionCheckTime <= ConnectionPollInterval)
			{
				return;
			}
			lastConnectionCheckTime = DateTime.Now;

			MITAI_RETURN_CODE returnCode = Pbx.MitaiConnection.PF_SXICPCommunicationUp(Pbx.PbxHandle);
			// IsInFailover makes each change fire only once. After the first down result, further
			// down results raise nothing, and an OK result acts only when failover was set.
			if (returnCode != MITAI_RETURN_CODE.SX_OK && !Pbx.IsInFailover)
			{
				Logger.Log(Level.Exception, new Token(typeof (MitaiEventListener)), "[{0}] ICP Communication is Down. Return Code: {1} - Raising Alarm.", Pbx.Address, returnCode);

				new ZenvafenSystemMessage("MPS0001", "Failed to open MiTAI connection to PBX [SXERR_PBX_NOT_OPEN]", Level.Exception).Log();

				Pbx.IsInFailover = true;
				InvokeConnectionFailedOver(EventArgs.Empty);

				AsyncAlarmClient.PostGeneralAlarm(AlarmIdentifiers.MiTAILinkDown, MiTAIEngineLibHelper.GetMiTAILinkAlarmClassifier(pbx.Address), true, null);
			}
			else if (returnCode == MITAI_RETURN_CODE.SX_OK && Pbx.IsInFailover)
			{
				Logger.Log(Level.Debug, new Token(typeof (MitaiEventListener)), "[{0}] ICP Communication is up - Clearing Alarm.", Pbx.Address);

				Pbx.IsInFailover = false;
				InvokeConnectionHomedBack(EventArgs.Empty);

				AsyncAlarmClient.PostGeneralAlarm(AlarmIdentifiers.MiTAILinkDown, MiTAIEngineLibHelper.GetMiTAILinkAlarmClassifier(pbx.Address), false, null);
			}
		}

		private void HandleExitEvent()
		{
			Logger.Log(Level.Debug, new Token(typeof (MitaiEventListener)), "Received request to stop listening on PBX: {0}", Pbx.PbxHandle);
			this.keepListening = false;
		}

		private void HandleCommError()
		{
			Logger.Log(Level.Exception, new Token(typeof (MitaiEventListener)), "Received communication error from PBX - {0}", Pbx.Address);
			// Signals the connection first, then notifies ConnectionDropped subscribers with null
			// event arguments.
			Pbx.SignalServerDisconnected();

			this.InvokeConnectionDropped(null);			
		}

		private void ReadEventBuffer()
		{
			if (!Pbx.IsConnected)	
			{
				return;
			}

			// Reads until the cap is reached, a read returns anything other than SX_OK, or
			// listening stops; events left over are read on a later cycle.
			for (int i = 0; this.ShouldKeepReadingEvents(i); i++)
			{
				if (!ReadSingleEventFromBuffer())
				{
					break;
				}
			}
		} // ReadEventBuffer

		private Boolean ShouldKeepReadingEvents(int eventsReadSoFar)
		{
			return (eventsReadSoFar < this.MaxEventsToReadPerCycle) && this.keepListening;
		}

		private Boolean ReadSingleEventFromBuffer()
		{
			PF_MiTAI_EVENT mEvent = new PF_MiTAI_EVENT();
			if (Pbx.MitaiConnection.PF_SXReadEvent(Pbx.PbxHandle, ref mEvent) != MITAI_RETURN_CODE.SX_OK)
			{
				return false;
			}
					
			System.Console.WriteLine(mEvent.m_strEvent);

			EventReporter.ReportEvent(mEvent);
			return true;
		}
	}
}
