/*
 * Wraps one Mitai RT client connection: it tracks which monitored devices the client observes,
 * sends serialized server messages to it, and turns finished pending work items into
 * acknowledgement messages. MitaiMonitoredDevice keeps the matching set of proxies per device and
 * calls SendMessage to push events and connection state to each one. HandleWorkItemComplete builds
 * an ack type chosen by the engine return type, stamps it with the client's original message tag
 * and sends it flagged as an ack. Dispose or the finalizer asks each monitored device's parent
 * node to drop this client, clears the map and sets the disposed flag; after that, the public
 * methods throw ObjectDisposedException.
 */
using System;
using System.Collections.Generic;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces.MiTAI;
using jaltaRen.RTStream.Softphone;
using MiTAIEngine = jaltaRen.MiTAI.MiTAIEngineLib.MiTAIEngine;
using jaltaRen.RTStream;

namespace jaltaRen.CallControl.Softphone
{
	/// <summary>
	/// Represents a softphone client and the Mitai devices it monitors.
	/// </summary>
	public class SoftphoneClientProxy : IDisposable
	{
		#region Fields
		/// <summary>
		/// Set only at the end of Cleanup, while the map lock is held; CheckDisposed and
		/// HandleWorkItemComplete read it.
		/// </summary>
		protected bool m_disposed = false;
		protected IMitaiRTClient m_rtClient;		
		/// <summary>
		/// Used as a set: the devices are the keys and every value is null. The same instance is
		/// also the lock object for add, remove and cleanup.
		/// </summary>
		protected Dictionary<MitaiMonitoredDevice,object> m_monitoredDeviceMap;		

		#endregion

		#region Properties
		/// <summary>
		/// Gets the Softphone rt client object
		/// </summary>
		public IMitaiRTClient RTClient
		{get{return m_rtClient;}}

		/// <summary>
		/// Gets the dictionary of mitai monitored device objects that this particular client is currently observing
		/// </summary>
		public IDictionary<MitaiMonitoredDevice,object> MonitoredDeviceMap
		{get{return(m_monitoredDeviceMap);}}
		#endregion

		#region Constructors	
		/// <summary>
		/// Initializes a new instance of the SoftphoneClientProxy class.
		/// </summary>
		/// <param name="rtClient">Mitai rt client.</param>
		public SoftphoneClientProxy(IMitaiRTClient rtClient)
		{			
			m_rtClient = rtClient;
			m_monitoredDeviceMap = new Dictionary<MitaiMonitoredDevice,object>();
		}
	
		/// <summary>
		/// Finalize implementation
		/// </summary>
		~SoftphoneClientProxy()
		{
			// The finalizer passes false, so Cleanup skips GC.SuppressFinalize but still removes
			// this client's monitors through the parent nodes.
			Cleanup(false);
		}
		#endregion
		#region IDisposable implementation

		/// <summary>
		/// Clean up the Client Proxy object
		/// </summary>
		public void Dispose()
		{
			const string routineRef = "SoftphoneClientProxy - Dispose";
			Logger.Log(Level.VERBOSE,routineRef + "SoftphoneClientProxy disposing - Client:[{0}]",m_rtClient.ConnectionDesc);
			// Passing true makes Cleanup suppress finalization once it finishes, so the cleanup
			// does not run a second time from the finalizer.
			Cleanup(true);
		}
		#endregion
		#region Methods

		/// <summary>
		/// Remove a monitored device.
		/// </summary>
		/// <param name="monitoredDevice">device to remove</param>
		public void RemoveMonitoredDevice(MitaiMonitoredDevice monitoredDevice)
		{
			// Throws ObjectDisposedException once Cleanup has set the flag.
			CheckDisposed();
			lock(m_monitoredDeviceMap)
			{
				// Removing a device that is not in the map does nothing, and no warning is logged,
				// unlike a duplicate add.
				if(m_monitoredDeviceMap.ContainsKey(monitoredDevice))
				{
					m_monitoredDeviceMap.Remove(monitoredDevice);
				}
			}
		}
		/// <summary>
		/// Adds a device to this proxy's set. A second add of the same device only logs a warning,
		/// so each device appears in the map at most once.
		/// </summary>
		public void AddMonitoredDevice(MitaiMonitoredDevice monitoredDevice)
		{
			const string routineRef = "SoftphoneClientProxy - AddMonitoredDevice";
			CheckDisposed();
			lock(m_monitoredDeviceMap)
			{
				if(!m_monitoredDeviceMap.ContainsKey(monitoredDevice))
				{
					m_monitoredDeviceMap.Add(monitoredDevice,null);
				}
				else
				{
					string tmsg = string.Format("Monitored device already exists - DN:[{0}] Client:[{1}]",monitoredDevice.PrimeLine,m_rtClient.ConnectionDesc);
					Logger.Log(Level.WARN,routineRef + " " + tmsg);
				}
			}
		}


		/// <summary>
		/// Send a message to the Mitai  rtclient
		/// </summary>
		/// <param name="rawSoftphoneData">serialized server message</param>
		public void SendMessage(byte[] rawSoftphoneData)
		{
			SendMessage(rawSoftphoneData,false);
		}
		/// <summary>
		/// send a message to the rtclient, specifying whether or not it is an acknowledgement
		/// </summary>
		/// <param name="rawSoftphoneData">serialized server message</param>
		/// <param name="isAck">whether the message is an acknowledgement</param>
		public void SendMessage(byte[] rawSoftphoneData, bool isAck)
		{
			CheckDisposed();
			// The first constructor argument is fixed at -1 for every message sent through this
			// method.
			SoftphoneServerMsg serverMsg = new SoftphoneServerMsg(-1,rawSoftphoneData);
			serverMsg.IsAck = isAck;
			// Exceptions from the RT client reach the caller; MitaiMonitoredDevice catches and
			// logs them for each client so one failing client does not stop delivery to the rest.
			m_rtClient.SendMsg(serverMsg);
		}
		/// <summary>
		/// Handle the completion of a pending work item
		/// </summary>
		/// <param name="workItem">completed work item</param>
		/// <param name="NodeID">node identifier</param>
		internal void HandleWorkItemComplete(PendingWorkItem<IMiTAIReturn> workItem,int NodeID)
		{
			const string routineRef = "SoftphoneClientProxy - HandleWorkItemComplete";
			// A completion that arrives after disposal is dropped, and no ack is sent.
			if(!m_disposed)
			{
				ServerAckMessage ackMsg = null;
				try
				{
					// Each case casts ReturnValue to the engine return class for its ReturnType. A
					// mismatched class throws InvalidCastException, which the catch block handles.
					switch(workItem.ReturnValue.ReturnType)
					{
						case MitaiReturnType.PhoneMonitorReturn:
							MiTAIEngine.PhoneMonitorReturn pmr = (MiTAIEngine.PhoneMonitorReturn)workItem.ReturnValue;
							// Monitor acks are the only ones here that carry the node id, and they
							// also carry the line info reported by the engine.
							ackMsg = new ServerMonitorAckMessage(pmr.ReturnCode,NodeID);
							((ServerMonitorAckMessage)ackMsg).Lines = pmr.LineInfo;
							break;
						case MitaiReturnType.QueueMonitorReturn:
							MiTAIEngine.QueueMonitorReturn qmr = (MiTAIEngine.QueueMonitorReturn)workItem.ReturnValue;
							ackMsg = new ServerMonitorAckMessage(qmr.ReturnCode,NodeID);
							((ServerMonitorAckMessage)ackMsg).Lines = qmr.LineInfo;
							break;
						case MitaiReturnType.ExtensionFeatureState:
							MiTAIEngine.ExtnFeatureStateReturn efsr = (MiTAIEngine.ExtnFeatureStateReturn)workItem.ReturnValue;
							ackMsg = new ServerExtensionFeatureStateMessage(efsr.ReturnCode);
							((ServerExtensionFeatureStateMessage)ackMsg).AgentLoggedIn = efsr.AgentLoggedIn;
							((ServerExtensionFeatureStateMessage)ackMsg).IsAutoAnswer = efsr.IsAutoAnswer;
							((ServerExtensionFeatureStateMessage)ackMsg).IsMakeBusy = efsr.IsMakeBusy;
							((ServerExtensionFeatureStateMessage)ackMsg).IsMessageWaiting = efsr.IsMessageWaiting;
							((ServerExtensionFeatureStateMessage)ackMsg).IsDND = efsr.IsDND;
							((ServerExtensionFeatureStateMessage)ackMsg).HotdeskUserDN = efsr.HotDeskUserDN;
							((ServerExtensionFeatureStateMessage)ackMsg).RegistrationDN = efsr.RegistrationDN;
							break;
						case MitaiReturnType.SnapShotInfoDeviceReturn:
							MiTAIEngine.SnapShotInfoDeviceStateReturn sir = (MiTAIEngine.SnapShotInfoDeviceStateReturn)workItem.ReturnValue;
							ackMsg = new ServerSnapShotInfoDeviceMessage(sir.ReturnCode);
							((ServerSnapShotInfoDeviceMessage)ackMsg).CallRefID = sir.CallRefID;							
							((ServerSnapShotInfoDeviceMessage)ackMsg).CallState = sir.CallState;
							((ServerSnapShotInfoDeviceMessage)ackMsg).isWorkTimerActive = sir.IsWorkTimerActive;
							((ServerSnapShotInfoDeviceMessage)ackMsg).DN = sir.DN;
							((ServerSnapShotInfoDeviceMessage)ackMsg).GlobalCallId = sir.GlobalCallId;
							((ServerSnapShotInfoDeviceMessage)ackMsg).PrimaryGlobalCallId = sir.PrimaryGlobalCallId;
							((ServerSnapShotInfoDeviceMessage)ackMsg).SecondaryGlobalCallId = sir.SecondaryGlobalCallId;
							((ServerSnapShotInfoDeviceMessage)ackMsg).OtherDeviceID = sir.OtherDeviceID;
							((ServerSnapShotInfoDeviceMessage)ackMsg).OtherDeviceName = sir.OtherDeviceName;
							break;
						case MitaiReturnType.DeviceFeatureState:
							MiTAIEngine.DeviceFeatureStateReturn qfsr = (MiTAIEngine.DeviceFeatureStateReturn)workItem.ReturnValue;
							ackMsg = new ServerQueueFeatureStateMessage(qfsr.ReturnCode);
							((ServerQueueFeatureStateMessage)ackMsg).IsDND = qfsr.IsDND;
							break;
						case MitaiReturnType.ForwardFeatureState:
							MiTAIEngine.ExtnForwardFeatureStateReturn eff = (MiTAIEngine.ExtnForwardFeatureStateReturn)workItem.ReturnValue;
							ackMsg = new ServerForwardFeatureStateMessage(eff.ReturnCode);
							((ServerForwardFeatureStateMessage)ackMsg).NAExtEnabled = eff.NoAnswerExternalEnabled;
							((ServerForwardFeatureStateMessage)ackMsg).NAExtDestination = eff.NoAnswerExternalDestination;
							((ServerForwardFeatureStateMessage)ackMsg).NAIntEnabled = eff.NoAnswerInternalEnabled;
							((ServerForwardFeatureStateMessage)ackMsg).NAIntDestination = eff.NoAnswerInternalDestination;
							((ServerForwardFeatureStateMessage)ackMsg).BusyExtEnabled = eff.BusyExternalEnabled;
							((ServerForwardFeatureStateMessage)ackMsg).BusyExtDestination = eff.BusyExternalDestination;
							((ServerForwardFeatureStateMessage)ackMsg).BusyIntEnabled = eff.BusyInternalEnabled;
							((ServerForwardFeatureStateMessage)ackMsg).BusyIntDestination = eff.BusyInternalDestination;
							((ServerForwardFeatureStateMessage)ackMsg).AlwaysEnabled = eff.AlwaysEnabled;
							((ServerForwardFeatureStateMessage)ackMsg).AlwaysDestination = eff.AlwaysDestination;
							break;
						// General and any unlisted return type both produce a plain device control
						// ack that holds only the return code.
						case MitaiReturnType.General:
							ackMsg = new ServerDeviceControlAck(workItem.ReturnValue.ReturnCode);
							break;							
						default:
							ackMsg = new ServerDeviceControlAck(workItem.ReturnValue.ReturnCode);
							break;
					}
				}
				catch
				{
					// If the switch threw before it built a message, a base ServerAckMessage is
					// created so the finally block still has one to send. The return code is
					// copied in and the exception is rethrown.
					if(ackMsg == null)ackMsg = new ServerAckMessage();
					ackMsg.ReturnCode = workItem.ReturnValue.ReturnCode;
					throw;
				}
				finally
				{
					// This runs whether or not the switch succeeded, so the client gets a reply
					// carrying the tag of the request it sent, which lets it match the reply to
					// that request.
					ackMsg.ClientMessageTag = workItem.ClientMessageTag;
					SendMessage(SoftphoneServerMessageSerializer.Serialize(ackMsg),true);
					Logger.Log(Level.VERBOSE,routineRef + " AckMessageSent - MessageTag:[{0}] MessageType:[{1}]",ackMsg.ClientMessageTag,ackMsg.SoftphoneMessageType);
				}
			}
		}
		
		/// <summary>
		/// Determines if the object has already been disposed
		/// </summary>
		private void CheckDisposed()
		{
			if(m_disposed)throw new ObjectDisposedException("SoftphoneClientProxy has been disposed");
		}

		/// <summary>
		/// Performs object cleanup
		/// </summary>		
		private void Cleanup(bool dispose)
		{
			const string routineRef = "SoftphoneClientProxy - Cleanup";
			#region Cleanup mitai monitored devices
			// The lock is held for the whole cleanup, so an add or remove on another thread waits
			// until the disposed flag is set.
			lock(m_monitoredDeviceMap)
			{
				// The loop runs over a copy of the keys rather than the live map, so calls made
				// inside the loop cannot disturb the enumeration.
				MitaiMonitoredDevice [] devices = new MitaiMonitoredDevice[m_monitoredDeviceMap.Count];
				m_monitoredDeviceMap.Keys.CopyTo(devices,0);
				foreach(MitaiMonitoredDevice device in devices)
				{

					try
					{
						// A failure for one device is logged and the loop moves on to the next
						// device.
						device.ParentNode.RemoveMonitor(this,device.PrimeLine,false);
					}
					catch(Exception ex)
					{
						Logger.Log(Level.ERROR,routineRef+"Failed to disconnect client proxy from Monitored Device - Client:[{0}] DN:[{1}]\r\n{2}",m_rtClient.ConnectionDesc,device.PrimeLine,ex.ToString());
					}
				}
				// The map is cleared even if some of the RemoveMonitor calls failed.
				m_monitoredDeviceMap.Clear();
				// The flag is set only after every device has been processed, so methods on this
				// proxy that check it keep working while the loop runs.
				m_disposed = true;
			}
			#endregion
			// Only the Dispose path suppresses finalization; during finalization, dispose is
			// false.
			if(dispose)GC.SuppressFinalize(this);
		}
		#endregion		
	}
	
}
