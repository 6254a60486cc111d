/*
 * Holds one agent's state snapshot and turns it into a single record of pipe-separated fields
 * closed by a comma. Serialize writes the agent id, state, UTC time as HHmmss and UTC date as
 * MMddyyyy, and adds an "RC"-prefixed field only when the stored code is non-empty.
 */
using System;


namespace jaltaRen.WFM.Controller.TotalView.RealTime
{
	public class AgentStateInfo
	{
		#region private member variables
		Guid	m_Pkey		= System.Guid.Empty;
		Guid	m_Media		= System.Guid.Empty;
		string m_AgentID	= string.Empty;

		jaltaRen.Realtime.AgentStateData m_Data;

		DateTime m_EventStartedAt;
		sbyte m_EventState;
		string m_MKB_RC;
		#endregion

		#region properties
		public DateTime EventStartedAt
		{
			get {return m_EventStartedAt;}
		}
		#endregion

		#region constructors
		public AgentStateInfo(Guid pkey, Guid media, string id, jaltaRen.Realtime.AgentStateData data, 
			DateTime eventStartedAt, sbyte eventState, string MKB_RC) 
		{
			m_Pkey = pkey;
			m_Media = media;
			m_AgentID = id;
			m_Data = data;

			// message information
			m_EventStartedAt = eventStartedAt;
			m_EventState = eventState;
			m_MKB_RC = MKB_RC;
		}
		#endregion

		#region public methods
		/// <summary>
		/// For agent "A1" in state 3 with code "7", the result is "A1|3|HHmmss|MMddyyyy|RC7,".
		/// </summary>
		public string Serialize()
		{
			int eventState		= 0;
			DateTime eventStartedAt = DateTime.Now.ToUniversalTime();

			// The data object is only tested for null here. A null snapshot reports state 0 at the
			// moment of serialization instead of the stored values.
			if (m_Data != null)
			{
				eventState = m_EventState;
				eventStartedAt = m_EventStartedAt.ToUniversalTime();
			}

			string msg = "";

			// An empty code selects the four-field form. The code must not be null, since its
			// Length is read.
			if (m_MKB_RC.Length > 0)
			{
				msg += string.Format("{0}|{1}|{2}|{3}|RC{4},",
					m_AgentID, eventState.ToString(), eventStartedAt.ToString("HHmmss"), 
					eventStartedAt.ToString("MMddyyyy"), m_MKB_RC);
			}
			else
			{
				msg += string.Format("{0}|{1}|{2}|{3},",
					m_AgentID, eventState.ToString(), eventStartedAt.ToString("HHmmss"), 
					eventStartedAt.ToString("MMddyyyy"));
			}

			return msg;
		}

		#endregion
	}
}
