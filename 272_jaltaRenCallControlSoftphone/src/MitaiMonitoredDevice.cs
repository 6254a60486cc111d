using System;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.RTStream.Softphone;

namespace jaltaRen.CallControl.Softphone
{
	/// <summary>
	/// Class that represents a Mitai monitored device
	/// </summary>
	public class MitaiMonitoredDevice
	{
		#region Fields
		/// <summary>
		/// Owning node; disposal of a client proxy calls RemoveMonitor on it for each device the
		/// client watches.
		/// </summary>
		private MitaiCallControlNode m_parentNode;
		/// <summary>
		/// Used as a set: keys are the monitoring clients, values are always null. Duplicate adds
		/// are logged and ignored.
		/// </summary>
		private System.Collections.Generic.Dictionary<SoftphoneClientProxy,object> m_softphoneClientMap;
		/// <summary>
		/// Each entry pairs a line DN with an int; entry 0 must exist because PrimeLine reads it,
		/// so an empty array makes PrimeLine throw.
		/// </summary>
		private System.Collections.Generic.KeyValuePair<string,int>[] m_lines;
		/// <summary>
		/// Starts at MaxValue so a device that never lost a monitor never looks idle.
		/// </summary>
		protected DateTime m_lastMonitorRemoved = System.DateTime.MaxValue;
		private int m_nodeID;
		#endregion

		#region Properties
		/// <summary>
		/// Gets the parent node
		/// </summary>
		public MitaiCallControlNode ParentNode
		{
			get{return(m_parentNode);}
		}

		/// <summary>
		/// Monitored device DN is the first line
		/// </summary>
		public string PrimeLine
		{get{return(m_lines[0].Key);}}
		
		/// <summary>
		/// Gets the device lines
		/// </summary>
		public System.Collections.Generic.KeyValuePair<string,int>[] Lines		
		{			
			get{return(m_lines);}			
			set{m_lines = value;}		
		}

		/// <summary>
		/// Gets the count of Softphone client proxy objects currently monitoring this device
		/// </summary>
		public int ListenerCount
		{get{return m_softphoneClientMap.Count;}}

		/// <summary>
		/// Gets or sets the last monitor removed.
		/// </summary>
		/// <value>The last monitor removed.</value>
		/// <remarks>If this device has monitors this property will always return DateTime.MaxValue</remarks>
		public System.DateTime LastMonitorRemoved
		{
			// While any client is monitoring, report MaxValue so the device never appears idle;
			// the stored time only matters once the count reaches zero.
			get{return(ListenerCount != 0 ? DateTime.MaxValue : m_lastMonitorRemoved);}
			set{m_lastMonitorRemoved = value;} 
		}
		#endregion
		#region Constructors
		/// <summary>
		/// Initializes the monitored device
		/// </summary>
		/// <param name="parent">parent mitai call control node</param>
		/// <param name="nodeID">node identifier</param>
		internal MitaiMonitoredDevice(MitaiCallControlNode parent,int nodeID)
		{
			m_parentNode = parent;
			m_nodeID = nodeID;
			m_softphoneClientMap = new System.Collections.Generic.Dictionary<SoftphoneClientProxy,object>();
		}
		#endregion
		#region Public Methods

		/// <summary>
		/// Register a Softphone client proxy for monitoring
		/// </summary>
		/// <param name="softphoneClient">Softphone client proxy object</param>
		public void AddSoftphoneClientProxy(SoftphoneClientProxy softphoneClient)
		{
			const string routineRef = "MitaiMonitoredDevice - AddSoftphoneClientProxy";
			if(m_softphoneClientMap.ContainsKey(softphoneClient))
			{
				string tmsg = string.Format("Softphone client is already monitoring this device - DN:[{0}] Client:[{1}]",PrimeLine,softphoneClient.RTClient.ConnectionDesc);
				Logger.Log(Level.WARN,routineRef + " " + tmsg);
			}
			else
			{
				m_softphoneClientMap.Add(softphoneClient,null);
			}
		}

		/// <summary>
		/// Unregister a Softphone client proxy from monitoring this device
		/// </summary>
		/// <param name="softphoneClient">Softphone client proxy object</param>
		public void RemoveSoftphoneClientProxy(SoftphoneClientProxy softphoneClient)
		{
			if(m_softphoneClientMap.ContainsKey(softphoneClient))
			{
				m_softphoneClientMap.Remove(softphoneClient);
			}
			// Runs even if the client was not registered, so removing an unknown client from an
			// already empty device refreshes the idle timestamp.
			if(m_softphoneClientMap.Count == 0)
			{
				LastMonitorRemoved = DateTime.Now;
			}
		}
		/// <summary>
		/// Send the current connection state to all applications monitoring this device
		/// </summary>
		/// <param name="callControlConnectionState">current call control connection state</param>
		internal void SendConnectionState(CallControlConnectionState callControlConnectionState)
		{
			// No lock here; the map must not be changed by another thread while this loop runs, or
			// enumeration throws.
			foreach(SoftphoneClientProxy softphoneClient in m_softphoneClientMap.Keys)
			{
				// Only Online maps to Connected; every other state is reported as Disconnected.
				NodeConnectionState nodeConnectionState = callControlConnectionState == CallControlConnectionState.Online ? NodeConnectionState.Online : NodeConnectionState.Offline;
				try{softphoneClient.SendMessage(SoftphoneServerMessageSerializer.Serialize(new ServerNodeConnectionStateMessage(nodeConnectionState,m_nodeID)));}
				catch(Exception ex)
				{
					string msg = string.Format("Failed sending softphone message to RTClient - Client:[{0}]\r\n{1}",softphoneClient.RTClient.ConnectionDesc,ex);
					Logger.Log(Level.ERROR,"SendConnectionState " + msg);
				}
			}
		}
		/// <summary>
		/// Send the event to all applications monitoring this device
		/// </summary>
		/// <param name="callControlEvent">call control event</param>
		internal void HandleCallControlEvent(string callControlEvent)
		{
			const string routineRef = "HandleCallControlEvent";
			// Serialized once and the same bytes go to every client.
			byte [] rawMsg = SoftphoneServerMessageSerializer.Serialize(new ServerCallControlEventMessage(callControlEvent,m_nodeID));
			foreach(SoftphoneClientProxy softphoneClient in m_softphoneClientMap.Keys)
			{
				// A failing client is logged and skipped so the rest still receive the event.
				try{softphoneClient.SendMessage(rawMsg);}
				catch(Exception ex)
				{
					string msg = string.Format("Failed sending softphone message to RTClient - Client:[{0}]\r\n{1}",softphoneClient.RTClient.ConnectionDesc,ex);
					Logger.Log(Level.ERROR,routineRef + " " + msg);
				}
			}
		}
		#endregion
	}
}
