using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using jaltaRen.Framework.Common.Logging.Core;
using jaltaRen.Framework.Common.Logging;
using System.Threading;

namespace jaltaRen.Framework.Common.Logging.Mediums
{
	/// <summary>
	/// Trace listener that turns Write, WriteLine and Fail calls into Event objects and queues
	/// them. A background thread started in the constructor passes them to the local mediums and
	/// the remote logger. Only Level.Error is supported; every other level throws
	/// NotSupportedException.
	/// </summary>
	public class TraceEventLogger : System.Diagnostics.TraceListener, ILocalLogger
	{

		#region ILocalLogger specific 
        
		private string m_appName;
		private string m_userID;
		private string m_machineID;
		private string m_OS;
		private string m_runtime;
		/// <summary>
		/// Should any events exceed the maximum queue size, set to true if the older event should be removed
		/// at the newer event is added, or not if the newer event should be discarded and no logging should occur.
		/// </summary>
        public bool OverrideOnMaxQueueSize
        {
            get
            {
                return m_overrideOnQueueFilled;
            }
            set
            {
                m_overrideOnQueueFilled = value;
            }
        }
        /// <summary>
        /// Application name for this instance of the logger.
        /// </summary>
        public string ApplicationName
        {
            get
            {
                return m_appName;
            }
            set
            {
                m_appName = value;
            }
        }
        /// <summary>
        /// User ID for this instance of the logger.
        /// </summary>
        public string UserID
        {
            get
            {
                return m_userID;
            }
            set
            {
                m_userID = value;
            }
        }
        /// <summary>
        /// Machine ID for this instance of the logger. This is usually the domain name of the machine.
        /// </summary>
        public string MachineID
        {
            get
            {
                return m_machineID;
            }
            set
            {
                m_machineID = value;
            }
        }
        /// <summary>
        /// Operating system for this instance of the logger.
        /// </summary>
        public string OS
        {
            get
            {
                return m_OS;
            }
            set
            {
                m_OS = value;
            }
        }
        /// <summary>
        /// .Net runtime version for this instance of the logger.
        /// </summary>
        public string RuntimeVersion
        {
            get
            {
                return m_runtime;
            }
            set
            {
                m_runtime = value;
            }
        }

		#endregion
		
		#region Private data members
	
		private IRemoteLogger m_remoteLogger;
		/// <summary>
		/// Per-level state. The local and remote counters must match the destinations of the
		/// entries in LoggerMediums, and a medium set to Both counts once in each. addEventToQueues
		/// uses the counters to decide which queue receives an event.
		/// </summary>
		private struct EventLevelState
		{
			public bool LoggingActive;
			public ArrayList LoggerMediums;
			public int NumberOfLocalLoggers;
			public int NumberOfRemoteLoggers;

			public EventLevelState(bool loggingActive)
			{
				LoggingActive = loggingActive;
				LoggerMediums = new ArrayList();
				NumberOfLocalLoggers = 0;
				NumberOfRemoteLoggers = 0;
			}
		}

		/// <summary>
		/// This is a struct stored in an ArrayList, so a field changed on a copy takes effect only
		/// after the copy is written back into the list.
		/// </summary>
		private struct EventLoggerState
		{
			public ELoggingDestination LoggingDestination;
			public ILoggerMedium LoggerMedium;

			/// <summary>
			/// New mediums always start as Local, which matches the local counter increment in
			/// AddLoggerMedium.
			/// </summary>
			public EventLoggerState(ILoggerMedium loggerMedium)
			{
				this.LoggingDestination = ELoggingDestination.Local;
				this.LoggerMedium = loggerMedium;
			}
		}

		/// <summary>
		/// THe maximum size the queue can get to. If a value of 0 is set, no upper limit will be used.
		/// </summary>
        public int QueueSize
        {
            get
            {
                return m_maxQueueSize;
            }
            set
            {
                // Zero means no limit, so only negative values are rejected.
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("QueueSize", value, "The QueueSize value must be 0 or greater");
                }
                else
                {
                    m_maxQueueSize = value;
                }
            }
        }

		private int m_maxQueueSize;
		private bool m_overrideOnQueueFilled;
		/// <summary>
		/// The logging state for errors
		/// </summary>
		private EventLevelState m_errorLogging;

		
		/// <summary>
		/// The local queue
		/// </summary>
		private Queue m_localQueue;
		/// <summary>
		/// THe remote queue
		/// </summary>
		private Queue m_remoteQueue;
		private ManualResetEvent m_messageFlag;
		
		#endregion

		public TraceEventLogger()
		{
			m_maxQueueSize = 0;
			// By default there is no queue limit. If a limit is set later, the oldest event is
			// dropped to make room for the newest.
			m_overrideOnQueueFilled = true;
			m_errorLogging = new EventLevelState(true);
			m_localQueue = new Queue();
			m_remoteQueue = new Queue();
			m_messageFlag = new ManualResetEvent(false);

			// The worker loops for the life of the process. As a background thread it does not
			// keep the process alive on shutdown.
			ThreadStart threadStart = new ThreadStart(this.ProcessEventsOnQueue);
			Thread thread = new Thread(threadStart);
			thread.IsBackground = true;
			thread.Start();
		}

		#region ILocalLogger Members
		/// <summary>
		/// Remote logger object. Only one object is supported at a time, due to the multiplexed nature
		/// of the remote class designs.
		/// </summary>
		public IRemoteLogger RemoteLogger
		{
			get
			{
				return m_remoteLogger;
			}
			set
			{
				m_remoteLogger = value;
				if (m_remoteLogger != null)
				{
					// Events queued for remote delivery while no remote logger was set are still
					// waiting. Signal the worker so it sends them now.
					if (m_remoteQueue.Count > 0)
					{
						m_messageFlag.Set();
					}
				}
			}
		}

		/// <summary>
		/// This method adds a new local logging medium for the specified level.
		/// </summary>
		/// <param name="eventLevel">Event level of the specified logging medium</param>
		/// <param name="loggerMedium">Logging medium to be used for logging</param>
		public void AddLoggerMedium(Level eventLevel, ILoggerMedium loggerMedium)
		{			
			if (eventLevel == Level.Error)
			{
				// LoggerMediums.SyncRoot guards the mediums list, both counters and the active
				// flag. Every member that touches them takes this same lock.
				lock (m_errorLogging.LoggerMediums.SyncRoot)
				{
					++m_errorLogging.NumberOfLocalLoggers;
					m_errorLogging.LoggerMediums.Add(new EventLoggerState(loggerMedium));
				}
			}
			else
			{
				throw new System.NotSupportedException("The Trace Logger cannot log at any level other than Error");
			}
		}

		/// <summary>
		/// This method removes the specified local logging medium for the specified level.
		/// </summary>
		/// <param name="eventLevel">Event level to remove the specified logging medium</param>
		/// <param name="loggerMedium">Logging medium to be removed</param>
		public void RemoveLoggerMedium(Level eventLevel, ILoggerMedium loggerMedium)
		{
			if (eventLevel == Level.Error)
			{
				lock(m_errorLogging.LoggerMediums.SyncRoot)
				{
					ArrayList loggerMediums = m_errorLogging.LoggerMediums;
					// Only the first matching medium is removed. The break after Remove is
					// required, because changing the ArrayList invalidates the foreach enumerator.
					foreach (EventLoggerState evLoggerState in loggerMediums)
					{
						if (evLoggerState.LoggerMedium.Equals(loggerMedium))
						{
							m_errorLogging.LoggerMediums.Remove(evLoggerState);
							// The counter to decrement depends on the destination being removed;
							// Both decrements both counters.
							if (evLoggerState.LoggingDestination == ELoggingDestination.Local)
							{
								--m_errorLogging.NumberOfLocalLoggers;
							}
							else if (evLoggerState.LoggingDestination == ELoggingDestination.Remote)
							{
								--m_errorLogging.NumberOfRemoteLoggers;
							}
							else
							{
								--m_errorLogging.NumberOfLocalLoggers;
								--m_errorLogging.NumberOfRemoteLoggers;
							}
							break;
						}
					}
				}
			}
			else
			{
				throw new System.NotSupportedException("The Trace Logger cannot log at any level other than Error");
			}
		}

		/// <summary>
		/// These methods get the local logging mediums currently configured for the specified logging level.
		/// </summary>
		/// <param name="eventLevel">Event level to which the logging medium belongs</param>
		/// <returns>An array of all logging mediums currently configured for the specified logging level.</returns>
		public ILoggerMedium[] GetLoggerMediums(Level eventLevel)
		{
			if (eventLevel == Level.Error)
			{
				lock (m_errorLogging.LoggerMediums.SyncRoot)
				{
					ILoggerMedium[] returnValue;
					// Returns a new array, so callers can enumerate it without holding the lock.
					returnValue = new ILoggerMedium[m_errorLogging.LoggerMediums.Count];
					for (int index = 0; index < m_errorLogging.LoggerMediums.Count; index++)
					{
						EventLoggerState evLoggerState = (EventLoggerState)m_errorLogging.LoggerMediums[index];
						returnValue[index] = evLoggerState.LoggerMedium;
					}
					return returnValue;
				}
			}
			else
			{
				throw new System.NotSupportedException("The Trace Logger cannot log at any level other than Error");
			}
		}

		/// <summary>
		/// This method allows the user to set the local/remote logging mediums for a currently existing local logging medium.
		/// </summary>
		/// <param name="eventLevel">Event level to which the logging medium belongs</param>
		/// <param name="loggerMedium">Logging medium on which the logging destination will be set</param>
		/// <param name="loggingDestination">New logging destination for the specified logging medium</param>
		public void SetLoggingDestination(Level eventLevel, ILoggerMedium loggerMedium, ELoggingDestination loggingDestination)
		{
			if (eventLevel == Level.Error)
			{
				lock (m_errorLogging.LoggerMediums.SyncRoot)
				{
					for (int index = 0; index < m_errorLogging.LoggerMediums.Count; index++)
					{
						EventLoggerState evLoggerState = (EventLoggerState)m_errorLogging.LoggerMediums[index];
						if (evLoggerState.LoggerMedium.Equals(loggerMedium))
						{
							// Take the old destination out of the counters before adding the new
							// one, so the counters keep matching the list.
							if (evLoggerState.LoggingDestination == ELoggingDestination.Local)
							{
								--m_errorLogging.NumberOfLocalLoggers;
							}
							else if (evLoggerState.LoggingDestination == ELoggingDestination.Remote)
							{
								--m_errorLogging.NumberOfRemoteLoggers;
							}
							else
							{
								--m_errorLogging.NumberOfLocalLoggers;
								--m_errorLogging.NumberOfRemoteLoggers;
							}
							evLoggerState.LoggingDestination = loggingDestination;
							if (evLoggerState.LoggingDestination == ELoggingDestination.Local)
							{
								++m_errorLogging.NumberOfLocalLoggers;
							}
							else if (evLoggerState.LoggingDestination == ELoggingDestination.Remote)
							{
								++m_errorLogging.NumberOfRemoteLoggers;
							}
							else
							{
								++m_errorLogging.NumberOfLocalLoggers;
								++m_errorLogging.NumberOfRemoteLoggers;
							}
							// evLoggerState is a copy, so it has to be stored back for the new
							// destination to stick.
							m_errorLogging.LoggerMediums[index] = evLoggerState;
							break;
						}
					}
				}
			}
			else
			{
				throw new System.NotSupportedException("The Trace Logger cannot log at any level other than Error");
			}
		}

		/// <summary>
		/// This method toggles whether or not logging will occur to the related logging mediums.
		/// </summary>
		/// <param name="eventLevel">Event level to which the logging flag will be set</param>
		/// <param name="loggingActive">Should logging be occuring for this instance of the logger?</param>
		public void ActivateLogging(Level eventLevel, bool loggingActive)
		{
			if (eventLevel == Level.Error)
			{
				lock (m_errorLogging.LoggerMediums.SyncRoot)
				{
					m_errorLogging.LoggingActive = loggingActive;
				}
			}
			else
			{
				throw new System.NotSupportedException("The Trace Logger cannot log at any level other than Error");
			}
		}

		/// <summary>
		/// This method gets the state of the logging-on flag setting.
		/// </summary>
		/// <param name="eventLevel">Event level to which the requested logging flag pertains</param>
		/// <returns>Should logging be occurring?</returns>
		public bool GetLoggingActive(Level eventLevel)
		{
			if (eventLevel == Level.Error)
			{
				lock (m_errorLogging.LoggerMediums.SyncRoot)
				{
					return m_errorLogging.LoggingActive;
				}
			}
			else
			{
				throw new System.NotSupportedException("The Trace Logger cannot log at any level other than Error");
			}
		}
		#endregion

		#region ILogger Members

		/// <summary>
		/// This method writes the specified event object to the currently configured logger mediums.
		/// </summary>
		/// <param name="eventLevel">Event level which will be used to log the specified event</param>
		/// <param name="eventToLog">Event instance to be logged</param>
		public bool LogEvent(Level eventLevel, Event eventToLog)
		{
			// Not allowed or supported for this version
			throw new System.NotSupportedException ("Error logging for the TraceEventLogger is done through the TraceListener's methods");
		}

		#endregion

		#region TraceListener specific methods

		/// <summary>
		/// Overriden Write(string message) method
		/// </summary>
		/// <param name="message">Message to be logged to the EventLog</param>		
		public override void Write(string message) 
		{
			Event eventToLog;
			eventToLog = new Event (string.Empty, message, string.Empty, 3);
			this.addEventToQueues (eventToLog);
		}

		/// <summary>
		/// Overriden Write(object) method.
		/// </summary>
		/// <param name="o">Object for which the Object.ToString() value will be written to the EventLog</param>
		public override void Write(object o) 
		{
			Event eventToLog;
			// A null argument throws NullReferenceException here, because ToString is called on
			// it.
			eventToLog = new Event (string.Empty, o.ToString(), string.Empty, 3);
			this.addEventToQueues (eventToLog);
		}

		/// <summary>
		/// Overridden WriteLine(string message) method.
		/// </summary>
		/// <param name="message">Message to be logged to the EventLog</param>
		public override void WriteLine(string message) 
		{
			Event eventToLog;
			eventToLog = new Event (string.Empty, message, string.Empty, 3);
			this.addEventToQueues(eventToLog);
		}
		
		/// <summary>
		/// Overridden Fail(string message) method.
		/// </summary>
		/// <param name="message">Message to be logged to the EventLog</param>
		public override void Fail(string message) 
		{
			Event eventToLog;
			// Fail passes 1 as the last Event argument, where the Write overloads pass 3.
			eventToLog = new Event (string.Empty, message, string.Empty, 1);
			this.addEventToQueues (eventToLog);
		}

		/// <summary>
		/// Overridden Fail(string message, string detailMessage) method.
		/// </summary>
		/// <param name="message">Message to be logged to the EventLog</param>
		/// <param name="detailMessage">Detail message to qualify the failure</param>
		public override void Fail(string message, string detailMessage) 
		{
			Event eventToLog;
			eventToLog = new Event (string.Empty, message, detailMessage, 1);
			this.addEventToQueues (eventToLog);
		}

		#endregion
		
		#region Private methods

		/// <summary>
		/// Queues the event once for each destination that has at least one medium, and both queues
		/// share the same Event instance. Nothing is queued while logging is inactive. With
		/// QueueSize 2, a full queue [e1, e2] and a new e3: if override is on the queue becomes
		/// [e2, e3]; if it is off, e3 is discarded.
		/// </summary>
		private void addEventToQueues (Event eventToLog)
		{
			lock (m_errorLogging.LoggerMediums.SyncRoot)
			{
				if (m_errorLogging.LoggingActive)
				{
					if (m_errorLogging.NumberOfLocalLoggers > 0)
					{
						if (m_localQueue.Count < m_maxQueueSize || m_maxQueueSize == 0)
						{
							this.m_localQueue.Enqueue (eventToLog);
							// Wakes the worker. The flag stays set until the worker finds both
							// queues empty and resets it.
							m_messageFlag.Set ();
						}
						else 
						{
							if (m_localQueue.Count >= m_maxQueueSize && m_overrideOnQueueFilled == true)
							{
								this.m_localQueue.Dequeue ();
								this.m_localQueue.Enqueue (eventToLog);
								m_messageFlag.Set ();
							}
						}
					}

					if (m_errorLogging.NumberOfRemoteLoggers > 0)
					{
						if (m_remoteQueue.Count < m_maxQueueSize || m_maxQueueSize == 0)
						{
							this.m_remoteQueue.Enqueue (eventToLog);
							m_messageFlag.Set ();
						}
						else 
						{
							if (m_remoteQueue.Count >= m_maxQueueSize && m_overrideOnQueueFilled == true)
							{
								this.m_remoteQueue.Dequeue ();
								this.m_remoteQueue.Enqueue (eventToLog);
								m_messageFlag.Set ();
							}
						}
					}

				}
			}
		}

		/// <summary>
		/// Worker loop. It drains the local queue first, then the remote queue. For each event the
		/// mediums list is cloned under the lock, so mediums can be added or removed while LogEvent
		/// calls run outside it.
		/// </summary>
		private void ProcessEventsOnQueue()
		{
			while (true)
			{
				bool queuesEmpty;
				lock (m_errorLogging.LoggerMediums.SyncRoot)
				{
					queuesEmpty = m_localQueue.Count <= 0 && m_remoteQueue.Count <= 0;
					if (queuesEmpty)
					{
						m_messageFlag.Reset();
					}
				}
				if (queuesEmpty)
				{
					// Wait until there are events to process on the queue
					m_messageFlag.WaitOne();
				}

				if (m_localQueue.Count > 0)
				{
					while (m_localQueue.Count > 0)
					{
						Event eventToLog;

						ArrayList loggerMediums = new ArrayList();
						lock (m_errorLogging.LoggerMediums.SyncRoot)
						{
							eventToLog = (Event)m_localQueue.Dequeue();
							loggerMediums = (ArrayList) this.m_errorLogging.LoggerMediums.Clone ();
						}

						foreach (EventLoggerState evLoggerState in loggerMediums)
						{
							if ((evLoggerState.LoggingDestination == ELoggingDestination.Local) || 
								(evLoggerState.LoggingDestination == ELoggingDestination.Both))
							{
								evLoggerState.LoggerMedium.LogEvent(eventToLog);
							}
						}
					}
				}

				if (m_remoteQueue.Count > 0)
				{
					// Remote events stay queued while no remote logger is set. Setting
					// RemoteLogger signals the worker to deliver them.
					if (m_remoteLogger != null)
					{
						while (m_remoteQueue.Count > 0)
						{
							Event eventToLog;

							ArrayList loggerMediums = new ArrayList();
							lock (m_errorLogging.LoggerMediums.SyncRoot)
							{
								eventToLog = (Event)m_remoteQueue.Dequeue();
								loggerMediums = (ArrayList) this.m_errorLogging.LoggerMediums.Clone ();
							}

							foreach (EventLoggerState evLoggerState in loggerMediums)
							{
								if ((evLoggerState.LoggingDestination == ELoggingDestination.Remote) || 
									(evLoggerState.LoggingDestination == ELoggingDestination.Both))
								{
									// The event is sent once for each Remote or Both medium,
									// tagged with that medium's type.
									m_remoteLogger.LogEvent(eventToLog, evLoggerState.LoggerMedium.GetType());
								}
							}
						}
					}
				}
			}
		}
		#endregion
	}
}
