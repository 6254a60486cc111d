/*
 * Holds one agent's key, reporting value and name parts. Agents are made only through the
 * BuildAgent factories, which return null instead of an agent when a required string is missing.
 * Instances sort by their reporting string, and Extension is the one field that can change after
 * construction.
 */
using System;

namespace jaltaRen.Realtime {

	public class Agent : System.IComparable{
		#region Fields
		private string m_reporting;
		private string m_firstName;
		private string m_lastName;
		private System.Guid m_pKey;
		/// <summary>
		/// No constructor or builder sets this field, so it stays null until the Extension setter
		/// is called.
		/// </summary>
		private string m_extension;
		#endregion

		#region Constructors
		private Agent(System.Guid pKey, string reporting, string firstName, string lastName) {
			m_pKey = pKey;
			m_reporting = reporting;
			m_firstName = firstName;
			m_lastName = lastName;
		}
		#endregion

		#region builder
		public static Agent BuildAgent(jaltaRen.EnterpriseServices.Configuration.Types.DSAgent.tblConfig_AgentRow agentRow) {
			if(agentRow == null) {
				// A null row gives null rather than an exception. Callers such as the alert-filter
				// helpers add whatever comes back.
				return null;
			}
			return BuildAgent(agentRow.Pkey,
				agentRow.Reporting,
				agentRow.FirstName,
				agentRow.LastName);
		}

		public static Agent BuildAgent(System.Guid pKey, string reporting, string firstName, string lastName) {
			Agent agent = null;
			// The key is not checked. Only the reporting, first-name and last-name strings must be
			// non-null.
			if(reporting != null && firstName != null && lastName != null ) {
				agent = new Agent(pKey,reporting,firstName,lastName);
			}
			return agent;
		}

		#endregion

		#region properties
		public System.Guid Pkey { get { return m_pKey; } }
		public string Reporting { get { return m_reporting; } }
		public string FirstName { get { return m_firstName; } }
		public string LastName { get { return m_lastName; } }
		public string FullName1 { get { return FirstName + " " + LastName; } }
		public string FullName2 { get { return LastName + ", " + FirstName; } }
		public string Extension { get { return m_extension; } set { m_extension = value; } }
		#endregion
		
		#region IComparable Members

		public int CompareTo(object obj) {
			Agent ag = obj as Agent;
			int retVal = 0;
			if(ag == null) {
				throw new ArgumentException("Agent can only be compared to another agent");
			}
			// The other agent's value is passed first, so sorting is descending by reporting. For
			// example, if this.Reporting is "A" and ag.Reporting is "B", Compare("B","A") is
			// positive, and this agent sorts after the other.
			retVal = String.Compare(ag.Reporting,this.Reporting);
			return retVal;
		}
		#endregion
	}
}
