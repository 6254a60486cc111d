/*
 * Defines a status request message that adds one agent-group field after the common header. The
 * constructor defaults it to the StatReq type with one record and the group "All". Deserialize
 * parses the header first and then reads the group.
 */
using jaltaRen.Framework.Common.Logging;

using System;

namespace jaltaRen.WFM.Controller.TotalView.RealTime
{
	/// <summary>
	/// Summary description for AgentStatusReqMsg.
	/// </summary>
	public class AgentStatusReqMsg : MsgHeader
	{
		#region private member variables
		private string m_AgentGroup;
		#endregion
		#region properties
		public string AgentGroup
		{
			get { return m_AgentGroup; }
			set { m_AgentGroup = value; }
		}
		#endregion

		#region constructors
		public AgentStatusReqMsg()
		{
			this.MsgType = MsgTypes.StatReq;
			this.RecordCount = 1;
			m_AgentGroup = "All";
		}
		#endregion
		#region public methods
		public override string Serialize()
		{
			return string.Format("{0}{1},", base.Serialize(), AgentGroup);
		}

		public override bool Deserialize(string msg)
		{
			if (!base.Deserialize(msg))
				return false;

			string[] fields = msg.Split(new char[]{','});

			// A header-only string that ends in a comma splits into two fields, the second empty,
			// so AgentGroup becomes "". Without that trailing comma the method returns false.
			if (fields.Length > 1)
			{
				string[] credFields = fields[1].Split(new char[]{'|'});

				if (credFields.Length >= 1)
				{
					this.AgentGroup = credFields[0];
					return true;
				}
			}

			return false;
		}
		#endregion
	}
}
