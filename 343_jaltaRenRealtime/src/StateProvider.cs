/*
 * Keeps a per-device subscriber count for one kind of real-time data. It sends monitor requests
 * only at the edges. The first AddMonitor for a key sends an add, later ones only refresh, and the
 * RemoveMonitor that brings the count to zero sends a remove and forgets the key. Subclasses
 * supply the add, remove and refresh calls and the event wiring. StateProviderFactory picks the
 * subclass from a data type number. Each access to the subscription container that changes or
 * enumerates it is done under its SyncRoot lock.
 */
using System;
using System.Diagnostics;
using jaltaRen.RTClient;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Realtime {
	public abstract class StateProvider : IACDStateProvider {
		/// <summary>
		/// Keyed by device key. Each MonitorSubscription holds that device's subscriber count.
		/// </summary>
		protected SubscriptionContainer m_monitors;
		protected NewRealtimeClient m_rtClient;
		protected int m_acdDataType;
		protected bool m_wasDisconnected;
		private object m_lock = new object();

		public StateProvider(NewRealtimeClient rtClient, int acdDataType) {
			m_rtClient = rtClient;
			m_acdDataType = acdDataType;
			m_monitors = new SubscriptionContainer();
			// This runs the subclass override before the subclass constructor body. Overrides can
			// therefore rely only on fields the base has already set, which is why m_rtClient is
			// assigned first.
			reInitRTClientEvents();
		}

		protected void logWarning(string className, string method, string warning) {
			LogHelper.LogWarning(className,method,warning);
		}
		
		protected void logError(string className, string method, string error, Exception ex) {
			LogHelper.LogError(className,method,error,ex);
		}

		internal SubscriptionContainer GetMonitors() {
			// Returns the live container itself, so callers reading it should hold its SyncRoot as
			// the members below do.
			return m_monitors;
		}

		internal int GetNumberOfMonitors() {
			// Reads the count without taking SyncRoot.
			return m_monitors.Count;
		}

		#region IACDStateProvider Members
		public virtual void RemoveMonitor(System.Guid devicePKey) {
			// For example, with two subscribers, the first call leaves one and stores the
			// subscription back. The second call reaches zero, sends the remove request and drops
			// the key. A key that was never added only logs a warning.
			lock(m_monitors.SyncRoot) {
			if(m_monitors.Contains(devicePKey)) {
				MonitorSubscription sub = m_monitors[devicePKey];
				sub.RemoveSubscriber();
				if(sub.GetNumberOfSubscribers() == 0) {
					//make server call remove
					sendRemoveMonitorRequest(devicePKey);
					m_monitors.Remove(devicePKey);
				} else {
					m_monitors[devicePKey] = sub;
				}
			} else {
				logWarning("StateProvider","RemoveMonitor",string.Format("called for device {0}, monitor was not set",devicePKey));
			}
			}
		}

		/// <summary>
		/// Adds a monitor to the collection of current monitors.
		/// Check the current monitors to see if a monitor already exists. If it does, simply
		/// refresh the monitor. Otherwise, add the monitor to the server. This monitor request by default
		/// will send an initialization event
		/// </summary>
		/// <param name="devicePKey"></param>
		public virtual void AddMonitor(System.Guid devicePKey) {
			lock(m_monitors.SyncRoot) {
			MonitorSubscription sub = null;
			// For example, the first call for key K sends the add request and creates a
			// subscription that ends at count 1. A second call refreshes instead and ends at count
			// 2.
			if(m_monitors.Contains(devicePKey)) {
				sub = m_monitors[devicePKey];
				//just refresh
				refreshMonitor(devicePKey);
			} else {
				sendAddMonitorRequest(devicePKey);
				sub = new MonitorSubscription(devicePKey);
			}
			// Both branches increment and store the subscription back. The count is therefore the
			// number of AddMonitor calls minus the RemoveMonitor calls for that key.
			sub.AddSubscriber();
			m_monitors[devicePKey] = sub;
			}
		}

		public bool ContainsMonitor(Guid pkey) {
			lock(m_monitors.SyncRoot) {
				return m_monitors.Contains(pkey);
			}
		}

		/// <summary>
		/// The subscriber count of the device's monitor; 0 when it is not monitored.
		/// </summary>
		public int GetMonitorSubscriptions(Guid pkey) {
			lock(m_monitors.SyncRoot) {
				return m_monitors.Contains(pkey) ? m_monitors[pkey].GetNumberOfSubscribers() : 0;
			}
		}

		protected abstract void sendAddMonitorRequest(System.Guid devicePKey);

		protected abstract void sendRemoveMonitorRequest(System.Guid devicePKey);

		//this method should be called in the constructor to repopulate all the delagates
		protected abstract void reInitRTClientEvents();

		protected abstract void refreshMonitor(Guid devicePKey);


		public void ReInitializeMonitors() {
			// Handlers are attached before the adds are resent.
			reInitRTClientEvents();
			// Enumerates under SyncRoot, so a concurrent add or remove waits until the
			// enumeration completes.
			lock(m_monitors.SyncRoot) {
			foreach(Guid pkey in m_monitors.Keys) {
				// Uses sendAddMonitorRequest, not refreshMonitor, for every held key. Subscriber
				// counts are left as they are.
				sendAddMonitorRequest(pkey);
			}
			}
		}
		


		#endregion

		/// <summary>
		/// Static helpers used by logWarning and logError, so subclasses and other code log in the
		/// same format.
		/// </summary>
		public class LogHelper {
			public static void LogWarning(string className, string method, string warning) {
				Logger.Log(Level.Warning, "{0} - {1} - {2}", className,method,warning);
			}
		
			public static void LogError(string className, string method, string error, Exception ex) {
				// The class and method names are joined with no separator, and the third field is
				// the exception's stack trace, not its message.
				Logger.Log(Level.Error, "{0} - {1} - {2}", className+method, error, ex.StackTrace);
			}
		}
	}

	/// <summary>
	/// Instantiates state providers from the enum dataTypes passed in
	/// </summary>
	public class StateProviderFactory {
		
		private static object s_lockObject = new object();

		/// <summary>
		/// Each call constructs a new provider, whose constructor also attaches its event handler.
		/// An unknown data type returns null. The lock makes concurrent calls build one provider at
		/// a time.
		/// </summary>
		public static IACDStateProvider BuildStateProvider(int dataType, NewRealtimeClient rtClient) {
			IACDStateProvider retVal = null;
			lock(s_lockObject) {
				switch(dataType) {
					case (int)eDATA_TYPE.AGTSTATE_RTCLIENT_MONITOR:
						retVal = new NAgentStateProvider(rtClient);
						break;
					case (int)eDATA_TYPE.AGTSHIFT_RTCLIENT_MONITOR:
						retVal = new NAgentShiftStateProvider(rtClient);
						break;
					case (int)eDATA_TYPE.QBYPERIOD_RTCLIENT_MONITOR:
						retVal = new NQueueByPeriodStateProvider(rtClient);
						break;
					case (int)eDATA_TYPE.QNOW_RTCLIENT_MONITOR:
						retVal = new NQueueNowStateProvider(rtClient);
						break;
					case (int)eDATA_TYPE.QTOTALS_RTCLIENT_MONITOR:
						retVal = new NQueueTotalsStateProvider(rtClient);
						break;					
					case (int)eDATA_TYPE.QGRP_NOW_RTCLIENT_MONITOR:
						retVal = new NQueueGroupNowStateProvider(rtClient);
						break;
					case (int)eDATA_TYPE.QGRP_TOTALS_RTCLIENT_MONITOR:
						retVal = new NQueueGroupTotalsStateProvider(rtClient);
						break;
					case (int)eDATA_TYPE.EXTN_STATE_RTCLIENT_MONITOR:
						retVal = new NExtensionStateProvider(rtClient);
						break;
					case (int)eDATA_TYPE.EMP_STATE_RTCLIENT_MONITOR:
						retVal = new NEmployeeStateProvider(rtClient);
						break;
					case (int)eDATA_TYPE.DATA_STREAM_MONITOR:
						retVal = new NDataStreamProvider(rtClient);
						break;
					case (int)eDATA_TYPE.ENTERPRISE_SERVER_MONITOR:
						retVal = new NNetworkMonitorProvider(rtClient);
						break;
					case (int)eDATA_TYPE.ENTERPRISE_NODE_MONITOR:
						// The enterprise server and enterprise node types both give an
						// NNetworkMonitorProvider.
						retVal = new NNetworkMonitorProvider(rtClient);
						break;
					case (int)eDATA_TYPE.NODE_TIME_MONITOR:
						retVal = new NodeTimeStateProvider(rtClient);
						break;
					case (int)eDATA_TYPE.VISUAL_QUEUE_MONITOR:
						retVal = new VisualQueueProvider(rtClient);
						break;
					case (int)eDATA_TYPE.AGTGRP_RTCLIENT_MONITOR:
						retVal = new AgentGroupStateProvider(rtClient);
						break;
				}
			}
			return retVal;
		}
	}

	/// <summary>
	/// Agent-state provider. The first add for a key sends AddAgentStateMonitor with true, and
	/// refreshes pass false. Every AgentStateChanged event is forwarded to the client's
	/// FireAgentStateChanged.
	/// </summary>
	public class NAgentStateProvider : StateProvider, IDisposable {

		public NAgentStateProvider(NewRealtimeClient rtClient) : base(rtClient,(int)eDATA_TYPE.AGTSTATE_RTCLIENT_MONITOR) {}

		protected override void sendAddMonitorRequest(System.Guid devicePKey) {
			m_rtClient.MonitorClient.AddAgentStateMonitor(devicePKey,true);
		}

		protected override void sendRemoveMonitorRequest(System.Guid devicePKey) {
			m_rtClient.MonitorClient.RemoveAgentStateMonitor(devicePKey);
		}

		protected override void refreshMonitor(System.Guid devicePKey) {
			m_rtClient.MonitorClient.AddAgentStateMonitor(devicePKey,false);
		}

		protected override void reInitRTClientEvents() {
			m_rtClient.MonitorClient.AgentStateChanged += new EventHandler<AgentStateChangedEventArgs>(MonitorClient_AgentStateChanged);
		}

		void MonitorClient_AgentStateChanged(object sender, AgentStateChangedEventArgs args) {
			m_rtClient.FireAgentStateChanged(args);
		}

		public void Dispose() {
			// The new delegate matches the attached one by target and method, so this detaches it.
			m_rtClient.MonitorClient.AgentStateChanged -= new EventHandler<AgentStateChangedEventArgs>(MonitorClient_AgentStateChanged);
		}
	}
}
