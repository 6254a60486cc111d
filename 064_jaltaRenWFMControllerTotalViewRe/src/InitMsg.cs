/*
 * Defines the Init message, which appends connection mode, time orientation and heartbeat interval
 * after the common header. Each value is separated by a pipe and the field ends with a comma. The
 * constructor sets Async, UT and both flags to false. The heartbeat interval can only be set
 * through the constructor, because its property has no setter.
 */
namespace jaltaRen.WFM.Controller.TotalView.RealTime
{
	/// <summary>
	/// Summary description for InitMsg.
	/// </summary>
	public class InitMsg : MsgHeader
	{
		#region private member variables
		private ConnectionMode m_ConnectionMode;

		private TimeOrientation m_TimeOrientation;

		private int m_HeartBeatInterval;

		private bool m_Autodisconnect;

		private bool m_AssumeAgentLogoff;
		#endregion
		#region properties
		public ConnectionMode ConnectionMode
		{
			get { return m_ConnectionMode; }
			set { m_ConnectionMode = value; }
		}

		public TimeOrientation TimeOrientation
		{
			get { return m_TimeOrientation; }
			set { m_TimeOrientation = value; }
		}

		public int HeartBeatInterval
		{
			get { return m_HeartBeatInterval; }
		}

		public bool Autodisconnect
		{
			get { return m_Autodisconnect; }
			set { m_Autodisconnect = value; }
		}

		public bool AssumeAgentLogoff
		{
			get { return m_AssumeAgentLogoff; }
			set { m_AssumeAgentLogoff = value; }
		}
		#endregion
		#region constructors
		public InitMsg(int heartBeatInterval)
		{
			this.MsgType = MsgTypes.Init;
			this.RecordCount = 1;
			this.ConnectionMode = ConnectionMode.Async;
			this.TimeOrientation = TimeOrientation.UT;
			m_HeartBeatInterval = heartBeatInterval;
			this.Autodisconnect = false;
			this.AssumeAgentLogoff = false;
		}
		#endregion
		#region public methods
		/// <summary>
		/// Enum values are written by name. With the defaults and an interval of 30, the text after
		/// the header is "Async|UT|30,".
		/// </summary>
		public override string Serialize()
		{
			return string.Format("{0}{1}|{2}|{3},", base.Serialize(), 
				this.ConnectionMode.ToString(), this.TimeOrientation.ToString(), 
				m_HeartBeatInterval.ToString());
		}
		#endregion
	}
}
