/*
 * Runs queue control as a small state machine around one background worker thread. The worker
 * periodically drives the device manager through a daily validation, pending-operation checks,
 * schedules, plans and DND request processing. Start, stop, pause and resume change the state
 * under lock(this). The worker rereads that state and checks that it is still the engine's current
 * thread, so lowering the state or clearing the thread reference ends it. Incoming messages, media
 * online/offline notices, intercepted DND commands and queue state events are forwarded to the
 * device manager or its queues. Most of these paths share the same instance lock as the worker.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Reflection;
using jaltaRen.BAL.DataAnalysis.ObjectLinker;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.Services.EnterpriseServer;
using jaltaRen.Interfaces;
using System.Timers;
using jaltaRen.BAL.DataAnalysis.Devices;
using System.Security.Cryptography;

using ControlTimer = System.Threading.Timer;
using jaltaRen.BAL.DataAnalysis.Statistics;


namespace jaltaRen.QueueControlLib
{
	public class QueueControlEngine : IStateControlInterceptor
	{
		/// <summary>
		/// The worker thread, set by InitializeControlThread and nulled by TerminateControlThread;
		/// the worker compares itself against this field, so nulling it retires a thread that did
		/// not finish within the join timeout.
		/// </summary>
		protected Thread m_EngineThread;
		/// <summary>
		/// Used both as the sleep between successful steps and as the join timeout when stopping.
		/// </summary>
		protected TimeSpan m_CheckInterval;
		/// <summary>
		/// Sleep used after a step throws, in place of the normal CheckInterval sleep.
		/// </summary>
		protected TimeSpan m_ErrorRetryInterval;

		protected QueueControlDeviceManager m_DeviceManager;
		protected ObjectLinkerMgr m_ObjectLinker;
		protected IQueueControlHandler m_RTS;
		/// <summary>
		/// Day of year of the last daily validation; starting it at today means ValidateAll first
		/// runs after the day changes, e.g. constructed on day 120, first validated on day 121.
		/// </summary>
		protected int m_nPreviousRunDayOfYear;
		/// <summary>
		/// Created with this engine as its target; ListenForEvents is called from both
		/// StartQueueControl and Load.
		/// </summary>
		private readonly QueueStateRecordListener recordListener;

		protected STATE m_EngineState;
		/// <summary>
		/// Reads lock on the instance so the worker's sleep and the stop path's join see the value
		/// set by other threads.
		/// </summary>
		public TimeSpan CheckInterval
		{
			get
			{
				lock (this)
					return m_CheckInterval;
			}

			set
			{
				lock (this)
					m_CheckInterval = value;
			}
		}

		public TimeSpan ErrorRetryInterval
		{
			get
			{
				lock (this)
					return m_ErrorRetryInterval;
			}

			set
			{
				lock (this)
					m_ErrorRetryInterval = value;
			}
		}

		public STATE State
		{
			get 
			{
				lock (this)
					return m_EngineState;
			}
		}

		/// <summary>
		/// Forwarded to the device manager without taking the engine lock; only the setter logs the
		/// change.
		/// </summary>
		public bool ConfirmationRequired
		{
			get { return m_DeviceManager.ConfirmationRequired; }
			set
			{
				jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Comment, "Queue control confirmation has been {0}", value ? "enabled" : "disabled");
				m_DeviceManager.ConfirmationRequired = value;
			}
		}

		public QueueControlDeviceManager QueueCtrlDeviceMgr
		{
			get { return m_DeviceManager; }
		}

		/// <summary>
		/// Leaves every field at its default, so m_DeviceManager and recordListener are null and
		/// State reads STOPPED (0).
		/// </summary>
		protected QueueControlEngine()
		{
		}

        /// <summary>
        /// Begins STOPPED with no worker thread; the device manager and listener are created here
        /// and share the same object linker and handler.
        /// </summary>
        public QueueControlEngine(IQueueControlHandler rtsInterface, ObjectLinkerMgr objectLinker, TimeSpan checkInterval, TimeSpan errorRetryInterval)
		{
			if (rtsInterface == null)
				throw new Exception("Reference to Real Time Server is invalid");

			if (objectLinker == null)
				throw new Exception("Reference to Object Linker is invalid");

			m_EngineState = STATE.STOPPED;
			m_EngineThread = null;
			m_RTS = rtsInterface;
			m_ObjectLinker = objectLinker;

			m_CheckInterval = checkInterval;
			m_ErrorRetryInterval = errorRetryInterval;
			m_nPreviousRunDayOfYear = DateTime.Now.DayOfYear;

			m_DeviceManager = new QueueControlDeviceManager(m_ObjectLinker, m_RTS);
			recordListener = new QueueStateRecordListener(m_ObjectLinker, this);
		}


		#region Queue Control Operation
		/// <summary>
		/// Methods compare these values with &lt; and &lt;=, so order matters: STOPPED and STOPPING
		/// end the worker loop, PAUSED keeps it looping idle, and anything above PAUSED lets steps
		/// run; WAITING_TO_START (5) ranks above RUNNING and no method here assigns it.
		/// </summary>
		public enum STATE
		{
			STOPPED = 0,
			STOPPING,
			PAUSED,
			STARTING,
			RUNNING,
			WAITING_TO_START = 5,
		}

		/// <summary>
		/// Returns false instead of throwing on any failure; listening starts before the state
		/// check, so a refused start still calls ListenForEvents.
		/// </summary>
		public virtual bool StartQueueControl()
		{
			bool success;
			bool starting = false;

			try
			{
			    recordListener.ListenForEvents();
				lock (this)
				{
					// Make sure it's stopped
					if (m_EngineState != STATE.STOPPED)
					{
						throw new Exception(String.Format("Incorrect state for operation - Expected:[{0}] Currently:[{1}]", STATE.STOPPED, m_EngineState));
					}

					m_EngineState = STATE.STARTING;
					starting = true;
					LoggingGateway.LogEvent(MethodBase.GetCurrentMethod(), String.Format("QUEUE CONTROL STARTING: {0}", DateTime.Now));

					InitializeControlThread();

					// The new thread may enter its loop at once, but its step blocks on lock(this)
					// until this block exits, by which time the state is RUNNING.
					m_EngineThread.Start();
					m_EngineState = STATE.RUNNING;
					LoggingGateway.LogEventEx(MethodBase.GetCurrentMethod(), String.Format("QUEUE CONTROL STARTED: {0}", DateTime.Now));

					success = true;
				}
			}
			catch (Exception ex)
			{
				// A failure after the engine began starting clears the device manager; a start
				// refused only because the engine was not stopped leaves it alone.
				if (starting)
					m_DeviceManager.ClearAll();
				success = false;
				LoggingGateway.LogError(MethodBase.GetCurrentMethod(), String.Format("FAILED TO START QUEUE CONTROL: {0}", ex.Message), ex);
			}

			return success;
		}


		/// <summary>
		/// Accepted from PAUSED, STARTING, RUNNING or WAITING_TO_START; the join runs while this
		/// lock is held, so a worker waiting inside PerformQueueControlStep gets the lock only
		/// afterwards, finds m_EngineThread cleared and returns.
		/// </summary>
		public bool StopQueueControl()
		{
			try
			{
				lock (this)
				{
					// For example, STOPPED (0) and STOPPING (1) are rejected and the call returns
					// false.
					if (m_EngineState <= STATE.STOPPING)
					{
						throw new Exception(String.Format("Incorrect state for operation - Expected:[ <= {0}] Currently:[{1}]", STATE.STOPPING, m_EngineState));
					}

					m_EngineState = STATE.STOPPING;
					TerminateControlThread();

					m_DeviceManager.ClearAll();

					m_EngineState = STATE.STOPPED;
					LoggingGateway.LogEventEx(MethodBase.GetCurrentMethod(), String.Format("QUEUE CONTROL STOPPED: {0}", DateTime.Now));
				}

				return true;
			}
			catch (Exception ex)
			{
				LoggingGateway.LogError(MethodBase.GetCurrentMethod(), String.Format("FAILED TO STOP QUEUE CONTROL: {0}", ex.Message), ex);
				return false;
			}
		}


		/// <summary>
		/// Only valid from PAUSED; the worker kept looping while paused, so the next step after its
		/// current sleep does real work.
		/// </summary>
		public bool ResumeQueueControl()
		{
			try
			{
				lock (this)
				{
					if (m_EngineState != STATE.PAUSED)
					{
						throw new Exception(String.Format("Incorrect state for operation - Expected:[{0}] Currently:[{1}]", STATE.PAUSED, m_EngineState));
					}

					m_EngineState = STATE.RUNNING;
				}

				LoggingGateway.LogEventEx(MethodBase.GetCurrentMethod(), String.Format("QUEUE CONTROL RESUMED: {0}", DateTime.Now));

				return true;
			}
			catch (Exception ex)
			{
				LoggingGateway.LogError(MethodBase.GetCurrentMethod(), String.Format("FAILED TO RESUME QUEUE CONTROL: {0}", ex.Message), ex);
				return false;
			}
		}


		/// <summary>
		/// Only valid from RUNNING; the worker still wakes every CheckInterval, but each step
		/// returns immediately while PAUSED.
		/// </summary>
		public bool PauseQueueControl()
		{
			try
			{
				lock (this)
				{
					if(m_EngineState != STATE.RUNNING)
					{
						throw new Exception(String.Format("Incorrect state for operation - Expected:[{0}] Currently:[{1}]", STATE.RUNNING, m_EngineState));
					}

					m_EngineState = STATE.PAUSED;
				}

				LoggingGateway.LogEvent(MethodBase.GetCurrentMethod(),String.Format("Queue Control Paused: {0}", DateTime.Now));

				return true;
			}
			catch (Exception ex)
			{
				LoggingGateway.LogError(MethodBase.GetCurrentMethod(),String.Format("FAILED TO PAUSE QUEUE CONTROL: {0}", ex.Message), ex);
				return false;
			}
		}
		#endregion


		/// <summary>
		/// The device manager load runs under the instance lock so it cannot interleave with a
		/// worker step; the logged time covers only that load.
		/// </summary>
		public bool Load()
		{
			try
			{
				var watch = new Stopwatch();
				watch.Start();

				lock (this)
				{
					m_DeviceManager.Load();
				}
				watch.Stop();
				recordListener.ListenForEvents();
				LoggingGateway.LogComment(MethodBase.GetCurrentMethod(), String.Format("LOADING COMPLETE: {0} ms", watch.ElapsedMilliseconds));

				return true;
			}
			catch (Exception ex)
			{
				LoggingGateway.LogError(MethodBase.GetCurrentMethod(), String.Format("FAILED TO LOAD QUEUE CONTROL ENGINE: {0}", ex.Message), ex);
				return false;
			}
		}


		// Externally exposed methods
		
		#region IStateControlInterceptor Implementation
		public bool NotifyMessage(OperationReturnMessage message)
		{
			// Messages are dropped with a true result only when the state is below STOPPING, which
			// means STOPPED (0); a STOPPING engine still routes them.
			try
			{
				lock (this)
				{
					if (m_EngineState < STATE.STOPPING)
					{
						LoggingGateway.LogWarning(MethodBase.GetCurrentMethod(), String.Format("QUEUE CONTROL STOPPED OR STOPPING - MESSAGE NOT ROUTED: {0}", message));
						return true;
					}

					LoggingGateway.LogComment(MethodBase.GetCurrentMethod(), String.Format("MESSAGE RECEIVED: {0}", message));

					switch (message.ReturnCode)
					{
						case OperationReturnMessage.OP_RETURN_CODE.FAIL_ENTERPRISE_DOWN:
							LoggingGateway.LogWarning(MethodBase.GetCurrentMethod(), "Enterpise Server down - Shutting down Queue Control Engine");
							// StopQueueControl takes the same lock again; Monitor locks are
							// reentrant, so this does not deadlock, and a failed stop makes this
							// method return false.
							if (!StopQueueControl())
								throw new Exception("Unable to stop Queue Control Engine");
							break;

						default:
							m_DeviceManager.NotifyMessage(message);
							break;
					}
				}

				return true;
			}
			catch (Exception ex)
			{
				LoggingGateway.LogError(MethodBase.GetCurrentMethod(), String.Format("FAILED TO ROUTE MESSAGE: {0}", ex.Message), ex);
				return false;
			}
		}


		public bool NotifyMediaOnline(int media)
		{
			try
			{
				// Not locked; an unknown media id makes GetMediaPKey throw, which is logged and
				// returns false.
				m_DeviceManager.SetMediaOnline(GetMediaPKey(media));
				return true;
			}
			catch (Exception ex)
			{
				LoggingGateway.LogError(MethodBase.GetCurrentMethod(), String.Format("FAILED TO BRING MEDIA SERVER ONLINE: {0}\r\n  MEDIA: {1}", ex.Message, media), ex);
				return false;
			}
		}


		public bool NotifyMediaOffline(int media)
		{
			bool success = false;

			try
			{
				m_DeviceManager.SetMediaOffline(GetMediaPKey(media));
				success = true;
			}
			catch (ArgumentException ex)
			{
				LoggingGateway.LogWarning(MethodBase.GetCurrentMethod(), ex.Message);
			}
			catch (Exception ex)
			{
				LoggingGateway.LogError(MethodBase.GetCurrentMethod(), String.Format("FAILED TO TAKE MEDIA SERVER OFFLINE: {0}\r\n  MEDIA: {1}", ex.Message, media), ex);
			}

			return success;
		}
		#endregion

		#region IStateControlInterceptor
		/// <summary>
		/// Always returns false; it only watches DND set/remove messages. Voice queues update the
		/// controlled queue's manual-override flags, and MCC queues mirror the closed state.
		/// </summary>
		public bool Intercept(Device device, RTStream.DeviceCtrlMsg msg, long clientHandle, string clientMachineIP, string clientUserName)
		{
			// Intercept queue open and queue close messages from TAS
			switch (msg.ActionType)
			{
				case RTStream.DeviceCtrlActionType.QueueSetDND:
				case RTStream.DeviceCtrlActionType.QueueRemDND:
					if (device is VoiceQueue)
					{
						VoiceQueue queue = device as VoiceQueue;
						if (queue.MediaServer == null)
							break;

						// A null result means the queue is not under control here, and nothing is
						// recorded.
						QueueControlQueue qcQueue = m_DeviceManager.SeekMiTAIQueue(queue.MediaServer.PKey, queue.Dialable);
						if (qcQueue != null)
						{
							// Send command back
							qcQueue.NotifyUserCommand(msg);

							// Cache these if they were generated by a user
							if (msg.ActionType == RTStream.DeviceCtrlActionType.QueueSetDND && !queue.QueueNow.IsClosed)
							{
								// Don't override if we are already in a control scenario - otherwise we would report false query states
								if (!queue.QueueNow.ExpectedToBeClosedByQueueControl)
								{
									qcQueue.ManuallySetDND = true;
									LoggingGateway.LogComment(MethodBase.GetCurrentMethod(), String.Format("Overriding queue state - manual DND for [{0}]", qcQueue.DN));
								}
								// A user close clears any manual-open flag; e.g. an open queue not
								// expected closed by control ends with ManuallySetDND true,
								// ManuallyRemDND false and IsQueueStatusManuallySet true.
								qcQueue.ManuallyRemDND = false;
							}
							else if (msg.ActionType == RTStream.DeviceCtrlActionType.QueueRemDND && queue.QueueNow.IsClosed)
							{
								// Don't override if we are already in a control scenario - otherwise we would report false query states
								if (queue.QueueNow.ExpectedToBeClosedByQueueControl)
								{
									qcQueue.ManuallyRemDND = true;
									LoggingGateway.LogComment(MethodBase.GetCurrentMethod(), String.Format("Overriding queue state - manual open for [{0}]", qcQueue.DN));
								}
								// A user open likewise clears the manual-close flag, so this path
								// never leaves both flags set by one message.
								qcQueue.ManuallySetDND = false;
							}

							// Recomputed on every intercepted DND message for a controlled queue,
							// so it mirrors whether either override flag is currently set.
							if (qcQueue.ManuallySetDND || qcQueue.ManuallyRemDND)
								queue.QueueNow.IsQueueStatusManuallySet = true;
							else
								queue.QueueNow.IsQueueStatusManuallySet = false;

						}

					}
					else if (device is jaltaRen.BAL.DataAnalysis.Statistics.Mcc.MCCQueue)
					{
						jaltaRen.BAL.DataAnalysis.Statistics.Mcc.MCCQueue queue = device as jaltaRen.BAL.DataAnalysis.Statistics.Mcc.MCCQueue;
						// Set DND marks the MCC queue closed and remove DND marks it open, with no
						// override tracking.
						queue.QueueNow.IsClosed = (msg.ActionType == RTStream.DeviceCtrlActionType.QueueSetDND);
					}
					break;

				default:
					break;
			}

			return false;
		}
		#endregion

		
		/// <summary>
		/// Tries the statistic manager's media device by the number as a string, then falls back to
		/// the node table by NodeID, taking the first matching row; an ArgumentException is thrown
		/// when neither finds it.
		/// </summary>
		protected Guid GetMediaPKey(int media)
		{
			Guid mediaKey = Guid.Empty;
			StatisticMgr statMgr = m_ObjectLinker.StatisticManager;
			DeviceMgr deviceMgr = statMgr;
			Device device = deviceMgr.GetMedia(media.ToString());

			if (device != null)
				mediaKey = device.PKey;
			else
			{
				Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblEnterpriseConfig_NodeRow[] nodeRows;
				nodeRows = (Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblEnterpriseConfig_NodeRow[]) m_ObjectLinker.Yoursite.tblEnterpriseConfig_Node.Select(String.Format("NodeID = {0}", media));

				if (nodeRows.Length == 0)
					throw new ArgumentException(String.Format("Media ID: {0} does not exist", media), "media");
				else
					mediaKey = nodeRows[0].Pkey;
			}

			return mediaKey;
		}

		#region Thread Management
		/// <summary>
		/// Only creates and configures the thread; the caller starts it. As a background thread it
		/// does not keep the process alive.
		/// </summary>
		protected void InitializeControlThread()
		{
			if (m_EngineThread != null)
				throw new Exception("Thread already exists");

			m_EngineThread = new Thread(new ThreadStart(ExecuteQueueControl));
			m_EngineThread.Priority = ThreadPriority.BelowNormal;
			m_EngineThread.IsBackground = true;
			m_EngineThread.Name = "QC Engine Thread";

			LoggingGateway.LogComment(MethodBase.GetCurrentMethod(), "QUEUE CONTROL EXECUTION THREAD STARTED");
		}

		
		/// <summary>
		/// Requires STOPPING and waits at most CheckInterval; the reference is cleared even if the
		/// join timed out, which makes a still-running worker fail its thread check and exit.
		/// </summary>
		protected void TerminateControlThread()
		{
			if (m_EngineState != STATE.STOPPING)
				throw new Exception(String.Format("Incorrect state for operation - Expected:[{0}] Currently:[{1}]", STATE.STOPPING, m_EngineState));

			// Wait for the engine to stop
            m_EngineThread.Join(CheckInterval);

			// If it didn't, oh well just explode...
			m_EngineThread = null;
		}

		
		protected void ExecuteQueueControl()
		{
			// The loop condition reads the state without the lock; setting the state to STOPPED or
			// STOPPING is what ends this thread, and PAUSED or higher keeps it looping while it is
			// still the engine's current thread.
			while (m_EngineState > STATE.STOPPING && m_EngineThread == Thread.CurrentThread)
			{
				// A throwing step is logged and followed by an ErrorRetryInterval sleep, and the
				// loop keeps going unless the state or thread reference has changed.
				try
				{
					PerformQueueControlStep();

					// Take a short breather
					Thread.Sleep(CheckInterval);
				}
				catch (Exception ex)
				{
					LoggingGateway.LogError(MethodBase.GetCurrentMethod(), String.Format("ERROR DURING QUEUE CONTROL EXECUTION CYCLE:\r\n{0}\r\nWaiting [{1}] to try again", ex.Message, ErrorRetryInterval), ex);

					// Generated an exception, so we won't be sleeping at the end of the loop
					Thread.Sleep(ErrorRetryInterval);
				}
			}
		}

		
		/// <summary>
		/// The unlocked state check skips idle steps cheaply; the thread check is repeated under
		/// the lock because a stop may have cleared the reference while this thread waited.
		/// </summary>
		protected void PerformQueueControlStep()
		{
			if (m_EngineState <= STATE.PAUSED)
				return;

			lock (this)
			{
				if (m_EngineThread != Thread.CurrentThread)
					return;

				// Uses != rather than >, so a year rollover from day 365 to day 1 also triggers a
				// validation.
				if (DateTime.Now.DayOfYear != m_nPreviousRunDayOfYear)
				{
					m_DeviceManager.ValidateAll();
					m_nPreviousRunDayOfYear = DateTime.Now.DayOfYear;
				}

				m_DeviceManager.CheckPendingOperations();
				// Entries left in the cache from earlier are discarded before schedules and plans
				// run; the cache is then processed once at the end of the step.
				m_DeviceManager.DndRequestCache.Clear();
				m_DeviceManager.ExecuteSchedules();
				m_DeviceManager.ExecutePlans();
				m_DeviceManager.ProcessDndRequestCache();
			}
		}
		#endregion
        
		#region event handlers
		/// <summary>
		/// Ignores null queues, a missing device manager and queues not in InteractiveQueues;
		/// otherwise enforces control, re-evaluates the schedule, then updates the alarm, all
		/// without the engine lock.
		/// </summary>
		public void OnQueueStateChanged(object sender, QueueStateChangedEventArgs e)
		{
			if (e.Queue == null 
                || m_DeviceManager == null 
                || !m_DeviceManager.InteractiveQueues.ContainsKey(e.Queue.PKey)) 
                return;
			QueueControlQueue queue = m_DeviceManager.InteractiveQueues[e.Queue.PKey];
			queue.EnforceQueueControl(e.Queue);
			queue.ReevaluateSchedule(e.Queue);
			queue.UpdateQueueControlAlarm(e.Queue);
        }

		public void QueueStateRecordReceived(Guid queueKey, QueueControlAction action, DateTime recordTime)
		{
			// Forwarded directly to the device manager without taking the engine lock.
			m_DeviceManager.QueueStateRecordReceived(queueKey, action, recordTime);
		}

		#endregion
	}
}
