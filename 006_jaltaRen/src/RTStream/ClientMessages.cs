#region Using Directives

using System;

using jaltaRen.Framework.ContactCenterManagement;

#endregion

namespace jaltaRen.RTStream
{
	/// <summary>
	/// The message class definition is to package any message that needs to be sent from the Client
	/// to the Server. Each model has one message type and a corresponding message unpack and 
	/// dispatch.
	/// </summary>
	public abstract class ClientMsg
	{
		/// <summary>The sequence number of a message not numbered yet.</summary>
		protected const Int16 INVALID_SEQ_NUMBER = -1;

		/// <summary>
		/// This holds the ClientMsgType value as a byte, and it is written as the first byte on the
		/// wire.
		/// </summary>
		protected byte m_type;

		/// <summary>
		/// Constructor for a message. Note nothing here is fool proof, so we really depend on the correct
		/// input to back propogate any errors. You can verify messages in the server before queing it on
		/// the concurrent queue, if you think protecting the queue is critical. However then it pushes more
		/// onto the message switcher to do precheck.
		/// </summary>
		protected ClientMsg(Int16 seqNumber)
		{
			SeqNumber = seqNumber;
		}
		/// <summary>
		/// With no sequence number given, the message gets -1, the same value the batch reader uses
		/// for inner monitors.
		/// </summary>
		protected ClientMsg() : this(-1)	{}

		/// <summary>
		/// Get the sequnce number for the message.
		/// </summary>
		public Int16 SeqNumber { get; private set; }

		/// <summary>
		/// Gets the message type.
		/// </summary>
		public ClientMsgType MsgType { get { return (ClientMsgType) m_type; } }

		/// <summary>
		/// Lets a sender assign the sequence number after construction, because the property setter
		/// is private.
		/// </summary>
		public void SetSequenceNumber(Int16 seqNo)
		{
			SeqNumber = seqNo;
		}

		/// <summary>
		/// ToString method to print the message type.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// Prints the raw type byte, not the enum name.
			return string.Format("ClientMsg Sequence {0} type {1}", SeqNumber, m_type);
		}
	}

	/// <summary>
	/// The login message is sent from the Client the server to establish a connection.
	/// </summary>
	public class ClientLoginMsg : ClientMsg	
	{
		protected string m_userName;
		protected byte	m_clientType;

		/// <summary>
		/// Constructor for the login message, which comprises off the user name that is used to
		/// establish the login.
		/// </summary>
		public ClientLoginMsg(Int16 seqNumber, string userName, ClientType clientType) : base(seqNumber)
		{
			m_type = (byte) ClientMsgType.Login;
			m_userName = userName;
			m_clientType = (byte) clientType;
		}

		/// <summary>
		/// Gets the Username for the login request
		/// </summary>
		public string UserName { get { return m_userName; } }

		/// <summary>
		/// Gets client type (Supervisor/Agent/Hot Desk Agent/other clients) for login request
		/// </summary>
		public ClientType ClientType { get { return (ClientType) m_clientType; } }

		/// <summary>
		/// Method to print a login message
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return "ClientLoginMsg-->m_userName: " + m_userName + ", m_clientType " + m_clientType;
		}
	}

	/// <summary>
	/// The watch dog message is sent from the client to the server to denote a while that the client is live.
	/// </summary>
	public class ClientWatchDogMsg : ClientMsg
	{
		/// <summary>
		/// Constructor for the Client watch dog message. The message will have no parameters ... just the header.
		/// </summary>
		public ClientWatchDogMsg(Int16 seqNumber) : base(seqNumber)
		{
			m_type = (byte) ClientMsgType.WatchDog;
		}

		/// <summary>
		/// Method to print a watch dog message
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return "ClientWatchDogMsg";
		}
	}

	/// <summary>
	/// The monitor messsage is used to instruct the rts stream unit to monitor the specified 
	/// device.
	/// </summary>
	public class MonitorMsg : ClientMsg
	{
        /// <summary>
        /// The constructors use this version. Serialization writes it whenever it is greater than
        /// zero.
        /// </summary>
        public const int DefaultVersion = 1;
        
        public Guid DevicePkey { get; protected set; }

		public MonitorType MonitorType { get; protected set; }

		public bool IsPersistent { get; set; }

		public MonitorActionTypes ActionType { get; set; }

		/// <summary>
		/// A value of zero or less leaves the version field off the wire.
		/// </summary>
		public int Version { get; set; }

		/// <summary>
		/// This overload makes the monitor persistent by default.
		/// </summary>
		public MonitorMsg(Int16 seqNumber, Guid devicePkey, MonitorType monitorType) : this(seqNumber, devicePkey, monitorType, true) {}

		public MonitorMsg(Int16 seqNumber, Guid devicePkey, MonitorType monitorType, bool persistMonitor) : base(seqNumber)
		{
			m_type = (byte) ClientMsgType.Monitor;
			DevicePkey = devicePkey;
			MonitorType = monitorType;
			IsPersistent = persistMonitor;
            Version = DefaultVersion;
		}

        /// <summary>
        /// This overload has no sequence number, so it uses -1 and a persistent monitor.
        /// </summary>
        public MonitorMsg(Guid guid, MonitorType monitorType) : this(-1, guid, monitorType) { }

		/// <summary>
		/// Method to print a monitor message
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return "MonitorMsg, MonitorType: " + MonitorType + ", DevicePkey: "+ DevicePkey + ", IsPersistent: " + IsPersistent;
		}
	}

	/// <summary>
	/// Message to reset the data link that connects this CTI subscription client
	/// with the data source. 
	/// </summary>
	public class ResetDataLinkMsg : ClientMsg
	{
		protected Int16 m_node;
		protected byte m_streamType;

		/// <summary>
		/// Constructor to create a message about resetting data links.
		/// </summary>
		/// <param name="seqNumber">Sequence number to track the order of the messages received</param>
		/// <param name="node">ID of the node whose data link is being reset</param>
		public ResetDataLinkMsg(Int16 seqNumber, Int16 node, StreamType streamType) : base(seqNumber) 
		{
			m_type = (byte) ClientMsgType.ResetDataLink;
			m_node = node;
			m_streamType = (byte) streamType;
		}
		
		/// <summary>
		/// Method to get the node id of the node whose data links need to be reset
		/// </summary>
		public Int16 Node
		{
			get 
			{
				return m_node; 
			}
		}
		
		public StreamType StreamType
		{
			get
			{
				return (StreamType) m_streamType;
			}
		}
		
		/// <summary>
		/// Method to print a reset data link message
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return "ResetDataLinkMsg, Node: " + Node + ", StreamType: " + StreamType;
		}
	}

	/// <summary>
	/// Message to clear an alarm on a node
	/// </summary>
	public class ClearAlarmMsg : ClientMsg
	{
		protected Int16 m_node;

		/// <summary>
		/// Constructor to create a message about clearing an alarm on a node.
		/// </summary>
		/// <param name="seqNumber">Sequence number to track the order of the messages received</param>
		/// <param name="node">ID of the node whose alarm is being cleared</param>
		public ClearAlarmMsg(Int16 seqNumber, Int16 node) : base(seqNumber) 
		{
			m_type = (byte) ClientMsgType.ClearAlarm;
			m_node = node;
		}
		
		/// <summary>
		/// Method to get the node id of the node whose alarm needs to be cleared
		/// </summary>
		public Int16 Node
		{
			get 
			{
				return m_node; 
			}
			// Node is settable here, unlike the Node of ResetDataLinkMsg.
			set
			{
				m_node = value;
			}
		}
		
		/// <summary>
		/// Method to print a clear alarm message
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return "ClearAlarmMsg, Node: " + Node;
		}
	}

	/// <summary>
	/// Message to force an alarm on a node
	/// </summary>
	public class ForceAlarmMsg : ClientMsg
	{
		protected Guid m_nodePkey;
		protected uint m_alarm;
		protected bool m_active;

		/// <summary>
		/// Constructor to create a message about forcing an alarm on a node.
		/// </summary>
		/// <param name="seqNumber">Sequence number to track the order of the messages received</param>
		/// <param name="nodePkey">Pkey of the node whose alarm is being forced</param>
		/// <param name="alarm">Enum of the alarm value which is mask properly to determine what bits actually get set</param>
		/// <param name="active">Whether to set or reset the alarm</param>
		public ForceAlarmMsg(Int16 seqNumber, Guid nodePkey, uint alarm, bool active) : base(seqNumber) 
		{
			m_type = (byte) ClientMsgType.ForceAlarm;
			m_nodePkey = nodePkey;
			m_alarm = alarm;
			m_active = active;
		}
		
		/// <summary>
		/// Method to get the node pkey of the node whose alarm needs to be forced/override
		/// </summary>
		public Guid NodePkey
		{
			get 
			{
				return m_nodePkey; 
			}
		}

		/// <summary>
		/// Method to get the alarm value
		/// </summary>
		public uint Alarm
		{
			get 
			{
				return m_alarm; 
			}
		}

		/// <summary>
		/// Method to get whether the alarm is set or reset
		/// </summary>
		public bool Active
		{
			get 
			{
				return m_active; 
			}
		}

		/// <summary>
		/// Method to print a force alarm message
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return "ForceAlarmMsg, Node Pkey: " + NodePkey + ", Alarm: " + Alarm + ", Active: " + Active;
		}
	}
}
