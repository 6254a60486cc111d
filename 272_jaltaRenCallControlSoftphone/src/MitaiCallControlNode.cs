using System;
using System.Collections.Generic;
using System.Configuration;
using System.Threading;
using jaltaRen.CallControl.Events;
using jaltaRen.CallControl.Events.Formatters;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces.MiTAI;
using jaltaRen.MiTAI.MiTAIEngineLib;
using jaltaRen.Monitoring.Client.Alarms;
using jaltaRen.RTStream.Softphone;
using jaltaRen.WatchDog;

namespace jaltaRen.CallControl.Softphone
{
	public class MitaiCallControlNode
	{
		public void DebugDropMonitor(string dn)
		{
			Logger.Log( Level.Warn, "Dropping monitor " + dn + " from node " + this.NodeID );
			// A null completion callback means no work item tracks this removal, so the local maps
			// still hold the device afterwards.
			m_mitaiEngine.RemoveMonitor( Guid.Empty, null, m_mitaiEventCallback, dn );
		}


		public event EventHandler<ConnectionStatusEventArgs> ConnectionStatusChanged
		{
			add { m_connectionStatusChanged += value; }
			remove { m_connectionStatusChanged -= value; }
		}
		private EventHandler<ConnectionStatusEventArgs> m_connectionStatusChanged;

		#region [ Member Fields ]

		private const int DefaultReconnectDelayMins = 1;

		private Dictionary<string, MitaiMonitoredDevice> m_uniqueMonitorDeviceMap;
		private Dictionary<string, MitaiMonitoredDevice> m_dnToMonitorDeviceMap;
		private Dictionary<Guid, PendingWorkItem<IMiTAIReturn>> m_tagToPendingOperationMap;

		private const int DefaultLockTimeout = 15000; //15 seconds
		private ReaderWriterLock m_workItemCollectionLock;
		private ReaderWriterLock m_phoneDeviceCollectionLock;

		private CallControlConnectionState m_connectionState;

		private string m_mitaiIP;

		private MiTAIEngine m_mitaiEngine;
		private MitaiCompletionCallBack m_mitaiCompletionCallback;
		private MiTAIEventCallback m_mitaiEventCallback;

		private AutoResetEvent m_reconnectSignal;
		private ReconnectCallback m_reconnectHandler;

		private Thread m_clockUpdaterThread;
		private bool m_runClockUpdater = true; // Default state is to allow clock updating

		private Dictionary<string, Queue<string>> m_dnToEventBufferMap;

		private TimeSpan m_maxIdleDuration = TimeSpan.FromDays(17);

		private bool m_shouldKillMonitorsImmediately;

		private MitaiCompletionCallBack mDummyMitaiCompletionCallBack;
		private MiTAIEventCallback mDummyMiTAIEventCallback;

		#endregion

		#region [ Public Properties ]

		public bool IsHotdesking
		{
			get
			{
				return m_mitaiEngine.IsHotdesking;
			}
			set
			{
				m_mitaiEngine.IsHotdesking = value;
			}
		}

		public int NodeID
		{
			get;
			set;
		}

		public bool IsOpen
		{
			get { return m_mitaiEngine.IsOpen; }
		}

		public string MitaiIPAddress
		{
			get { return m_mitaiIP; }
		}

		public CallControlConnectionState ConnectionState
		{
			get { return m_connectionState; }
		}

		/// <summary>
		/// Get mitai engine
		/// </summary>
		public MiTAIEngine MitaiEngine
		{
			get { return m_mitaiEngine; }
		}

		/// <summary>
		/// MitaiCompletionCallback for mitai node
		/// </summary>
		public MitaiCompletionCallBack MitaiCompletionCallBack
		{
			get { return m_mitaiCompletionCallback; }
		}

		/// <summary>
		/// MitaiEventCallbackHandler for mitai node
		/// </summary>
		public MiTAIEventCallback MiTAIEventCallback
		{
			get { return m_mitaiEventCallback; }
		}

		public bool AreQueuesLoaded { get; set; }

		#endregion

		#region [ Construction ]

		public MitaiCallControlNode(int nodeId, string nodeName)
			: this(nodeId, nodeName, string.Empty, string.Empty)
		{
		}

		public MitaiCallControlNode(int nodeId, string nodeName, string userName, string password)
		{
			this.NodeID = nodeId;
			m_connectionState = CallControlConnectionState.Offline;

			m_workItemCollectionLock = new ReaderWriterLock();
			m_phoneDeviceCollectionLock = new ReaderWriterLock();

			m_tagToPendingOperationMap = new Dictionary<Guid, PendingWorkItem<jaltaRen.Interfaces.MiTAI.IMiTAIReturn>>();

			m_uniqueMonitorDeviceMap = new Dictionary<string, MitaiMonitoredDevice>();
			m_dnToMonitorDeviceMap = new Dictionary<string, MitaiMonitoredDevice>();

			m_reconnectSignal = new AutoResetEvent(false);
			m_reconnectHandler = new ReconnectCallback(ReconnectHandler);
			m_mitaiCompletionCallback = new MitaiCompletionCallBack(MitaiCompletionCallbackHandler);
			m_mitaiEventCallback = new MiTAIEventCallback(MitaiEventCallbackHandler);

			m_mitaiEngine = new MiTAIEngine(nodeId, nodeName, userName, password);

			// Start Clock Updaster...
			this.InitClockUpdaterThread();

			ReadIdleTime();

			// Reset Error Tracking
			m_mitaiEngine.ErrorTrackingEnabled = true;
			// The engine raises MiTAIError when failures within the last 5 minutes reach 25% of at
			// least 20 commands. For example, 5 failures out of 20 trips it, but 4 failures out of
			// 10 does not, because fewer than 20 commands were sent.
			m_mitaiEngine.ErrorSlidingWindow = TimeSpan.FromMinutes(5);     // 5 Minutes
			m_mitaiEngine.ErrorRateThreshold = 0.25F;                   // 25%
			m_mitaiEngine.ErrorMinCommandThreshold = 20;                // 20 Commands
			m_mitaiEngine.SetGlobalFeatureMonitor = false;

			// Check for timeout error handling threshold and window
			m_mitaiEngine.TimeoutErrorThreshold = GetTimeoutErrorThreshold();
			m_mitaiEngine.TimeoutErrorWindow = GetTimeoutErrorWindowMinutes();

			SetLowPriorityTimeout();

			SetNormalPriorityTimeout();

			SetHighPriorityTimeout();


			// These handlers are attached after all engine settings are applied and before any
			// connect can occur.
			m_mitaiEngine.MiTAIError += m_mitaiEngine_MiTAIError;
			m_mitaiEngine.ConnectionDropped += this.m_mitaiEngine_ConnectionDropped;
			m_mitaiEngine.ConnectionOpened += this.m_mitaiEngine_ConnectionOpened;
			m_dnToEventBufferMap = new Dictionary<string, Queue<string>>();

			mDummyMitaiCompletionCallBack = new MitaiCompletionCallBack( mitaiDummyCompletionCallBackhandler );
			mDummyMiTAIEventCallback = new MiTAIEventCallback( mitaiDummyEventCallbackHandler );

		}


		#endregion

		#region [ Public Methdods ]

		/// <summary>
		/// Add softphone monitor
		/// </summary>
		public void AddMonitor(SoftphoneClientProxy callingClient, string DNnumber, short clientMessageTag, ClientMessageType msgType)
		{
			VerifyConnectionState();

			var workItem = new PendingWorkItem<IMiTAIReturn>(clientMessageTag);
			workItem.CallingDevice = callingClient;
			workItem.DN = DNnumber;
			var workTag = AddWorkItem(workItem);

			try
			{
				//Check to see if the device is already monitored
				//In this case we can just return result from here locally and there is no need to queue a message

				m_phoneDeviceCollectionLock.AcquireWriterLock(DefaultLockTimeout);

				MitaiMonitoredDevice monitoredDevice;

				string deviceKey = PipeDelimitedFormatter.BuildDeviceKey(DNnumber, DNnumber);

				// The device key for a whole device is the DN paired with itself, so a hit here
				// means a monitor for this DN was completed earlier and is still tracked locally.
				bool alreadyMonitored = false;
				if (m_dnToMonitorDeviceMap.TryGetValue(deviceKey, out monitoredDevice))
				{
					// First do sanity check to see if we really were monitoring
					if ( ! m_mitaiEngine.DeviceManager.IsDeviceMonitored( DNnumber ) )
					{
						// We were not monitoring, so clean up the bad state
						this.RemoveMonitoredDevice( deviceKey );
						alreadyMonitored = false; // Redundant, but adding clarity
					}
					else
					{
						// From here the request is answered locally and nothing is sent to the
						// gateway. The new client is attached to the existing device, and the
						// reply reuses the lines that device already holds.
						alreadyMonitored = true;

						// Call control node already has device in the dictionary, so just need to do a callback
						monitoredDevice.AddSoftphoneClientProxy(callingClient);
						workItem.CallingDevice.AddMonitoredDevice(monitoredDevice);

						if (msgType == ClientMessageType.PhoneMonitorMessage)
						{
							// The Guid.Empty tag and zero return code build a success reply that
							// did not come from the gateway. The client sees the same shape of
							// reply it would get after a real monitor.
							workItem.ReturnValue = new jaltaRen.MiTAI.MiTAIEngineLib.MiTAIEngine.PhoneMonitorReturn(Guid.Empty, 0) { LineInfo = monitoredDevice.Lines };
						}
						else if (msgType == ClientMessageType.QueueMonitorMessage)
						{
							workItem.ReturnValue = new jaltaRen.MiTAI.MiTAIEngineLib.MiTAIEngine.QueueMonitorReturn(Guid.Empty, 0) { LineInfo = monitoredDevice.Lines };
						}

						// The work item was registered with AddWorkItem above so both paths share
						// one shape. On this local path it must be removed here, because no
						// gateway completion will ever arrive to remove it.
						workItem.SetComplete();

						this.RemoveWorkItem(workTag);
						workItem.CallingDevice.HandleWorkItemComplete(workItem, this.NodeID);
					}
				}

				if ( ! alreadyMonitored )
				{
					// An attempt to prevent a second monitor attempt with previous monitor still pending
					if ( m_mitaiEngine.DeviceManager.IsDeviceMonitored( DNnumber ) )
					{
						for ( int i=0; m_mitaiEngine.DeviceManager.IsDeviceMonitored( DNnumber ) && (i < 10); i++ )
						{
							Thread.Sleep( 100 );	// Wait for first monitor to error out
						}
					}

					lock (m_dnToEventBufferMap)
					{

						// The buffer must exist before the monitor request goes out. Events that
						// arrive before the completion callback has added the device are queued
						// here by SendEventToClient and replayed by SendBufferedMessages. Any
						// older buffer for the DN is replaced.
						m_dnToEventBufferMap[DNnumber] = new Queue<string>();

					}

					//Call control node does not have device in the dictionary, so we try setting monitor on Mitai (only if not already monitored on Mitai)
					Logger.Log( Level.Info, "Adding phone/queue monitor {0}-{1}",  NodeID, DNnumber);
					if (msgType == ClientMessageType.PhoneMonitorMessage)
					{
						// The completion arrives later on MitaiCompletionCallbackHandler and is
						// matched to this request by workTag.
						m_mitaiEngine.SetPhoneMonitor(workTag, m_mitaiCompletionCallback, m_mitaiEventCallback, DNnumber);
					}
					else if (msgType == ClientMessageType.QueueMonitorMessage)
					{
						m_mitaiEngine.SetQueueMonitor(workTag, m_mitaiCompletionCallback, m_mitaiEventCallback, DNnumber);
					}
				}
				else
				{
					// Device already monitored - Warn that we are not actually sending an AddLocal monitor to the gateway.
					Logger.Log( Level.Warn, "Skipping Add phone/queue monitor {0}-{1}: - Device Already Monitored.",  NodeID, DNnumber);
				}



			}
			catch (ApplicationException exception)
			{
				Logger.Log(Level.Error, "Unable to add phone/queue monitor {0}-{1}: {2} - {3}", this.NodeID, DNnumber, exception.Message, exception.StackTrace);
			}
			finally
			{
				// The lock may never have been taken if acquisition timed out, so only release it
				// when this thread holds it.
				if (m_phoneDeviceCollectionLock.IsWriterLockHeld)
				{
					m_phoneDeviceCollectionLock.ReleaseWriterLock();
				}
			}
		}

		/// <summary>
		/// The phone monitor is removed from list of monitored phone when the  
		/// monitor idle time expires,
		/// </summary>
		public void AuditTimedOutMonitors()
		{
			//The aduit removes all devices which have been idle for a certain
			//configurable amount of time.

			List<MitaiMonitoredDevice> staleMonitors = GetStaleMonitorList();

			foreach (MitaiMonitoredDevice device in staleMonitors)
			{
				// RemoveIdleMonitor skips any device that still has listeners, so being stale
				// alone does not remove a monitor.
				RemoveIdleMonitor(device);
			}
		}


		// Perform tasks that need to be performed every minute
		public void AuditAlarms()
		{
			// The alarm is posted only while the gateway link is open, with a classifier derived
			// from the gateway address.
			if ( m_mitaiEngine.IsOpen )
			{
				AsyncAlarmClient.PostGeneralAlarm( AlarmIdentifiers.MiTAILinkDown, MiTAIEngineLibHelper.GetMiTAILinkAlarmClassifier( m_mitaiEngine.IPGateway ), false /* There is no way for me to know what my ContactCenterManger is */  ); 
			}
		}

		#region [ Fetch StaleMontior list ]

		private List<MitaiMonitoredDevice> GetStaleMonitorList()
		{
			//Iterate through all of our monitors
			var staleList = new List<MitaiMonitoredDevice>();

			try
			{
				m_phoneDeviceCollectionLock.AcquireReaderLock(DefaultLockTimeout);
				foreach (MitaiMonitoredDevice monitoredDevice in m_dnToMonitorDeviceMap.Values)
				{
					// Cutoff example: with the default 17 days and a current time of day 20 at
					// 09:00, any device whose LastMonitorRemoved is before day 3 at 09:00 is
					// stale. A zero duration makes the cutoff "now", so every device whose last
					// removal is in the past qualifies.
					DateTime oldestAllowableIdleTime = DateTime.Now - MaxIdleDuration;
					if (ShouldMonitorBeRemoved(monitoredDevice, oldestAllowableIdleTime))
					{
						staleList.Add(monitoredDevice);
					}
				}
			}
			catch (ApplicationException exception)
			{
				Logger.Log(Level.Error, "Unable to review list of stale monitors for node {0}: {1} - {2}", this.NodeID, exception.Message, exception.StackTrace);
			}
			finally
			{
				if (m_phoneDeviceCollectionLock.IsReaderLockHeld)
				{
					m_phoneDeviceCollectionLock.ReleaseReaderLock();
				}
			}

			return staleList;
		}
		#endregion 

		#region [ Remove Idle Monitor ]

		private void RemoveIdleMonitor( MitaiMonitoredDevice monitoredDevice )
		{
			// A device with any remaining listener is left alone, whatever its idle time.
			if ( monitoredDevice.ListenerCount != 0 )
				return;

			Logger.Log( Level.Warn, "Removing MiTAI monitor for device {0} on node {1}", monitoredDevice.PrimeLine, this.NodeID );

			// Copy the lines of the device, since they may not correspond to what is on the FDS
			KeyValuePair<string, int>[] lines = new KeyValuePair<string, int>[monitoredDevice.Lines.Length];
			monitoredDevice.Lines.CopyTo( lines, 0 );

			// Many of the lines may not be FDS loops, but we will try to remove them all (Mitai handles errors internally)
			for ( int i=0; i != lines.Length; ++i )
			{
				// One remove request goes out per line, keyed by prime line and line. Passing a
				// null completion callback and an empty tag means no work item is tracked for
				// these requests.
				m_mitaiEngine.RemoveMonitor( Guid.Empty, null, m_mitaiEventCallback, monitoredDevice.PrimeLine, lines[i].Key );

				// Make sure we've rooted out all references to the monitored device (mitai may or may not be configured for multiple monitors per device)
				string deviceKey = PipeDelimitedFormatter.BuildDeviceKey( monitoredDevice.PrimeLine, lines[i].Key );
				// Each line was registered under its own prime|line key in AddMonitoredDevice, so
				// each key has to be removed separately to clear every reference.
				this.RemoveMonitoredDevice( deviceKey );
			}
		}

		#endregion 

		/// <summary>
		/// Returns true when the last monitor removal is older than the cutoff, meaning the device
		/// has been idle longer than MaxIdleDuration.
		/// </summary>
		private static bool ShouldMonitorBeRemoved(MitaiMonitoredDevice monitoredDevice, DateTime oldestAllowableIdleTime)
		{
			return monitoredDevice.LastMonitorRemoved < oldestAllowableIdleTime;
		}

		/// <summary>
		/// Remove softphone monitor - force remove (to be used for equivalent of DeviceRealeaseReq)
		/// </summary>
		public void RemoveMonitor(SoftphoneClientProxy callingClient, string DNnumber, bool ForceRemoveMonitor)
		{
			string MethodName = "MitaiCallControlNode - RemovePhoneMonitor";

			// Only the whole-device key (DN paired with itself) is looked up here, not individual
			// lines.
			MitaiMonitoredDevice monitoredDevice = this.GetMonitoredDevice(PipeDelimitedFormatter.BuildDeviceKey(DNnumber, DNnumber));
			if (monitoredDevice != null)
			{
				monitoredDevice.RemoveSoftphoneClientProxy(callingClient);
				callingClient.RemoveMonitoredDevice(monitoredDevice);

				// The gateway monitor is torn down now only when forced or when configuration
				// asked for immediate removal (a negative idle setting). Otherwise it stays until
				// the idle audit collects it.
				if (ForceRemoveMonitor || this.m_shouldKillMonitorsImmediately)
				{
					this.RemoveIdleMonitor(monitoredDevice);
				}
			}
			else
			{
				// No device is tracked for this DN, so the client is answered as if the removal
				// succeeded. The -1 tag marks a request that did not come with a client message
				// tag.
				PendingWorkItem<IMiTAIReturn> workItem = new PendingWorkItem<IMiTAIReturn>(-1);
				workItem.CallingDevice = callingClient;
				workItem.DN = DNnumber;

				Guid workTag = AddWorkItem(workItem);
				MiTAIEngine.MiTAIReturn retVal = new MiTAIEngine.RemoveMonitorReturn(workTag, 0);
				// A success RemoveMonitorReturn is built and passed through the normal completion
				// handler, so the client is completed and the work item removed by the same path a
				// real gateway reply would use.
				m_mitaiCompletionCallback(retVal);

				Logger.Log(Level.Warn, MethodName + " MonitoredDevice not found - DN:[{0}]", DNnumber);
			}
		}


		/// <summary>
		/// Cleanup connections
		/// </summary>
		public void Close()
		{
			//Throw an exception of user tries to do an operation when not in the correct operating state
			if (m_connectionState != CallControlConnectionState.Offline)
			{
				// The state is set to Offline before anything else. Code that runs during the
				// close checks Offline: the reconnect loop exits, and the connection-dropped
				// handler reports a deliberate close instead of starting a reconnect.
				m_connectionState = CallControlConnectionState.Offline;
				// Wakes a reconnect loop that is waiting between attempts so it sees Offline
				// straight away instead of after up to a minute.
				m_reconnectSignal.Set();

				if (m_mitaiEngine.IsOpen)
				{
					m_mitaiEngine.Close();
				}

				//CLear the dictioanrys
				m_dnToMonitorDeviceMap.Clear();
				m_tagToPendingOperationMap.Clear();

				//Kill clock updater thread...
				m_runClockUpdater = false;
			}
			else
			{
				// A second Close on an already closed node is rejected rather than ignored.
				throw new InvalidOperationException("Cannot close Softphone Node - Client already closed");
			}
		}

		/// <summary>
		/// Connect to mitai
		/// </summary>
		public void BeginConnect(string address)
		{
			var methodName = "MitaiCallControlNode - BeginConnect";

			//Throw an exception of user tries to do an operation when not in the correct operating state
			if (m_connectionState != CallControlConnectionState.Offline)
			{
				throw new InvalidOperationException("Softphone Node must be in offline state to connect");
			}

			try	// not critical so catching any exception
			{
				// adding this code block to read set MiTAICommandThreadCount config setting and specifically for ICP based on ICPAddress.
				var mitaiCommandThreadCount = Convert.ToInt16( ConfigurationManager.AppSettings[address] );

				// Only counts from 1 to 15 are applied, and minimum and maximum are set to the
				// same value to give a fixed pool. For example, a setting of 8 gives exactly 8
				// command threads, while 0 or 20 leave the engine defaults.
				if (1 <= mitaiCommandThreadCount && mitaiCommandThreadCount <= 15)
				{
					m_mitaiEngine.MinimumCommandThreads = m_mitaiEngine.MaximumCommandThreads = mitaiCommandThreadCount;
					Logger.Log(Level.Info, "Successfully set MiTAICommand Manager's ThreadCount of ICP {0} to {1}", address, mitaiCommandThreadCount);
				}
			}
			catch (Exception ex)
			{
				Logger.Log(Level.Error, methodName + " Exception:\r\n:{0}", ex.ToString());
			}

			m_mitaiIP = address;

			LoadThrottleDelay();

			// The state must be Reconnecting before the handler starts, because the handler loops
			// only while the state is Reconnecting.
			m_connectionState = CallControlConnectionState.Reconnecting;
			// Connecting runs on a thread-pool thread through the delegate's BeginInvoke, so
			// BeginConnect returns at once. EndInvoke in the callback surfaces and logs any
			// exception from the loop.
			m_reconnectHandler.BeginInvoke(delegate(IAsyncResult ar)
				{
					try
					{
						m_reconnectHandler.EndInvoke(ar);
					}
					catch (Exception ex)
					{
						// Note: async options cannot be changed here and need to be changed in the calling function
						Logger.Log(Level.Error, methodName + " Exception thrown from async callback:\r\n:{0}", ex.ToString());
					}
				}, null);
		}


		public string LocalIPAddress{ get; set; }


		public TimeSpan MaxIdleDuration
		{
			get
			{
				return m_maxIdleDuration;
			}
			set
			{
				m_maxIdleDuration = value;
			}
		}

		/// <summary>
		/// Missing or empty gives 0. A non-numeric value also gives 0. A value too large for an int
		/// is not caught here and propagates.
		/// </summary>
		private static int GetThrottleDelay()
		{
			int delay = 0;
			try
			{
				string setting = ConfigurationManager.AppSettings["MiTAIErrorThrottleDelayInSeconds"];
				if (!string.IsNullOrEmpty(setting))
				{
					delay = Convert.ToInt32(setting);
				}
			}
			catch (FormatException)
			{
				delay = 0;
			}

			return delay;
		}

		private void LoadThrottleDelay()
		{
			int delay = GetThrottleDelay();
			// Zero or negative delays leave the engine's own throttle delay untouched.
			if (delay > 0)
			{
				m_mitaiEngine.ThrottleDelay = delay;
			}
		}

		public MitaiMonitoredDevice[] GetMonitoredDevices()
		{
			try
			{
				m_phoneDeviceCollectionLock.AcquireReaderLock(DefaultLockTimeout);
				// The result is a snapshot copy taken under the reader lock. Callers can enumerate
				// it without holding the lock, but it does not reflect later changes.
				var result = new MitaiMonitoredDevice[m_uniqueMonitorDeviceMap.Count];
				m_uniqueMonitorDeviceMap.Values.CopyTo(result, 0);
				return result;
			}
			catch (ApplicationException exception)
			{
				Logger.Log(Level.Error, "Unable to get list of monitored devices {0}: {1} - {2}", this.NodeID, exception.Message, exception.StackTrace);
			}
			finally
			{
				if (m_phoneDeviceCollectionLock.IsReaderLockHeld)
				{
					m_phoneDeviceCollectionLock.ReleaseReaderLock();
				}
			}
			// Null is returned only when the reader lock timed out; an empty node gives an empty
			// array.
			return null;
		}

		public void IntroduceMitaiCommandDelay( int milliseconds )
		{
			m_mitaiEngine.IntroduceMitaiCommandDelay( milliseconds );
		}
		#endregion

		#region [ Private Methods ]

		//Mitai request & response functions
		internal PendingWorkItem<IMiTAIReturn> QueryForwardingInfo(SoftphoneClientProxy callingClient, string line, short clientMessageTag)
		{
			VerifyConnectionState();

			// Each command method follows the same order. Check the state, require the device key
			// in the monitored map, register the work item, then send. The work item must exist
			// before the send so the completion callback can find it by tag.
			var workItem = new PendingWorkItem<IMiTAIReturn>(clientMessageTag);

			//Check to see if the extension is monitored.  The device will need to be monitored
			//to see if forwarding infomration retrieval will be successful.
			string deviceKey = PipeDelimitedFormatter.BuildDeviceKey(line, line);
			MitaiMonitoredDevice monitoredDevice;
			// These lookups read m_dnToMonitorDeviceMap without taking
			// m_phoneDeviceCollectionLock.
			if (m_dnToMonitorDeviceMap.TryGetValue(deviceKey, out monitoredDevice))
			{
				workItem.CallingDevice = callingClient;
				workItem.DN = line;
				var workTag = AddWorkItem(workItem);

				m_mitaiEngine.QueryExtnForwardingInfo(workTag, m_mitaiCompletionCallback, line);
				return workItem;
			}

			// Commands for unmonitored devices throw, and no work item is registered, so nothing
			// is left pending.
			throw new InvalidOperationException(string.Format("Operation failed - Device is not monitored - DN:[{0}] Client:[{1}]", line, callingClient.RTClient.ConnectionDesc));
		}

		internal PendingWorkItem<IMiTAIReturn> QueryExtensionFeatures(SoftphoneClientProxy callingClient, string line, short clientMessageTag)
		{
			// Unlike the forwarding query, this query does not require the DN to be monitored.
			VerifyConnectionState();

			var workItem = new PendingWorkItem<IMiTAIReturn>(clientMessageTag);
			workItem.CallingDevice = callingClient;
			workItem.DN = line;
			var workTag = AddWorkItem(workItem);

			m_mitaiEngine.QueryExtnFeatures(workTag, m_mitaiCompletionCallback, line);
			return workItem;
		}

		internal PendingWorkItem<IMiTAIReturn> QueryQueueFeatures(SoftphoneClientProxy callingClient, string line, short clientMessageTag)
		{
			VerifyConnectionState();

			var workItem = new PendingWorkItem<IMiTAIReturn>(clientMessageTag);
			workItem.CallingDevice = callingClient;
			workItem.DN = line;
			var workTag = AddWorkItem(workItem);

			m_mitaiEngine.QueryQueueFeatures(workTag, m_mitaiCompletionCallback, line);
			return workItem;
		}

		internal PendingWorkItem<IMiTAIReturn> AlterForwardingInfo(SoftphoneClientProxy callingClient, string line,
																   bool naExtensionEnabled, string naExternalDestination,
																   bool naInternalExtensionEnabled, string naInternalDestination,
																   bool busyExternalEnabled, string busyExternalDestination,
																   bool busyInternalEnabled, string busyInternalDestination,
																   bool alwaysEnabled, string alwaysDestination, short clientMessageTag)
		{
			VerifyConnectionState();

			var workItem = new PendingWorkItem<IMiTAIReturn>(clientMessageTag);

			//Check to see if the extension is monitored.  The device will need to be monitored
			//to set forwarding information on.
			string deviceKey = PipeDelimitedFormatter.BuildDeviceKey(line, line);
			MitaiMonitoredDevice monitoredDevice;
			if (m_dnToMonitorDeviceMap.TryGetValue(deviceKey, out monitoredDevice))
			{
				workItem.CallingDevice = callingClient;
				workItem.DN = line;
				var workTag = AddWorkItem(workItem);

				m_mitaiEngine.SetExtnForwardingInfo(workTag, m_mitaiCompletionCallback, line,
					naExtensionEnabled, naExternalDestination,
					naInternalExtensionEnabled, naInternalDestination,
					busyExternalEnabled, busyExternalDestination,
					busyInternalEnabled, busyInternalDestination,
					alwaysEnabled, alwaysDestination);
				return workItem;
			}

			throw new InvalidOperationException(string.Format("Operation failed - Device is not monitored - DN:[{0}] Client:[{1}]", line, callingClient.RTClient.ConnectionDesc));
		}

		internal PendingWorkItem<IMiTAIReturn> AlternateCall(SoftphoneClientProxy callingClient, string primeLine, string line, CallID callID, short clientMessageTag)
		{
			VerifyConnectionState();

			var workItem = new PendingWorkItem<IMiTAIReturn>(clientMessageTag);

			//Check to see if the extension is monitored.  The device will need to be monitored
			//to set forwarding information on.
			string deviceKey = PipeDelimitedFormatter.BuildDeviceKey(primeLine, line);
			MitaiMonitoredDevice monitoredDevice;
			if (m_dnToMonitorDeviceMap.TryGetValue(deviceKey, out monitoredDevice))
			{
				workItem.CallingDevice = callingClient;
				workItem.DN = line;
				var workTag = AddWorkItem(workItem);

				// The call identifier is passed to the gateway as its decimal string form.
				m_mitaiEngine.AlternateCall(workTag, m_mitaiCompletionCallback, primeLine, line, callID.ID.ToString());
				return workItem;
			}

			throw new InvalidOperationException(string.Format("Operation failed - Device is not monitored - DN:[{0}] Client:[{1}]", line, callingClient.RTClient.ConnectionDesc));
		}

		internal PendingWorkItem<IMiTAIReturn> AnswerCall(SoftphoneClientProxy callingClient, string primeLine, string line, short clientMessageTag)
		{
			VerifyConnectionState();

			var workItem = new PendingWorkItem<IMiTAIReturn>(clientMessageTag);

			//Check to see if the extension is monitored.  The device will need to be monitored
			//to set forwarding information on.
			string deviceKey = PipeDelimitedFormatter.BuildDeviceKey(primeLine, line);
			MitaiMonitoredDevice monitoredDevice;
			if (m_dnToMonitorDeviceMap.TryGetValue(deviceKey, out monitoredDevice))
			{
				workItem.CallingDevice = callingClient;
				workItem.DN = line;
				var workTag = AddWorkItem(workItem);

				m_mitaiEngine.AnswerCall(workTag, m_mitaiCompletionCallback, primeLine, line);
				return workItem;
			}

			throw new InvalidOperationException(string.Format("Operation failed - Device is not monitored - DN:[{0}] Client:[{1}]", line, callingClient.RTClient.ConnectionDesc));
		}

		internal PendingWorkItem<IMiTAIReturn> CamponCall(SoftphoneClientProxy callingClient, string primeLine, string line, CallID callID, short clientMessageTag)
		{
			VerifyConnectionState();

			var workItem = new PendingWorkItem<IMiTAIReturn>(clientMessageTag);

			//Check to see if the extension is monitored.  The device will need to be monitored
			//to set forwarding information on.
			string deviceKey = PipeDelimitedFormatter.BuildDeviceKey(primeLine, line);
			MitaiMonitoredDevice monitoredDevice;
			if (m_dnToMonitorDeviceMap.TryGetValue(deviceKey, out monitoredDevice))
			{
				workItem.CallingDevice = callingClient;
				workItem.DN = line;
				var workTag = AddWorkItem(workItem);

				m_mitaiEngine.CamponCall(workTag, m_mitaiCompletionCallback, primeLine, line, callID.ID.ToString());
				return workItem;
			}

			throw new InvalidOperationException(string.Format("Operation failed - Device is not monitored - DN:[{0}] Client:[{1}]", line, callingClient.RTClient.ConnectionDesc));
		}

		internal PendingWorkItem<IMiTAIReturn> CancelConsCall(SoftphoneClientProxy callingClient, string primeLine, string line, CallID callID, short clientMessageTag)
		{
			VerifyConnectionState();

			var workItem = new PendingWorkItem<IMiTAIReturn>(clientMessageTag);

			//Check to see if the extension is monitored.  The device will need to be monitored
			//to set forwarding information on.
			string deviceKey = PipeDelimitedFormatter.BuildDeviceKey(primeLine, line);
			MitaiMonitoredDevice monitoredDevice;
			if (m_dnToMonitorDeviceMap.TryGetValue(deviceKey, out monitoredDevice))
			{
				workItem.CallingDevice = callingClient;
				workItem.DN = line;
				var workTag = AddWorkItem(workItem);

				m_mitaiEngine.CancelConsCall(workTag, m_mitaiCompletionCallback, primeLine, line, callID.ID.ToString());
				return workItem;
			}

			throw new InvalidOperationException(string.Format("Operation failed - Device is not monitored - DN:[{0}] Client:[{1}]", line, callingClient.RTClient.ConnectionDesc));
		}

		internal PendingWorkItem<IMiTAIReturn> CancelWorkTimer(SoftphoneClientProxy callingClient, string primeLine, string line, short clientMessageTag)
		{
			VerifyConnectionState();

			var workItem = new PendingWorkItem<IMiTAIReturn>(clientMessageTag);

			string deviceKey = PipeDelimitedFormatter.BuildDeviceKey(primeLine, line);
			MitaiMonitoredDevice monitoredDevice;
			if (m_dnToMonitorDeviceMap.TryGetValue(deviceKey, out monitoredDevice))
			{
				workItem.CallingDevice = callingClient;
				// The work item here records the prime line as its DN, not the line.
				workItem.DN = primeLine;
				var workTag = AddWorkItem(workItem);

				// Only the prime line is sent. The line parameter is used only for the monitored
				// check.
				m_mitaiEngine.CancelWorkTimer(workTag, m_mitaiCompletionCallback, primeLine);
				return workItem;
			}

			throw new InvalidOperationException(string.Format("Operation failed - Device is not monitored - DN:[{0}] Client:[{1}]", line, callingClient.RTClient.ConnectionDesc));
		}

		internal PendingWorkItem<IMiTAIReturn> ClearCall(SoftphoneClientProxy callingClient, string primeLine, string line, short clientMessageTag)
		{
			VerifyConnectionState();

			var workItem = new PendingWorkItem<IMiTAIReturn>(clientMessageTag);

			//Check to see if the extension is monitored.  The device will need to be monitored
			//to set forwarding information on.
			string deviceKey = PipeDelimitedFormatter.BuildDeviceKey(primeLine, line);
			MitaiMonitoredDevice monitoredDevice;
			if (m_dnToMonitorDeviceMap.TryGetValue(deviceKey, out monitoredDevice))
			{
				workItem.CallingDevice = callingClient;
				workItem.DN = line;
				var workTag = AddWorkItem(workItem);

				m_mitaiEngine.ClearCall(workTag, m_mitaiCompletionCallback, primeLine, line);
				return workItem;
			}

			throw new InvalidOperationException(string.Format("Operation failed - Device is not monitored - DN:[{0}] Client:[{1}]", line, callingClient.RTClient.ConnectionDesc));
		}

		internal PendingWorkItem<IMiTAIReturn> ConferenceCall(SoftphoneClientProxy callingClient, string primeLine, string line, CallID callID, short clientMessageTag)
		{
			VerifyConnectionState();

			var workItem = new PendingWorkItem<IMiTAIReturn>(clientMessageTag);

			//Check to see if the extension is monitored.  The device will need to be monitored
			//to set forwarding information on.
			string deviceKey = PipeDelimitedFormatter.BuildDeviceKey(primeLine, line);
			MitaiMonitoredDevice monitoredDevice;
			if (m_dnToMonitorDeviceMap.TryGetValue(deviceKey, out monitoredDevice))
			{
				workItem.CallingDevice = callingClient;
				workItem.DN = line;
				var workTag = AddWorkItem(workItem);

				m_mitaiEngine.ConferenceCall(workTag, m_mitaiCompletionCallback, primeLine, line, callID.ID.ToString());
				return workItem;
			}

			throw new InvalidOperationException(string.Format("Operation failed - Device is not monitored - DN:[{0}] Client:[{1}]", line, callingClient.RTClient.ConnectionDesc));
		}

		internal PendingWorkItem<IMiTAIReturn> ConsultationCall(SoftphoneClientProxy callingClient, string primeLine, string line, string NumberToCall, CallID callID, short clientMessageTag, string callerIdDisplay, string callerNameDisplay)
		{
			VerifyConnectionState();

			var workItem = new PendingWorkItem<IMiTAIReturn>(clientMessageTag);

			//Check to see if the extension is monitored.  The device will need to be monitored
			//to set forwarding information on.
			string deviceKey = PipeDelimitedFormatter.BuildDeviceKey(primeLine, line);
			MitaiMonitoredDevice monitoredDevice;
			if (m_dnToMonitorDeviceMap.TryGetValue(deviceKey, out monitoredDevice))
			{
				workItem.CallingDevice = callingClient;
				workItem.DN = line;
				var workTag = AddWorkItem(workItem);

				m_mitaiEngine.ConsultationCall(
					workTag, m_mitaiCompletionCallback,
					primeLine, line, NumberToCall,
					callID.ID.ToString(),
					callerIdDisplay, callerNameDisplay
				);
				return workItem;
			}

			throw new InvalidOperationException(string.Format("Operation failed - Device is not monitored - DN:[{0}] Client:[{1}]", line, callingClient.RTClient.ConnectionDesc));
		}

		internal PendingWorkItem<IMiTAIReturn> HoldCall(SoftphoneClientProxy callingClient, string primeLine, string line, CallID callID, short clientMessageTag)
		{
			VerifyConnectionState();

			var workItem = new PendingWorkItem<IMiTAIReturn>(clientMessageTag);

			//Check to see if the extension is monitored.  The device will need to be monitored
			//to set forwarding information on.
			string deviceKey = PipeDelimitedFormatter.BuildDeviceKey(primeLine, line);
			MitaiMonitoredDevice monitoredDevice;
			if (m_dnToMonitorDeviceMap.TryGetValue(deviceKey, out monitoredDevice))
			{
				workItem.CallingDevice = callingClient;
				workItem.DN = line;
				var workTag = AddWorkItem(workItem);

				m_mitaiEngine.HoldCall(workTag, m_mitaiCompletionCallback, primeLine, line, callID.ID.ToString());
				return workItem;
			}

			throw new InvalidOperationException(string.Format("Operation failed - Device is not monitored - DN:[{0}] Client:[{1}]", line, callingClient.RTClient.ConnectionDesc));
		}

		internal PendingWorkItem<IMiTAIReturn> IntrudeCall(SoftphoneClientProxy callingClient, string primeLine, string line, CallID callID, short clientMessageTag)
		{
			VerifyConnectionState();

			var workItem = new PendingWorkItem<IMiTAIReturn>(clientMessageTag);

			//Check to see if the extension is monitored.  The device will need to be monitored
			//to set forwarding information on.
			string deviceKey = PipeDelimitedFormatter.BuildDeviceKey(primeLine, line);
			MitaiMonitoredDevice monitoredDevice;
			if (m_dnToMonitorDeviceMap.TryGetValue(deviceKey, out monitoredDevice))
			{
				workItem.CallingDevice = callingClient;
				workItem.DN = line;
				var workTag = AddWorkItem(workItem);

				m_mitaiEngine.IntrudeCall(workTag, m_mitaiCompletionCallback, primeLine, line, callID.ID.ToString());
				return workItem;
			}

			throw new InvalidOperationException(string.Format("Operation failed - Device is not monitored - DN:[{0}] Client:[{1}]", line, callingClient.RTClient.ConnectionDesc));
		}

		internal PendingWorkItem<IMiTAIReturn> ListenInCall(SoftphoneClientProxy callingClient, string primeLine, string line, string SupervisorNumber, CallID callID, short clientMessageTag)
		{
			VerifyConnectionState();

			var workItem = new PendingWorkItem<IMiTAIReturn>(clientMessageTag);

			//Check to see if the extension is monitored.  The device will need to be monitored
			//to set forwarding information on.
			string deviceKey = PipeDelimitedFormatter.BuildDeviceKey(primeLine, line);
			MitaiMonitoredDevice monitoredDevice;
			if (m_dnToMonitorDeviceMap.TryGetValue(deviceKey, out monitoredDevice))
			{
				workItem.CallingDevice = callingClient;
				workItem.DN = line;
				var workTag = AddWorkItem(workItem);

				m_mitaiEngine.ListenCall(workTag, m_mitaiCompletionCallback, primeLine, line, SupervisorNumber, callID.ID.ToString());
				return workItem;
			}

			throw new InvalidOperationException(string.Format("Operation failed - Device is not monitored - DN:[{0}] Client:[{1}]", line, callingClient.RTClient.ConnectionDesc));
		}

		internal PendingWorkItem<IMiTAIReturn> CoachCall(SoftphoneClientProxy callingClient, string primeLine, string line, int mode, CallID callID, short clientMessageTag)
		{
			VerifyConnectionState();

			var workItem = new PendingWorkItem<IMiTAIReturn>(clientMessageTag);

			//Check to see if the extension is monitored.  The device will need to be monitored
			//to set forwarding information on.
			string deviceKey = PipeDelimitedFormatter.BuildDeviceKey(primeLine, line);
			MitaiMonitoredDevice monitoredDevice;
			if (m_dnToMonitorDeviceMap.TryGetValue(deviceKey, out monitoredDevice))
			{
				workItem.CallingDevice = callingClient;
				workItem.DN = line;
				var workTag = AddWorkItem(workItem);

				// The coach command sends only the line, not the prime line, though the monitored
				// check uses both.
				m_mitaiEngine.CoachCall(workTag, m_mitaiCompletionCallback, line, mode, callID.ID.ToString());
				return workItem;
			}

			throw new InvalidOperationException(string.Format("Operation failed - Device is not monitored - DN:[{0}] Client:[{1}]", line, callingClient.RTClient.ConnectionDesc));
		}

		internal PendingWorkItem<IMiTAIReturn> CoachAll(SoftphoneClientProxy callingClient, string primeLine, string line, int mode, CallID callID, short clientMessageTag)
		{
			VerifyConnectionState();

			var workItem = new PendingWorkItem<IMiTAIReturn>(clientMessageTag);

			//Check to see if the extension is monitored.  The device will need to be monitored
			//to set forwarding information on.
			string deviceKey = PipeDelimitedFormatter.BuildDeviceKey(primeLine, line);
			MitaiMonitoredDevice monitoredDevice;
			if (m_dnToMonitorDeviceMap.TryGetValue(deviceKey, out monitoredDevice))
			{
				workItem.CallingDevice = callingClient;
				workItem.DN = line;
				var workTag = AddWorkItem(workItem);

				m_mitaiEngine.CoachAll(workTag, m_mitaiCompletionCallback, line, mode, callID.ID.ToString());
				return workItem;
			}

			throw new InvalidOperationException(string.Format("Operation failed - Device is not monitored - DN:[{0}] Client:[{1}]", line, callingClient.RTClient.ConnectionDesc));
		}

		internal PendingWorkItem<IMiTAIReturn> MakeCall(SoftphoneClientProxy callingClient, string primeLine, string line, string numberToCall, string accountCode, short clientMessageTag, string callerIdDisplay, string callerNameDisplay)
		{
			VerifyConnectionState();

			var workItem = new PendingWorkItem<IMiTAIReturn>(clientMessageTag);

			//Check to see if the extension is monitored.  The device will need to be monitored
			//to set forwarding information on.
			string deviceKey = PipeDelimitedFormatter.BuildDeviceKey(primeLine, line);
			MitaiMonitoredDevice monitoredDevice;
			if (m_dnToMonitorDeviceMap.TryGetValue(deviceKey, out monitoredDevice))
			{
				workItem.CallingDevice = callingClient;
				workItem.DN = line;
				var workTag = AddWorkItem(workItem);

				// A null or empty account code selects the plain call command; anything else is
				// sent along with the call.
				if (string.IsNullOrEmpty(accountCode))
				{
					m_mitaiEngine.MakeCall(workTag, m_mitaiCompletionCallback, primeLine, line, numberToCall, callerIdDisplay, callerNameDisplay);
				}
				else
				{
					m_mitaiEngine.MakeCallWithAccountCode(workTag, m_mitaiCompletionCallback, primeLine, line, numberToCall, accountCode, callerIdDisplay, callerNameDisplay);
				}
				return workItem;
			}

			throw new InvalidOperationException(string.Format("Operation failed - Device is not monitored - DN:[{0}] Client:[{1}]", line, callingClient.RTClient.ConnectionDesc));
		}

		internal PendingWorkItem<IMiTAIReturn> SnapShotInfoDevice(SoftphoneClientProxy callingClient, string line, short clientMessageTag)
		{
			VerifyConnectionState();

			var workItem = new PendingWorkItem<IMiTAIReturn>(clientMessageTag);
			workItem.CallingDevice = callingClient;
			workItem.DN = line;
			var workTag = AddWorkItem(workItem);

			// A snapshot is allowed on any line, monitored or not.
			m_mitaiEngine.SnapShotInfoDevice(workTag, m_mitaiCompletionCallback, line);
			return workItem;
		}

		internal PendingWorkItem<IMiTAIReturn> TapCall(SoftphoneClientProxy callingClient, string primeLine, string line, string numberToTap, CallID callID, short clientMessageTag)
		{
			VerifyConnectionState();

			var workItem = new PendingWorkItem<IMiTAIReturn>(clientMessageTag);

			//Check to see if the extension is monitored.  The device will need to be monitored
			//to set forwarding information on.
			string deviceKey = PipeDelimitedFormatter.BuildDeviceKey(primeLine, line);
			MitaiMonitoredDevice monitoredDevice;
			if (m_dnToMonitorDeviceMap.TryGetValue(deviceKey, out monitoredDevice))
			{
				workItem.CallingDevice = callingClient;
				workItem.DN = line;
				var workTag = AddWorkItem(workItem);

				m_mitaiEngine.TapCall(workTag, m_mitaiCompletionCallback, primeLine, line, numberToTap, callID.ID.ToString());
				return workItem;
			}

			throw new InvalidOperationException(string.Format("Operation failed - Device is not monitored - DN:[{0}] Client:[{1}]", line, callingClient.RTClient.ConnectionDesc));
		}

		internal PendingWorkItem<IMiTAIReturn> TapCallBack(SoftphoneClientProxy callingClient, string primeLine, string line, string numberToTap, CallID callID, short clientMessageTag, bool setup)
		{
			VerifyConnectionState();

			var workItem = new PendingWorkItem<IMiTAIReturn>(clientMessageTag);

			//Check to see if the extension is monitored.  The device will need to be monitored
			//to set forwarding information on.
			string deviceKey = PipeDelimitedFormatter.BuildDeviceKey(primeLine, line);
			MitaiMonitoredDevice monitoredDevice;
			if (m_dnToMonitorDeviceMap.TryGetValue(deviceKey, out monitoredDevice))
			{
				workItem.CallingDevice = callingClient;
				workItem.DN = line;
				var workTag = AddWorkItem(workItem);

				m_mitaiEngine.TapCallBack(workTag, m_mitaiCompletionCallback, primeLine, line, numberToTap, callID.ID.ToString(), setup);
				return workItem;
			}

			throw new InvalidOperationException(string.Format("Operation failed - Device is not monitored - DN:[{0}] Client:[{1}]", line, callingClient.RTClient.ConnectionDesc));
		}

		internal PendingWorkItem<IMiTAIReturn> NewCall(SoftphoneClientProxy callingClient, string primeLine, string line, CallID callID, short clientMessageTag)
		{
			VerifyConnectionState();

			var workItem = new PendingWorkItem<IMiTAIReturn>(clientMessageTag);

			//Check to see if the extension is monitored.  The device will need to be monitored
			//to set forwarding information on.
			string deviceKey = PipeDelimitedFormatter.BuildDeviceKey(primeLine, line);
			MitaiMonitoredDevice monitoredDevice;
			if (m_dnToMonitorDeviceMap.TryGetValue(deviceKey, out monitoredDevice))
			{
				workItem.CallingDevice = callingClient;
				workItem.DN = line;
				var workTag = AddWorkItem(workItem);

				m_mitaiEngine.NewCall(workTag, m_mitaiCompletionCallback, primeLine, line, callID.ID.ToString());
				return workItem;
			}

			throw new InvalidOperationException(string.Format("Operation failed - Device is not monitored - DN:[{0}] Client:[{1}]", line, callingClient.RTClient.ConnectionDesc));
		}

		internal PendingWorkItem<IMiTAIReturn> PickupCall(SoftphoneClientProxy callingClient, string primeLine, string line, string ringingNumber, short clientMessageTag)
		{
			VerifyConnectionState();

			var workItem = new PendingWorkItem<IMiTAIReturn>(clientMessageTag);

			//Check to see if the extension is monitored.  The device will need to be monitored
			//to set forwarding information on.
			string deviceKey = PipeDelimitedFormatter.BuildDeviceKey(primeLine, line);
			MitaiMonitoredDevice monitoredDevice;
			if (m_dnToMonitorDeviceMap.TryGetValue(deviceKey, out monitoredDevice))
			{
				workItem.CallingDevice = callingClient;
				workItem.DN = line;
				var workTag = AddWorkItem(workItem);

				m_mitaiEngine.PickupCall(workTag, m_mitaiCompletionCallback, primeLine, line, ringingNumber);
				return workItem;
			}

			throw new InvalidOperationException(string.Format("Operation failed - Device is not monitored - DN:[{0}] Client:[{1}]", line, callingClient.RTClient.ConnectionDesc));
		}

		internal PendingWorkItem<IMiTAIReturn> RedirectCall(SoftphoneClientProxy callingClient, string primeLine, string line, string newDestination, CallID callID, short clientMessageTag)
		{
			VerifyConnectionState();

			var workItem = new PendingWorkItem<IMiTAIReturn>(clientMessageTag);

			//Check to see if the extension is monitored.  The device will need to be monitored
			//to set forwarding information on.
			string deviceKey = PipeDelimitedFormatter.BuildDeviceKey(primeLine, line);
			MitaiMonitoredDevice monitoredDevice;
			if (m_dnToMonitorDeviceMap.TryGetValue(deviceKey, out monitoredDevice))
			{
				workItem.CallingDevice = callingClient;
				workItem.DN = line;
				var workTag = AddWorkItem(workItem);

				// Argument order differs from the other call commands: the call identifier comes
				// first, and the prime line is not sent.
				m_mitaiEngine.RedirectCall(workTag, m_mitaiCompletionCallback, callID.ID.ToString(), line, newDestination);
				return workItem;
			}

			throw new InvalidOperationException(string.Format("Operation failed - Device is not monitored - DN:[{0}] Client:[{1}]", line, callingClient.RTClient.ConnectionDesc));
		}

		internal PendingWorkItem<IMiTAIReturn> RetreiveCall(SoftphoneClientProxy callingClient, string primeLine, string line, CallID callID, short clientMessageTag)
		{
			VerifyConnectionState();

			var workItem = new PendingWorkItem<IMiTAIReturn>(clientMessageTag);

			//Check to see if the extension is monitored.  The device will need to be monitored
			//to set forwarding information on.
			string deviceKey = PipeDelimitedFormatter.BuildDeviceKey(primeLine, line);
			MitaiMonitoredDevice monitoredDevice;
			if (m_dnToMonitorDeviceMap.TryGetValue(deviceKey, out monitoredDevice))
			{
				workItem.CallingDevice = callingClient;
				workItem.DN = line;
				var workTag = AddWorkItem(workItem);

				m_mitaiEngine.RetrieveCall(workTag, m_mitaiCompletionCallback, primeLine, line, callID.ID.ToString());
				return workItem;
			}

			throw new InvalidOperationException(string.Format("Operation failed - Device is not monitored - DN:[{0}] Client:[{1}]", line, callingClient.RTClient.ConnectionDesc));
		}

		internal PendingWorkItem<IMiTAIReturn> SendCallbackMessage(SoftphoneClientProxy callingClient, string primeLine, string line, CallID callID, short clientMessageTag)
		{
			VerifyConnectionState();

			var workItem = new PendingWorkItem<IMiTAIReturn>(clientMessageTag);

			//Check to see if the extension is monitored.  The device will need to be monitored
			//to set forwarding information on.
			string deviceKey = PipeDelimitedFormatter.BuildDeviceKey(primeLine, line);
			MitaiMonitoredDevice monitoredDevice;
			if (m_dnToMonitorDeviceMap.TryGetValue(deviceKey, out monitoredDevice))
			{
				workItem.CallingDevice = callingClient;
				workItem.DN = line;
				var workTag = AddWorkItem(workItem);

				m_mitaiEngine.SendCallbackMessage(workTag, m_mitaiCompletionCallback, primeLine, line, callID.ID.ToString());
				return workItem;
			}

			throw new InvalidOperationException(string.Format("Operation failed - Device is not monitored - DN:[{0}] Client:[{1}]", line, callingClient.RTClient.ConnectionDesc));
		}

		internal PendingWorkItem<IMiTAIReturn> SendDigits(SoftphoneClientProxy callingClient, string primeLine, string line, string digits, short clientMessageTag)
		{
			VerifyConnectionState();

			var workItem = new PendingWorkItem<IMiTAIReturn>(clientMessageTag);

			//Check to see if the extension is monitored.  The device will need to be monitored
			//to set forwarding information on.
			string deviceKey = PipeDelimitedFormatter.BuildDeviceKey(primeLine, line);
			MitaiMonitoredDevice monitoredDevice;
			if (m_dnToMonitorDeviceMap.TryGetValue(deviceKey, out monitoredDevice))
			{
				workItem.CallingDevice = callingClient;
				workItem.DN = line;
				var workTag = AddWorkItem(workItem);

				m_mitaiEngine.OutpulseDigits(workTag, m_mitaiCompletionCallback, primeLine, line, digits);
				return workItem;
			}

			throw new InvalidOperationException(string.Format("Operation failed - Device is not monitored - DN:[{0}] Client:[{1}]", line, callingClient.RTClient.ConnectionDesc));
		}

		internal PendingWorkItem<IMiTAIReturn> SetAccountCode(SoftphoneClientProxy callingClient, string primeLine, string line, string AccountCode, CallID callID, short clientMessageTag)
		{
			VerifyConnectionState();

			var workItem = new PendingWorkItem<IMiTAIReturn>(clientMessageTag);

			//Check to see if the extension is monitored.  The device will need to be monitored
			//to set forwarding information on.
			string deviceKey = PipeDelimitedFormatter.BuildDeviceKey(primeLine, line);
			MitaiMonitoredDevice monitoredDevice;
			if (m_dnToMonitorDeviceMap.TryGetValue(deviceKey, out monitoredDevice))
			{
				workItem.CallingDevice = callingClient;
				workItem.DN = line;
				var workTag = AddWorkItem(workItem);

				m_mitaiEngine.SetAccountCode(workTag, m_mitaiCompletionCallback, primeLine, line, AccountCode, callID.ID.ToString());
				return workItem;
			}

			throw new InvalidOperationException(string.Format("Operation failed - Device is not monitored - DN:[{0}] Client:[{1}]", line, callingClient.RTClient.ConnectionDesc));
		}

		internal PendingWorkItem<IMiTAIReturn> SetACDLoginStatus(SoftphoneClientProxy callingClient, string line, string agentID, bool enable, short clientMessageTag, string pin)
		{
			VerifyConnectionState();

			var workItem = new PendingWorkItem<IMiTAIReturn>(clientMessageTag);

			string deviceKey = PipeDelimitedFormatter.BuildDeviceKey(line, line);
			MitaiMonitoredDevice monitoredDevice;
			if (m_dnToMonitorDeviceMap.TryGetValue(deviceKey, out monitoredDevice))
			{
				workItem.CallingDevice = callingClient;
				workItem.DN = line;
				var workTag = AddWorkItem(workItem);

				if (enable)
				{
					// A null PIN or the "@" marker selects login without a PIN.
					if (IsPinNull(pin))
					{
						m_mitaiEngine.AgentLogin(workTag, m_mitaiCompletionCallback, line, agentID);
					}
					else
					{
						m_mitaiEngine.AgentLoginWithPin(workTag, m_mitaiCompletionCallback, line, agentID, pin);
					}
				}
				else
				{
					m_mitaiEngine.AgentLogout(workTag, m_mitaiCompletionCallback, line, agentID);
				}

				return workItem;
			}

			throw new InvalidOperationException(string.Format("Operation failed - Device is not monitored - DN:[{0}] Client:[{1}]", line, callingClient.RTClient.ConnectionDesc));
		}

		/// <summary>
		/// Decides whether an agent login sends a PIN.
		/// </summary>
		private static bool IsPinNull(string pin)
		{
			// "@" is treated exactly like a missing PIN.
			return pin == "@" || pin == null;
		}

		internal PendingWorkItem<IMiTAIReturn> SetHotDskUsrLoginStatus(SoftphoneClientProxy callingClient, string line, string UserDN, string UserPin, bool enable, short clientMessageTag)
		{
			VerifyConnectionState();

			var workItem = new PendingWorkItem<IMiTAIReturn>(clientMessageTag);

			string deviceKey = PipeDelimitedFormatter.BuildDeviceKey(line, line);
			MitaiMonitoredDevice monitoredDevice;
			if (m_dnToMonitorDeviceMap.TryGetValue(deviceKey, out monitoredDevice))
			{
				workItem.CallingDevice = callingClient;
				workItem.DN = line;
				var workTag = AddWorkItem(workItem);

				if (enable)
				{
					m_mitaiEngine.HotDskUsrLogin(workTag, m_mitaiCompletionCallback, line, UserDN, UserPin);
				}
				else
				{
					m_mitaiEngine.HotDskUsrLogout(workTag, m_mitaiCompletionCallback, line, UserDN);
				}

				return workItem;
			}

			throw new InvalidOperationException(string.Format("Operation failed - Device is not monitored - DN:[{0}] Client:[{1}]", line, callingClient.RTClient.ConnectionDesc));
		}

		internal PendingWorkItem<IMiTAIReturn> SetExternalAgentLoginStatus(SoftphoneClientProxy callingClient, string line, string UserDN, bool enable, short clientMessageTag)
		{
			VerifyConnectionState();

			var workItem = new PendingWorkItem<IMiTAIReturn>(clientMessageTag);

			string deviceKey = PipeDelimitedFormatter.BuildDeviceKey(line, line);
			MitaiMonitoredDevice monitoredDevice;
			if (m_dnToMonitorDeviceMap.TryGetValue(deviceKey, out monitoredDevice))
			{
				workItem.CallingDevice = callingClient;
				workItem.DN = line;
				var workTag = AddWorkItem(workItem);

				if (enable)
				{
					m_mitaiEngine.ExternalAgentLogin(workTag, m_mitaiCompletionCallback, line, UserDN);
				}
				else
				{
					m_mitaiEngine.ExternalAgentLogout(workTag, m_mitaiCompletionCallback, line, UserDN);
				}

				return workItem;
			}

			throw new InvalidOperationException(string.Format("Operation failed - Device is not monitored - DN:[{0}] Client:[{1}]", line, callingClient.RTClient.ConnectionDesc));
		}

		internal PendingWorkItem<IMiTAIReturn> SetExternalHotDskUsrLoginStatus(SoftphoneClientProxy callingClient, string line, string UserDN, string UserPin, bool enable, short clientMessageTag)
		{
			VerifyConnectionState();

			var workItem = new PendingWorkItem<IMiTAIReturn>(clientMessageTag);

			string deviceKey = PipeDelimitedFormatter.BuildDeviceKey(line, line);
			MitaiMonitoredDevice monitoredDevice;
			if (m_dnToMonitorDeviceMap.TryGetValue(deviceKey, out monitoredDevice))
			{
				workItem.CallingDevice = callingClient;
				workItem.DN = line;
				var workTag = AddWorkItem(workItem);

				if (enable)
				{
					m_mitaiEngine.ExternalHotDskUsrLogin(workTag, m_mitaiCompletionCallback, line, UserDN, UserPin);
				}
				else
				{
					m_mitaiEngine.ExternalHotDskUsrLogout(workTag, m_mitaiCompletionCallback, line, UserDN);
				}

				return workItem;
			}

			throw new InvalidOperationException(string.Format("Operation failed - Device is not monitored - DN:[{0}] Client:[{1}]", line, callingClient.RTClient.ConnectionDesc));
		}

		internal PendingWorkItem<IMiTAIReturn> SetAutoAnswerStatus(SoftphoneClientProxy callingClient, string line, bool enable, short clientMessageTag)
		{
			VerifyConnectionState();

			var workItem = new PendingWorkItem<IMiTAIReturn>(clientMessageTag);

			string deviceKey = PipeDelimitedFormatter.BuildDeviceKey(line, line);
			MitaiMonitoredDevice monitoredDevice;
			if (m_dnToMonitorDeviceMap.TryGetValue(deviceKey, out monitoredDevice))
			{
				workItem.CallingDevice = callingClient;
				workItem.DN = line;
				var workTag = AddWorkItem(workItem);

				if (enable)
				{
					m_mitaiEngine.SetAutoAnswer(workTag, m_mitaiCompletionCallback, line);
				}
				else
				{
					m_mitaiEngine.RemoveAutoAnswer(workTag, m_mitaiCompletionCallback, line);
				}

				return workItem;
			}

			throw new InvalidOperationException(string.Format("Operation failed - Device is not monitored - DN:[{0}] Client:[{1}]", line, callingClient.RTClient.ConnectionDesc));
		}

		internal PendingWorkItem<IMiTAIReturn> SetCallMeBack(SoftphoneClientProxy callingClient, string primeLine, string line, CallID callID, short clientMessageTag)
		{
			VerifyConnectionState();

			var workItem = new PendingWorkItem<IMiTAIReturn>(clientMessageTag);

			//Check to see if the extension is monitored.  The device will need to be monitored
			//to set forwarding information on.
			string deviceKey = PipeDelimitedFormatter.BuildDeviceKey(primeLine, line);
			MitaiMonitoredDevice monitoredDevice;
			if (m_dnToMonitorDeviceMap.TryGetValue(deviceKey, out monitoredDevice))
			{
				workItem.CallingDevice = callingClient;
				workItem.DN = line;
				var workTag = AddWorkItem(workItem);

				m_mitaiEngine.SetCallMeBack(workTag, m_mitaiCompletionCallback, primeLine, line, callID.ID.ToString());
				return workItem;
			}

			throw new InvalidOperationException(string.Format("Operation failed - Device is not monitored - DN:[{0}] Client:[{1}]", line, callingClient.RTClient.ConnectionDesc));
		}

		internal PendingWorkItem<IMiTAIReturn> SetDNDStatus(SoftphoneClientProxy callingClient, string line, bool enable, short clientMessageTag)
		{
			VerifyConnectionState();

			var workItem = new PendingWorkItem<IMiTAIReturn>(clientMessageTag);

			string deviceKey = PipeDelimitedFormatter.BuildDeviceKey(line, line);
			MitaiMonitoredDevice monitoredDevice;
			if (m_dnToMonitorDeviceMap.TryGetValue(deviceKey, out monitoredDevice))
			{
				workItem.CallingDevice = callingClient;
				workItem.DN = line;
				var workTag = AddWorkItem(workItem);

				if (enable)
				{
					m_mitaiEngine.ExtnSetDND(workTag, m_mitaiCompletionCallback, line);
				}
				else
				{
					m_mitaiEngine.ExtnRemoveDND(workTag, m_mitaiCompletionCallback, line);
				}

				return workItem;
			}

			throw new InvalidOperationException(string.Format("Operation failed - Device is not monitored - DN:[{0}] Client:[{1}]", line, callingClient.RTClient.ConnectionDesc));
		}

		internal PendingWorkItem<IMiTAIReturn> SetQueueDNDStatus(SoftphoneClientProxy callingClient, string path, bool enable, short clientMessageTag)
		{
			VerifyConnectionState();

			var workItem = new PendingWorkItem<IMiTAIReturn>(clientMessageTag);

			string deviceKey = PipeDelimitedFormatter.BuildDeviceKey(path, path);
			MitaiMonitoredDevice monitoredDevice;
			if (m_dnToMonitorDeviceMap.TryGetValue(deviceKey, out monitoredDevice))
			{
				workItem.CallingDevice = callingClient;
				workItem.DN = path;
				var workTag = AddWorkItem(workItem);

				if (enable)
				{
					m_mitaiEngine.QueueSetDND(workTag, m_mitaiCompletionCallback, path);
				}
				else
				{
					m_mitaiEngine.QueueRemoveDND(workTag, m_mitaiCompletionCallback, path);
				}

				return workItem;
			}

			throw new InvalidOperationException(string.Format("Operation failed - Queue is not monitored - DN:[{0}] Client:[{1}]", path, callingClient.RTClient.ConnectionDesc));
		}

		internal PendingWorkItem<IMiTAIReturn> SetMKBStatus(SoftphoneClientProxy callingClient, string line, string mkbCode, bool enable, short clientMessageTag)
		{
			VerifyConnectionState();

			var workItem = new PendingWorkItem<IMiTAIReturn>(clientMessageTag);

			string deviceKey = PipeDelimitedFormatter.BuildDeviceKey(line, line);
			MitaiMonitoredDevice monitoredDevice;
			if (m_dnToMonitorDeviceMap.TryGetValue(deviceKey, out monitoredDevice))
			{
				workItem.CallingDevice = callingClient;
				workItem.DN = line;
				var workTag = AddWorkItem(workItem);

				if (enable)
				{
					// mkbCode must be a decimal integer. int.Parse throws otherwise, and the work
					// item registered above is then left without a command sent.
					m_mitaiEngine.ExtnSetMKB(workTag, m_mitaiCompletionCallback, line, int.Parse(mkbCode));
				}
				else
				{
					m_mitaiEngine.ExtnRemoveMKB(workTag, m_mitaiCompletionCallback, line);
				}

				return workItem;
			}

			throw new InvalidOperationException(string.Format("Operation failed - Device is not monitored - DN:[{0}] Client:[{1}]", line, callingClient.RTClient.ConnectionDesc));
		}

		internal PendingWorkItem<IMiTAIReturn> SplitConferenceCall(SoftphoneClientProxy callingClient, string primeLine, string line, CallID callID, short clientMessageTag)
		{
			VerifyConnectionState();

			var workItem = new PendingWorkItem<IMiTAIReturn>(clientMessageTag);

			//Check to see if the extension is monitored.  The device will need to be monitored
			//to set forwarding information on.
			string deviceKey = PipeDelimitedFormatter.BuildDeviceKey(primeLine, line);
			MitaiMonitoredDevice monitoredDevice;
			if (m_dnToMonitorDeviceMap.TryGetValue(deviceKey, out monitoredDevice))
			{
				workItem.CallingDevice = callingClient;
				workItem.DN = line;
				var workTag = AddWorkItem(workItem);

				m_mitaiEngine.SplitConferenceCall(workTag, m_mitaiCompletionCallback, primeLine, line, callID.ID.ToString());
				return workItem;
			}

			throw new InvalidOperationException(string.Format("Operation failed - Device is not monitored - DN:[{0}] Client:[{1}]", line, callingClient.RTClient.ConnectionDesc));
		}

		internal PendingWorkItem<IMiTAIReturn> TradeCall(SoftphoneClientProxy callingClient, string primeLine, string line, short clientMessageTag)
		{
			VerifyConnectionState();

			var workItem = new PendingWorkItem<IMiTAIReturn>(clientMessageTag);

			//Check to see if the extension is monitored.  The device will need to be monitored
			//to set forwarding information on.
			string deviceKey = PipeDelimitedFormatter.BuildDeviceKey(primeLine, line);
			MitaiMonitoredDevice monitoredDevice;
			if (m_dnToMonitorDeviceMap.TryGetValue(deviceKey, out monitoredDevice))
			{
				workItem.CallingDevice = callingClient;
				workItem.DN = line;
				var workTag = AddWorkItem(workItem);

				m_mitaiEngine.TradeCall(workTag, m_mitaiCompletionCallback, primeLine, line);
				return workItem;
			}

			throw new InvalidOperationException(string.Format("Operation failed - Device is not monitored - DN:[{0}] Client:[{1}]", line, callingClient.RTClient.ConnectionDesc));
		}

		internal PendingWorkItem<IMiTAIReturn> AgentJoinGroups(SoftphoneClientProxy callingClient, string agentId, string[] groups, short clientMessageTag)
		{
			VerifyConnectionState();

			var workItem = new PendingWorkItem<IMiTAIReturn>(clientMessageTag);

			// Agent group commands look up the agent ID as if it were a monitored device DN.
			string deviceKey = PipeDelimitedFormatter.BuildDeviceKey(agentId, agentId);
			MitaiMonitoredDevice monitoredDevice;
			if (m_dnToMonitorDeviceMap.TryGetValue(deviceKey, out monitoredDevice))
			{
				workItem.CallingDevice = callingClient;
				workItem.DN = agentId;
				var workTag = AddWorkItem(workItem);

				// An empty string is passed as the last argument on every group command.
				m_mitaiEngine.AgentJoinGroups(workTag, m_mitaiCompletionCallback, agentId, groups, "");
				return workItem;
			}

			throw new InvalidOperationException(string.Format("Operation failed - Device is not monitored - DN:[{0}] Client:[{1}]", agentId, callingClient.RTClient.ConnectionDesc));
		}

		internal PendingWorkItem<IMiTAIReturn> AgentJoinAllGroups(SoftphoneClientProxy callingClient, string agentId, short clientMessageTag)
		{
			VerifyConnectionState();

			var workItem = new PendingWorkItem<IMiTAIReturn>(clientMessageTag);

			string deviceKey = PipeDelimitedFormatter.BuildDeviceKey(agentId, agentId);
			MitaiMonitoredDevice monitoredDevice;
			if (m_dnToMonitorDeviceMap.TryGetValue(deviceKey, out monitoredDevice))
			{
				workItem.CallingDevice = callingClient;
				workItem.DN = agentId;
				var workTag = AddWorkItem(workItem);

				m_mitaiEngine.AgentJoinAllGroups(workTag, m_mitaiCompletionCallback, agentId, "");
				return workItem;
			}

			throw new InvalidOperationException(string.Format("Operation failed - Device is not monitored - DN:[{0}] Client:[{1}]", agentId, callingClient.RTClient.ConnectionDesc));
		}

		internal PendingWorkItem<IMiTAIReturn> AgentLeaveGroups(SoftphoneClientProxy callingClient, string agentId, string[] groups, short clientMessageTag)
		{
			VerifyConnectionState();

			var workItem = new PendingWorkItem<IMiTAIReturn>(clientMessageTag);

			string deviceKey = PipeDelimitedFormatter.BuildDeviceKey(agentId, agentId);
			MitaiMonitoredDevice monitoredDevice;
			if (m_dnToMonitorDeviceMap.TryGetValue(deviceKey, out monitoredDevice))
			{
				workItem.CallingDevice = callingClient;
				workItem.DN = agentId;
				var workTag = AddWorkItem(workItem);

				m_mitaiEngine.AgentLeaveGroups(workTag, m_mitaiCompletionCallback, agentId, groups, "");
				return workItem;
			}

			throw new InvalidOperationException(string.Format("Operation failed - Device is not monitored - DN:[{0}] Client:[{1}]", agentId, callingClient.RTClient.ConnectionDesc));
		}

		internal PendingWorkItem<IMiTAIReturn> AgentLeaveAllGroups(SoftphoneClientProxy callingClient, string agentId, short clientMessageTag)
		{
			VerifyConnectionState();

			var workItem = new PendingWorkItem<IMiTAIReturn>(clientMessageTag);

			string deviceKey = PipeDelimitedFormatter.BuildDeviceKey(agentId, agentId);
			MitaiMonitoredDevice monitoredDevice;
			if (m_dnToMonitorDeviceMap.TryGetValue(deviceKey, out monitoredDevice))
			{
				workItem.CallingDevice = callingClient;
				workItem.DN = agentId;
				var workTag = AddWorkItem(workItem);

				m_mitaiEngine.AgentLeaveAllGroups(workTag, m_mitaiCompletionCallback, agentId, "");
				return workItem;
			}

			throw new InvalidOperationException(string.Format("Operation failed - Device is not monitored - DN:[{0}] Client:[{1}]", agentId, callingClient.RTClient.ConnectionDesc));
		}

		internal PendingWorkItem<IMiTAIReturn> TransferCall(SoftphoneClientProxy callingClient, string primeLine, string line, CallID callID, short clientMessageTag)
		{
			VerifyConnectionState();

			var workItem = new PendingWorkItem<IMiTAIReturn>(clientMessageTag);
			//Check to see if the extension is monitored.  The device will need to be monitored
			//to set forwarding information on.
			string deviceKey = PipeDelimitedFormatter.BuildDeviceKey(primeLine, line);
			MitaiMonitoredDevice monitoredDevice;
			if (m_dnToMonitorDeviceMap.TryGetValue(deviceKey, out monitoredDevice))
			{
				workItem.CallingDevice = callingClient;
				workItem.DN = line;
				var workTag = AddWorkItem(workItem);

				m_mitaiEngine.TransferCall(workTag, m_mitaiCompletionCallback, primeLine, line, callID.ID.ToString());
				return workItem;
			}

			throw new InvalidOperationException(string.Format("Operation failed - Device is not monitored - DN:[{0}] Client:[{1}]", line, callingClient.RTClient.ConnectionDesc));
		}

		internal PendingWorkItem<IMiTAIReturn> CancelReseizeTimer(SoftphoneClientProxy callingClient, string line, short clientMessageTag)
		{
			VerifyConnectionState();

			var workItem = new PendingWorkItem<IMiTAIReturn>(clientMessageTag);
			//Check to see if the extension is monitored.  The device will need to be monitored
			//to set forwarding information on.
			string deviceKey = PipeDelimitedFormatter.BuildDeviceKey(line, line);
			MitaiMonitoredDevice monitoredDevice;
			if (m_dnToMonitorDeviceMap.TryGetValue(deviceKey, out monitoredDevice))
			{
				workItem.CallingDevice = callingClient;
				workItem.DN = line;
				var workTag = AddWorkItem(workItem);

				m_mitaiEngine.CancelReseizeTimer(workTag, m_mitaiCompletionCallback, line);
				return workItem;
			}

			throw new InvalidOperationException(string.Format("Operation failed - Device is not monitored - DN:[{0}] Client:[{1}]", line, callingClient.RTClient.ConnectionDesc));
		}

		internal PendingWorkItem<IMiTAIReturn> HotDskUsrPinTest(SoftphoneClientProxy callingClient, string line, string UserDN, string UserPin, bool enable, short clientMessageTag)
		{
			VerifyConnectionState();

			var workItem = new PendingWorkItem<IMiTAIReturn>(clientMessageTag);

			string deviceKey = PipeDelimitedFormatter.BuildDeviceKey(line, line);
			MitaiMonitoredDevice monitoredDevice;
			if (m_dnToMonitorDeviceMap.TryGetValue(deviceKey, out monitoredDevice))
			{
				workItem.CallingDevice = callingClient;
				workItem.DN = line;
				var workTag = AddWorkItem(workItem);
				m_mitaiEngine.HotDeskPinTest(workTag, m_mitaiCompletionCallback, line, UserDN, UserPin);
				return workItem;
			}

			throw new InvalidOperationException(string.Format("Operation failed - Device is not monitored - DN:[{0}] Client:[{1}]", line, callingClient.RTClient.ConnectionDesc));
		}

		private void InitClockUpdaterThread()
		{
			m_clockUpdaterThread = new Thread(this.ClockUpdaterThreadProc);
			m_clockUpdaterThread.Name = "Mitai clock updater thread";
			// A background thread, so it never keeps the process alive on shutdown.
			m_clockUpdaterThread.IsBackground = true;
			m_clockUpdaterThread.Start();
		}

		/// <summary>
		/// Set the time on the MITAI box every second based on the master clock
		/// </summary>
		private void ClockUpdaterThreadProc()
		{
			// The flag is read without synchronisation and is cleared only by Close. Once cleared,
			// this thread ends and is not restarted for this instance.
			while (m_runClockUpdater)
			{
				try
				{
					if (m_mitaiEngine != null && m_mitaiEngine.IsOpen)
					{
						// Only the time of day is sent, once per second, and only while the link
						// is open. Failures are logged and the loop continues on the next pass.
						m_mitaiEngine.SetClock(DateTime.Now.TimeOfDay);
					}
				}
				catch (Exception ex)
				{
					// Note: async options cannot be changed here and need to be changed in the calling function
					Logger.Log(ex);
				}

				Thread.Sleep(1000);
			}
		}

		private void VerifyConnectionState()
		{
			// Only Online is accepted. Reconnecting and Offline both reject commands with
			// InvalidOperationException.
			if (m_connectionState != CallControlConnectionState.Online)
			{
				string errorMessage = string.Format("Cannot perform operation unless connection is online - Current State:[{0}]", m_connectionState);
				throw new InvalidOperationException(errorMessage);
			}
		}

		private void ReadIdleTime()
		{
			try
			{
				var idleTimeStr = ConfigurationManager.AppSettings["MaxIdleMitaiMonitorDays"];
				int idleTime;
				// A missing or non-integer setting keeps the 17-day default from the field
				// initializer.
				if (!string.IsNullOrEmpty(idleTimeStr) && Int32.TryParse(idleTimeStr, out idleTime))
				{
					// A negative value means "remove monitors as soon as the last client leaves".
					// For example, -1 sets the immediate-removal flag and a 0-day idle time, so
					// the idle audit also treats every listener-free device as stale.
					if (idleTime < 0)
					{
						m_shouldKillMonitorsImmediately = true; //KILL THEM
						idleTime = 0;
					}

					MaxIdleDuration = TimeSpan.FromDays(idleTime);
				}
			}
			catch (Exception)
			{
				// FromDays throws for values beyond the TimeSpan range; the default is restored
				// then.
				MaxIdleDuration = TimeSpan.FromDays(17);
			}

			Logger.Log(Level.Info, "Idle MiTAI monitors will be recycled after {0} days", MaxIdleDuration.Days);
		}

		private PendingWorkItem<IMiTAIReturn> GetWorkItem(Guid tag)
		{
			string methodName = "MitaiCallControlNode - GetWorkItem";

			try
			{
				m_workItemCollectionLock.AcquireReaderLock(DefaultLockTimeout);
				PendingWorkItem<IMiTAIReturn> workItem;
				if (!m_tagToPendingOperationMap.TryGetValue(tag, out workItem))
				{
					Logger.Log(Level.Warn, methodName + " WorkItem not found - Tag:[{0}]  TotalItems:[{1}]", tag, m_tagToPendingOperationMap.Count);
				}
				// Returns null when the tag is unknown, for example when the node was closed and
				// the map cleared before the gateway replied.
				return workItem;
			}
			catch (ApplicationException exception)
			{
				Logger.Log(Level.Error, "Unable to add work item {0} on node {1}: {2}", tag, this.NodeID, exception.Message);
			}
			finally
			{
				if (m_workItemCollectionLock.IsReaderLockHeld)
				{
					m_workItemCollectionLock.ReleaseReaderLock();
				}
			}

			return null;
		}

		/// <summary>
		/// Add a work item to the local list
		/// </summary>
		private Guid AddWorkItem(PendingWorkItem<IMiTAIReturn> workItem)
		{
			try
			{
				// Each request gets a fresh Guid so completions can be matched to their request
				// without collisions.
				var tag = Guid.NewGuid();
				m_workItemCollectionLock.AcquireWriterLock(DefaultLockTimeout);
				m_tagToPendingOperationMap.Add(tag, workItem);
				return tag;
			}
			catch (ApplicationException exception)
			{
				Logger.Log(Level.Error, "Unable to add work item {0} for DN {1} on node {2}: {3}", workItem.ClientMessageTag, workItem.DN, this.NodeID, exception.Message);
				// On a lock timeout Guid.Empty is returned, and the command is still sent with
				// that tag. Its completion will then find no work item.
				return Guid.Empty;
			}
			finally
			{
				if (m_workItemCollectionLock.IsWriterLockHeld)
				{
					m_workItemCollectionLock.ReleaseWriterLock();
				}
			}
		}

		/// <summary>
		/// Remove a work item form the local list
		/// </summary>
		private void RemoveWorkItem(Guid tag)
		{
			string methodName = "MitaiCallControlNode - RemoveWorkItem";

			try
			{
				m_workItemCollectionLock.AcquireWriterLock(DefaultLockTimeout);
				PendingWorkItem<IMiTAIReturn> workItem;
				if (m_tagToPendingOperationMap.TryGetValue(tag, out workItem))
				{
					m_tagToPendingOperationMap.Remove(tag);
				}
				else
				{
					Logger.Log(Level.Warn, methodName + " WorkItem not found - Tag:[{0}] TotalItems:[{1}]", tag, m_tagToPendingOperationMap.Count);
				}
			}
			catch (ApplicationException exception)
			{
				Logger.Log(Level.Error, "Unable to remove work item {0} on node {1}: {2}", tag, this.NodeID, exception.Message);
			}
			finally
			{
				if (m_workItemCollectionLock.IsWriterLockHeld)
				{
					m_workItemCollectionLock.ReleaseWriterLock();
				}
			}
		}

		private MitaiMonitoredDevice GetMonitoredDevice(String dn)
		{
			try
			{
				m_phoneDeviceCollectionLock.AcquireReaderLock(DefaultLockTimeout);
				MitaiMonitoredDevice monitoredDevice;
				m_dnToMonitorDeviceMap.TryGetValue(dn, out monitoredDevice);
				return monitoredDevice;
			}
			catch (ApplicationException exception)
			{
				Logger.Log(Level.Error, "Unable to find monitored device {0}-{1}: {2} - {3}", this.NodeID, dn, exception.Message, exception.StackTrace);
			}
			finally
			{
				if (m_phoneDeviceCollectionLock.IsReaderLockHeld)
				{
					m_phoneDeviceCollectionLock.ReleaseReaderLock();
				}
			}
			return null;
		}

		private void AddMonitoredDevice(MitaiMonitoredDevice device)
		{
			string methodName = "MitaiCallControlNode - AddMonitoredDevice";
			// A null device or a device without lines is rejected before the lock is taken. An
			// empty prime line is also rejected, but a null prime line is not caught by this
			// check.
			if (device == null)
			{
				throw new ArgumentException("Cannot add monitored device - Device is invalid");
			}
			if (device.Lines == null || device.PrimeLine == string.Empty)
			{
				throw new ArgumentException("Cannot add monitored device - Prime DN is invalid");
			}

			try
			{
				m_phoneDeviceCollectionLock.AcquireWriterLock(DefaultLockTimeout);

				//Check to see if the phone number is already in the unique monitored unique devices list
				//if it doesn't exist, add the device to the list
				if (!m_uniqueMonitorDeviceMap.ContainsKey(device.PrimeLine))
				{
					m_uniqueMonitorDeviceMap.Add(device.PrimeLine, device);

					//Now add it to a list/dictionary ofall monitored devices.  This will ensure that
					//all events we get from the gateway will have the synchronous CallControlNode.  This
					//list is needed since multiple devices can be monitored on the same phone.
					//EX:  A call center agent can be at phone 1001, however, it and the phone may
					//be monitored by two or more callcontrol clients.

					for (int i = 0; i != device.Lines.Length; ++i)
					{
						// First add to the device map with a key of the device and line
						string deviceKey = PipeDelimitedFormatter.BuildDeviceKey(device.PrimeLine, device.Lines[i].Key);
						if (!m_dnToMonitorDeviceMap.ContainsKey(deviceKey))
						{
							m_dnToMonitorDeviceMap.Add(deviceKey, device);
						}
					}
				}
				else
				{
					string errorMessage = string.Format("DN already found in unique device map - DN:[{0}]", device.PrimeLine);
					Logger.Log(Level.Warn, methodName + " " + errorMessage);
				}
			}
			catch (ApplicationException exception)
			{
				Logger.Log(Level.Error, "Unable to add monitored device {0}-{1}: {2} - {3}", this.NodeID, device.PrimeLine, exception.Message, exception.StackTrace);
			}
			finally
			{
				if (m_phoneDeviceCollectionLock.IsWriterLockHeld)
				{
					m_phoneDeviceCollectionLock.ReleaseWriterLock();
				}
			}
		}

		/// <summary>
		/// Remove a softphone monitor from the internal device list
		/// </summary>
		private void RemoveMonitoredDevice(string deviceKey)
		{
			string methodName = "MitaiCallControlNode - RemoveMonitoredDevice";
			// Only the empty string is rejected here; null is not checked.
			if (deviceKey == string.Empty)
			{
				throw new ArgumentException("Cannot remove monitored device - DN was not provided");
			}

			try
			{
				m_phoneDeviceCollectionLock.AcquireWriterLock(DefaultLockTimeout);

				MitaiMonitoredDevice device;

				//Check to see if the phone number is already in the monitored list
				if (m_dnToMonitorDeviceMap.TryGetValue(deviceKey, out device))
				{
					m_dnToMonitorDeviceMap.Remove(deviceKey);

					// Remove from the unique device map
					if (m_uniqueMonitorDeviceMap.ContainsKey(device.PrimeLine))
					{
						m_uniqueMonitorDeviceMap.Remove(device.PrimeLine);
					}
				}
				else
				{
					string errorMessage = string.Format("Cannot remove monitored device, does not exist - DN:[{0}]", deviceKey);
					Logger.Log(Level.Warn, methodName + " " + errorMessage);
				}
			}
			catch (ApplicationException exception)
			{
				Logger.Log(Level.Error, "Unable to remove monitored device {0}-{1}: {2} - {3}", this.NodeID, deviceKey, exception.Message, exception.StackTrace);
			}
			finally
			{
				if (m_phoneDeviceCollectionLock.IsWriterLockHeld)
				{
					m_phoneDeviceCollectionLock.ReleaseWriterLock();
				}
			}
		}

		private void HandleWorkItemComplete(PendingWorkItem<IMiTAIReturn> workItem)
		{
			// ReturnValue is dereferenced here before the null checks inside the cases, so those
			// checks only matter if ReturnType succeeded.
			MitaiReturnType type = workItem.ReturnValue.ReturnType;
			switch (type)
			{
				case MitaiReturnType.PhoneMonitorReturn:
					try
					{
						// A failed monitor throws inside try. The finally block still discards the
						// DN's event buffer, and the caller's finally still reports the failure to
						// the client.
						if (workItem.ReturnValue == null || workItem.ReturnValue.ReturnCode != 0)
						{
							string errorMessage = "Cannot add phone monitor - DN:[{0}] ReturnCode:[{1}]";
							throw new Exception(string.Format(errorMessage, workItem.DN, (workItem.ReturnValue != null ? ((MITAI_RETURN_CODE)workItem.ReturnValue.ReturnCode).ToString() : "null")));
						}

						var phoneMonitorReturn = (MiTAIEngine.PhoneMonitorReturn)workItem.ReturnValue;
						Dictionary<string, object> uniqueLineMap = new Dictionary<string, object>();
						List<KeyValuePair<string, int>> uniqueList = new List<KeyValuePair<string, int>>();
						// The gateway may repeat a line. Only the first entry for each line key is
						// kept. Example: keys 1001, 1002, 1001 become 1001, 1002.
						for (int i = 0; i != phoneMonitorReturn.LineInfo.Length; ++i)
						{
							string subLine = phoneMonitorReturn.LineInfo[i].Key;
							if (!uniqueLineMap.ContainsKey(subLine))
							{
								uniqueLineMap.Add(subLine, null);
								uniqueList.Add(phoneMonitorReturn.LineInfo[i]);
							}
						}

						//Set the newly added unique device list back on the pending op
						phoneMonitorReturn.LineInfo = uniqueList.ToArray();

						MitaiMonitoredDevice device = new MitaiMonitoredDevice(this, this.NodeID);
						device.Lines = phoneMonitorReturn.LineInfo;

						//Associate the monitored device completion callback request with the calling sofphone client for callback
						//when our local monitored device is deleted (when the client disconnects or something)
						device.AddSoftphoneClientProxy(workItem.CallingDevice);
						// The client and the device reference each other, so either side can later
						// detach the other when a client disconnects or a monitor is dropped.
						workItem.CallingDevice.AddMonitoredDevice(device);
						// The device must be in the maps before the buffered events are replayed.
						// Otherwise new events arriving meanwhile would go to a buffer instead of
						// straight to the device, and could be delivered out of order.
						AddMonitoredDevice(device);
						SendBufferedMessages(device);
					}
					finally
					{
						lock (m_dnToEventBufferMap)
						{
							// The buffer is keyed by the DN the client asked for.
							// SendBufferedMessages usually removes it already under the prime
							// line, so this clears what is left, including after a failure.
							if (m_dnToEventBufferMap.ContainsKey(workItem.DN))
							{
								m_dnToEventBufferMap.Remove(workItem.DN);
							}
						}
					}
					break;

				case MitaiReturnType.QueueMonitorReturn:
					try
					{
						if (workItem.ReturnValue == null || workItem.ReturnValue.ReturnCode != 0)
						{
							string errorMessage = "Cannot add Queue monitor - DN:[{0}] ReturnCode:[{1}]";
							throw new Exception(string.Format(errorMessage, workItem.DN, (workItem.ReturnValue != null ? ((MITAI_RETURN_CODE)workItem.ReturnValue.ReturnCode).ToString() : "null")));
						}

						MiTAIEngine.QueueMonitorReturn queueMonitorReturn = (MiTAIEngine.QueueMonitorReturn)workItem.ReturnValue;
						Dictionary<string, object> uniqueMap = new Dictionary<string, object>();
						List<KeyValuePair<string, int>> uniqueList = new List<KeyValuePair<string, int>>();
						for (int i = 0; i != queueMonitorReturn.LineInfo.Length; ++i)
						{
							string line = queueMonitorReturn.LineInfo[i].Key;
							if (!uniqueMap.ContainsKey(line))
							{
								uniqueMap.Add(line, null);
								uniqueList.Add(queueMonitorReturn.LineInfo[i]);
							}
						}

						//Set the newly added unique device list back on the pending op
						queueMonitorReturn.LineInfo = uniqueList.ToArray();

						MitaiMonitoredDevice device = new MitaiMonitoredDevice(this, this.NodeID);
						device.Lines = queueMonitorReturn.LineInfo;

						//Associate the monitored device completion callback request with the calling sofphone client for callback
						//when our local monitored device is deleted (when the client disconnects or something)
						device.AddSoftphoneClientProxy(workItem.CallingDevice);
						workItem.CallingDevice.AddMonitoredDevice(device);
						AddMonitoredDevice(device);
						SendBufferedMessages(device);
					}
					finally
					{
						lock (m_dnToEventBufferMap)
						{
							if (m_dnToEventBufferMap.ContainsKey(workItem.DN))
							{
								m_dnToEventBufferMap.Remove(workItem.DN);
							}
						}
					}
					break;

				case MitaiReturnType.RemoveLineMonitorReturn:
					{
						// The cast happens before the null check, so the check below only guards
						// the log message.
						var removeMonitorReturn = (MiTAIEngine.RemoveMonitorReturn)workItem.ReturnValue;

						if (workItem.ReturnValue == null || workItem.ReturnValue.ReturnCode != 0)
						{
							Logger.Log(Level.Error, "MitaiCallControlNode - HandleWorkItemComplete Cannot remove extension/line monitor - ReturnCode:[{0}]", (workItem.ReturnValue != null ? workItem.ReturnValue.ReturnCode.ToString() : "null"));
						}

						// The local entry is removed whatever the gateway returned, so local state
						// never keeps a monitor the gateway refused to remove.
						string deviceKey = PipeDelimitedFormatter.BuildDeviceKey(removeMonitorReturn.PrimeDN, removeMonitorReturn.DN);
						RemoveMonitoredDevice(deviceKey);
						break;
					}
			}
		}

		/// <summary>
		/// Send buffered monitor messages to client (if any)
		/// </summary>
		private void SendBufferedMessages(MitaiMonitoredDevice monitoredDevice)
		{
			string[] callControlEvents = null;
			lock (m_dnToEventBufferMap)
			{
				Queue<string> eventBuffer;
				// The buffer is taken and removed in one locked step. Events arriving after that
				// point find the device in the maps instead of being queued, so none are replayed
				// twice.
				if (m_dnToEventBufferMap.TryGetValue(monitoredDevice.PrimeLine, out eventBuffer))
				{
					callControlEvents = eventBuffer.ToArray();
					eventBuffer.Clear();
					m_dnToEventBufferMap.Remove(monitoredDevice.PrimeLine);
				}
			}

			if (callControlEvents != null)
			{
				// Replay happens outside the buffer lock so that device handlers do not run while
				// the lock is held.
				for (int i = 0; i != callControlEvents.Length; ++i)
				{
					monitoredDevice.HandleCallControlEvent(callControlEvents[i]);
				}
			}
		}

		/// <summary>
		/// Send a call control event to a particular registered phone
		/// </summary>
		/// <param name="callControlEvent">Serialized call control event</param>
		private void SendEventToClient(string callControlEvent)
		{
			//We use the event header to figure out who is being served the event.  This will allow us
			//to figure out which client to serve the events up to.  The calling device in this session
			//is the monitored device (TSAPI) concept - however we track our object CallControlEvents so that
			//interested clients can subscribe to any call changes on different monitored devices.
			CallControlEventHeader eventHeader = PipeDelimitedFormatter.DesearializeHeader(callControlEvent);

			//Now check our monitored device list.  If we are already monitoring this (and communicating
			//to the callocntrol client)
			MitaiMonitoredDevice monitoredDevice = this.GetMonitoredDevice(PipeDelimitedFormatter.BuildDeviceKey(eventHeader.DN, eventHeader.LineDN));
			if (monitoredDevice != null)
			{ 
				monitoredDevice.HandleCallControlEvent(callControlEvent);
			}
			else
			{
				// This is a bit naughty, sending each event on every line, but if done correctly, the client only receives one
				// event, and we need both DN and Line number to determine correctly, so...

				//Since we are already syncing this mitai device (node) to a particular softphone client, we
				//can just push the event back to the softphone client.
				lock (m_dnToEventBufferMap)
				{
					Queue<string> eventBuffer;
					// Events for an unknown device are kept only while a monitor for that DN is
					// pending, that is, while AddMonitor has created a buffer. Otherwise they are
					// dropped.
					if (m_dnToEventBufferMap.TryGetValue(eventHeader.DN, out eventBuffer))
					{
						eventBuffer.Enqueue(callControlEvent);
					}
				}
			}
		}


		private void mitaiDummyEventCallbackHandler( string str )
		{
			// Do nothing - It's a placeholder
		}

		private void mitaiDummyCompletionCallBackhandler( IMiTAIReturn miTAIReturn )
		{
			// Do nothing - It's a placeholder
		}

		/// <summary>
		/// Description:  Handles the reconnect to mitai logic from a callback thread
		/// </summary>
		private void ReconnectHandler()
		{
			string MethodName = "MitaiCallControlNode - ReconnectHandler";

			while (m_connectionState == CallControlConnectionState.Reconnecting)
			{

				try
				{
					// The local bind address is static on the engine type and is set only once, by
					// whichever node connects first with an address configured.
					if(!string.IsNullOrEmpty(this.LocalIPAddress) && !MiTAIEngine.IsLocalIPAddressSet)
					{
						MiTAIEngine.LocalIPAddress = this.LocalIPAddress;
					}

					if (m_mitaiEngine.Connect(m_mitaiIP))
					{
						// Online is set before listeners are told, so a handler reacting to the
						// event can issue commands at once.
						m_connectionState = CallControlConnectionState.Online;
						if (null != m_connectionStatusChanged)
						{
							m_connectionStatusChanged(this, new ConnectionStatusEventArgs(CallControlConnectionState.Online, "Softphone Node connection online"));
						}
						// Setting the signal before break makes the WaitOne in finally return
						// immediately, because the auto-reset event is consumed there instead of
						// delaying the return by a minute.
						m_reconnectSignal.Set();
						break;
					}
				}
				finally
				{
					// Waits one minute between attempts. Close sets the signal to end the wait
					// early, after which the loop condition sees Offline. A failed Connect that
					// throws still waits, then the exception leaves the loop and is logged by the
					// EndInvoke callback.
					m_reconnectSignal.WaitOne(TimeSpan.FromMinutes(DefaultReconnectDelayMins), false);
				}
			}

			// Reaching here without Online means Close moved the state to Offline during a
			// reconnect.
			if (m_connectionState != CallControlConnectionState.Online)
			{
				Logger.Log(Level.Info, MethodName + " Reconnect cancelled");
			}
		}

		/// <summary>
		/// Description:  Handler for all monitor and request related callbacks from mitai engine
		/// </summary>
		private void MitaiCompletionCallbackHandler(IMiTAIReturn mitaiReturn)
		{
			string MethodName = "MitaiCallControlNode - MitaiCompletionCallbackHandler";

			try
			{
				// An unknown tag returns null and the reply is dropped silently, apart from the
				// warning in GetWorkItem.
				PendingWorkItem<IMiTAIReturn> workItem = GetWorkItem(mitaiReturn.Tag);

				if (workItem != null)
				{
					try
					{
						//Set the return value and flag the work item as complete
						workItem.ReturnValue = mitaiReturn;
						// The work item is marked complete and removed before the type-specific
						// handling, so a failure there cannot leave it pending.
						workItem.SetComplete();

						//Remove the work item from our local list of pending work items
						RemoveWorkItem(mitaiReturn.Tag);

						//Give the pending operation to our synchronous local work item handler - this will determine how to interrupt
						//on the return data (add monitor requires special handling), and then it will handle the associated callback 
						//to the requester (a call control client)
						HandleWorkItemComplete(workItem);
					}
					finally
					{
						// The client is always told of the outcome, even when
						// HandleWorkItemComplete threw, so no client request is left waiting.
						workItem.CallingDevice.HandleWorkItemComplete(workItem, this.NodeID);

						if (workItem.ReturnValue.ReturnCode != 0)
						{
							MITAI_RETURN_CODE returnCodeEnum = (MITAI_RETURN_CODE)workItem.ReturnValue.ReturnCode;

							Logger.Log(Level.Error, MethodName + " Mitai command failed - Client:[{0}] ClientTag:[{1}] DN:[{4}] ReturnType:[{2}] ReturnCode:[{3}]",
								workItem.CallingDevice.RTClient.ConnectionDesc, workItem.ClientMessageTag, workItem.ReturnValue.ReturnType, returnCodeEnum, workItem.DN);

							// Only non-zero return codes feed the gateway alarm tracking.
							UpdateMitaiAlarms(returnCodeEnum);
						}
					}
				}
			}
			catch (Exception exception)
			{
				string errorMessage = string.Format("Could not handle completion callback - ReturnType:[{0}] Tag:[{1}]\r\n{2}", mitaiReturn.ReturnType, mitaiReturn.Tag, exception);
				Logger.Log(Level.Error, MethodName + " " + errorMessage);
			}
		}
		void UpdateMitaiAlarms(MITAI_RETURN_CODE aReturnCode)
		{
			if (null != m_mitaiEngine.MiTAIPerfMonitor)
				m_mitaiEngine.MiTAIPerfMonitor.UpdateMitaiAlarms(aReturnCode);
		}

		/// <summary>
		/// Description:  Handler for all monitor event callback events from mitai engine
		/// </summary>
		private void MitaiEventCallbackHandler(string mitaiEvent)
		{
			string MethodName = "MitaiCallControlNode - MitaiEventCallbackHandler";

			//There are a couple types of mitai events we should filter out early in this
			//process - ident codes and stuff aren't needed at all past this point - so ignore
			//those event types
			if (PipeDelimitedFormatter.IsCallControlEvent(mitaiEvent))
			{
				try
				{
					SendEventToClient(mitaiEvent);
				}
				catch (Exception exception)
				{
					string errorMessage = string.Format("Error handling Mitai Event - Node:[{0}] Event:[{1}]\r\n{2}", m_mitaiIP, mitaiEvent, exception);
					Logger.Log(Level.Error, MethodName + " " + errorMessage);
				}
			}
		}

		/// <summary>
		/// Description:  Handler for connection dropped events from mitai engine
		/// </summary>
		private void m_mitaiEngine_ConnectionDropped(object sender, EventArgs e)
		{
			string methodName = "MitaiCallControlNode - m_mitaiEngine_ConnectionDropped";
			// The handler is read once into a local so the null check and the call use the same
			// delegate even if subscribers change in between.
			EventHandler<ConnectionStatusEventArgs> connectionStatusHandler = this.m_connectionStatusChanged;

			// Offline here means Close caused the drop, so listeners are told Offline and no
			// reconnect is started. Any other state is treated as an unexpected loss.
			if (m_connectionState != CallControlConnectionState.Offline)
			{
				string errorMessage = string.Format("Softphone Node disconnected - Node:[{0}] - Attempting to reconnect...", this.m_mitaiIP);
				Logger.Log(Level.Error, methodName + " " + errorMessage);

				//Tell the Softphone Clients that we are attempting to reconnect
				try
				{
					m_phoneDeviceCollectionLock.AcquireReaderLock(DefaultLockTimeout);

					foreach (MitaiMonitoredDevice monitoredDevice in m_uniqueMonitorDeviceMap.Values)
					{
						// Clients hear Reconnecting before the node changes its own state, and
						// their monitored devices are kept for when the link returns.
						monitoredDevice.SendConnectionState(CallControlConnectionState.Reconnecting);
					}

				}
				catch (ApplicationException exception)
				{
					Logger.Log(Level.Error, "Unexpected error while notifying of dropped connection on node {0}: {1} - {2}", this.NodeID, exception.Message, exception.StackTrace);
				}
				finally
				{
					if (m_phoneDeviceCollectionLock.IsReaderLockHeld)
					{
						m_phoneDeviceCollectionLock.ReleaseReaderLock();
					}
				}

				//And notify any listeners on connection changed events for this node
				try
				{
					if (connectionStatusHandler != null)
					{
						connectionStatusHandler(this, new ConnectionStatusEventArgs(CallControlConnectionState.Reconnecting, errorMessage));
					}
				}
				catch (Exception exception)
				{
					Logger.Log(Level.Error, "Unexpected error while notifying on connection state: " + exception.Message + " - " + exception.StackTrace);
				}

				//And attempt to reconnect since the connecion was dropped unexpectedly
				m_connectionState = CallControlConnectionState.Reconnecting;
				m_reconnectHandler.BeginInvoke(delegate(IAsyncResult ar)
					{
						try
						{
							m_reconnectHandler.EndInvoke(ar);
						}
						catch (Exception exception)
						{
							// Note: async options cannot be changed here and need to be changed in the calling function
							Logger.Log(Level.Error, methodName + " Exception thrown from async callback:\r\n:{0}", exception.ToString());
						}
					}, null);
			}
			else
			{
				string errorMessage = string.Format("Softphone Node connection closed - Node:[{0}]", this.m_mitaiIP);
				Logger.Log(Level.Info, methodName + " " + errorMessage);

				//Just notify that the connection is closing
				try
				{
					if (connectionStatusHandler != null)
					{
						connectionStatusHandler(this, new ConnectionStatusEventArgs(CallControlConnectionState.Offline, errorMessage));
					}
				}
				catch (Exception exception)
				{
					Logger.Log(Level.Error, "Unexpected error while notifying on connection state: " + exception.Message + " - " + exception.StackTrace);
				}

			}

		}

		/// <summary>
		/// Description:  Handler for connection opened events from mitai engine
		/// </summary>
		private void m_mitaiEngine_ConnectionOpened(object sender, EventArgs e)
		{
			string methodName = "MitaiCallControlNode - m_mitaiEngine_ConnectionOpened";

			string errorMessage = string.Format("Softphone Node connection online - Node:[{0}]", this.m_mitaiIP);
			Logger.Log(Level.Info, methodName + " " + errorMessage);

			// The engine can reopen the link without the reconnect loop, so the state is brought
			// back to Online here too.
			m_connectionState = CallControlConnectionState.Online;

			//Notify listeners of our connectivity state
			try
			{
				if (m_connectionStatusChanged != null)
				{
					m_connectionStatusChanged(this, new ConnectionStatusEventArgs(CallControlConnectionState.Online, errorMessage));
				}
			}
			catch (Exception exception)
			{
				Logger.Log(Level.Error, "Unexpected error while notifying on connection state: {0} - {1}", exception.Message, exception.StackTrace);
			}

			try
			{
				m_phoneDeviceCollectionLock.AcquireReaderLock(DefaultLockTimeout);

				// Every device registered before the drop is told the link is back. The monitors
				// themselves are not re-requested here.
				foreach (MitaiMonitoredDevice monitoredDevice in m_uniqueMonitorDeviceMap.Values)
				{
					//Notify whoever is monitoring the state of the connection to this phone that we are online
					//This will scale good
					monitoredDevice.SendConnectionState(CallControlConnectionState.Online);
				}

			}
			catch (ApplicationException exception)
			{
				Logger.Log(Level.Error, "Unexpected error while notifying on connection state for node {0}: {1} - {2}", this.NodeID, exception.Message, exception.StackTrace);
			}
			finally
			{
				if (m_phoneDeviceCollectionLock.IsReaderLockHeld)
				{
					m_phoneDeviceCollectionLock.ReleaseReaderLock();
				}
			}
		}

		/// <summary>
		/// Description:  Handler for global error threshold events from mitai engine.  This will bring down the service nicely
		/// </summary>
		private static void m_mitaiEngine_MiTAIError(object sender, EventArgs e)
		{
			string methodName = "MitaiCallControlNode - m_mitaiEngine_MiTAIError";
			Logger.Log(Level.Error, methodName + " Fatal error threshold exceeded - Calling for service restart.");
			// Asks the watchdog to restart the service. It is raised by the engine's error
			// tracking set up in the constructor.
			WatchDogClient.GetInstance().KillMe();
		}

		/// <summary>
		/// Description:  Fetch and set the LowPriorityTimeout from the configuration - if it is set that is.  Mitai commands
		/// with low priority will inherit this timeout.
		/// </summary>
		private void SetLowPriorityTimeout()
		{
			try
			{
				string timeoutStr = GetPriorityTimeout("LowPriorityTimeout");
				if (!string.IsNullOrEmpty(timeoutStr))
				{
					int lowPriorityTimeout = Convert.ToInt32(timeoutStr);
					m_mitaiEngine.LowPriorityTimeout = lowPriorityTimeout;
				}
			}
			catch
			{
				//Keep the default timeout values from mitai engine
			}
		}

		/// <summary>
		/// Description:  Fetch and set the NormalPriorityTimeout from the configuration - if it is set that is.  Mitai commands
		/// with normal priority will inherit this timeout.
		/// </summary>
		private void SetNormalPriorityTimeout()
		{
			try
			{
				string timeoutStr = GetPriorityTimeout("NormalPriorityTimeout");
				if (!string.IsNullOrEmpty(timeoutStr))
				{
					int normalPriorityTimeout = Convert.ToInt32(timeoutStr);
					m_mitaiEngine.NormalPriorityTimeout = normalPriorityTimeout;
				}
			}
			catch
			{
				//Keep the default timeout values from mitai engine
			}
		}

		/// <summary>
		/// Description:  Fetch and set the HighPriorityTimeout from the configuration - if it is set that is.  Mitai commands
		/// with high priority will inherit this timeout.
		/// </summary>
		private void SetHighPriorityTimeout()
		{
			try
			{
				string timeoutStr = GetPriorityTimeout("HighPriorityTimeout");
				if (!string.IsNullOrEmpty(timeoutStr))
				{
					int highPriorityTimeout = Convert.ToInt32(timeoutStr);
					m_mitaiEngine.HighPriorityTimeout = highPriorityTimeout;
				}
			}
			catch
			{
				//Keep the default timeout values from mitai engine
			}
		}

		private static string GetPriorityTimeout(string priorityName)
		{
			try
			{
				// Config keys take the form Default_ plus the priority name, for example
				// Default_LowPriorityTimeout. A missing key gives null, which leaves the engine
				// default.
				return ConfigurationManager.AppSettings["Default_" + priorityName];
			}
			catch (Exception)
			{
				// This fallback is not numeric, so if it is ever returned, Convert.ToInt32 in the
				// caller throws and the empty catch keeps the engine default.
				return "Default_";
			}
		}

		/// <summary>
		/// Get threshold of timeout errors before mitai engine throttles commands for a timeout delay period of time.
		/// This will read the setting in the config file if there is one.
		/// A default value will be used if there is no setting in the config file.
		/// </summary>
		private static int GetTimeoutErrorThreshold()
		{
			// With the default 5, the engine starts throttling after 5 timeout errors within the
			// timeout window.
			int threshold = 5;

			try
			{
				// Read setting from config file
				string thresholdStr = ConfigurationManager.AppSettings[ "TimeoutErrorThreshold" ];
				if ( ! string.IsNullOrEmpty( thresholdStr ) )
				{
					// A non-numeric value throws and leaves the default of 5, and the value
					// actually used is logged below.
					threshold = Convert.ToInt32( thresholdStr );
				}
			}
			catch
			{
				// Use default value
			}

			Logger.Log( Level.Info, "TimeoutErrorThreshold is " + threshold.ToString() );

			return threshold;
		}

		/// <summary>
		/// Get the timeout sliding window period of time (in minutes) for determining when timeout errors cause the mitai engine
		/// to throttle commands for a timeout delay period of time.
		/// This will read the setting in the config file if there is one (in minutes).
		/// A default value will be used if there is no setting in the config file.
		/// </summary>
		private static TimeSpan GetTimeoutErrorWindowMinutes()
		{
			int minutes = 5;

			try
			{
				// Read setting from config file
				string windowStr = ConfigurationManager.AppSettings[ "TimeoutErrorWindowMinutes" ];
				if ( ! string.IsNullOrEmpty( windowStr ) )
				{
					minutes = Convert.ToInt32( windowStr );	//conver from minutes to TimeSpan
				}
			}
			catch
			{
				// Use default value
			}

			Logger.Log( Level.Info, "TimeoutErrorWindowMinutes is " + minutes.ToString() );

			// Example: a setting of 10 gives a 10-minute window, and a missing or non-numeric
			// value gives 5 minutes.
			return TimeSpan.FromMinutes( minutes );
		}
		#endregion
	}
}
