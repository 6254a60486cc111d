using System;

namespace jaltaRen.BAL.DataAnalysis.ConcurrentAgents
{
	#region Base Class
	/// <summary>
	/// Base for one blocked login. Key identifies the entry in the blocked-logins dictionary, so
	/// two logins with the same Key are treated as the same blocked agent and raise only one alarm.
	/// </summary>
	public abstract class BlockedLogin
	{
		private string mKey;
		private string mEmployeeId;
		private string mAgentId;
		private DateTime? mDateAdded;
		private string mType;

		/// <summary>
		/// Alarm name of the object
		/// </summary>
		public abstract String AlarmName();

		/// <summary>
		/// Alarm identifier of the object
		/// </summary>
		public abstract Guid AlarmIdentifier();

		/// <summary>
		/// Alarm classifier of the object
		/// </summary>
		public abstract String AlarmClassifier();

		/// <summary>
		/// Additional alarm details of the object
		/// </summary>
		public abstract string AdditionalDetails();

		#region Properties

		public string Key
		{
			get { return mKey; }
			set{ mKey = value; }
		}

		public string EmployeeId
		{
			get { return mEmployeeId; }
			set { mEmployeeId = value; }
		}

		public string AgentId
		{
			get { return mAgentId; }
			set { mAgentId = value; }
		}

		public DateTime? DateAdded
		{
			get { return mDateAdded; }
			set { mDateAdded = value; }
		}

		public string Type
		{
			get { return mType; }
			set { mType = value; }
		}
		#endregion

		/// <summary>
		/// Key, Type and DateAdded are left unset here; each derived constructor must set Key
		/// before the object is added to a dictionary, or a null key will throw.
		/// </summary>
		public BlockedLogin(string employeeId, string agentId)
		{
			EmployeeId = employeeId;
			AgentId = agentId;
		}
	}
	#endregion

	#region Derived classes

	/// <summary>
	/// Type used for multimedia agents who failed to login due to a missing multimedia license.
	/// </summary>
	public class MultimediaLogin : BlockedLogin
	{
		public override string AlarmName()
		{
			return "BlockedMultimediaLogin";
		}

		public override Guid AlarmIdentifier()
		{
			return Monitoring.Client.Alarms.AlarmIdentifiers.BlockedMultimediaLogin;
		}

		public override string AlarmClassifier()
		{
			return string.Format("Employee ID: {0}", this.EmployeeId);
		}

		public override string AdditionalDetails()
		{
			return string.Format("{0}: {1}",
			                     Properties.Resources.AdditionalDetails,
			                     Properties.Resources.NoMultimediaLicense);
		}

		/// <summary>
		/// Multimedia agents have no separate agent id, so the employee id is passed as both
		/// EmployeeId and AgentId.
		/// </summary>
		public MultimediaLogin(string employeeId, DateTime? dateAdded = null)
			: base(employeeId, employeeId)
		{
			DateAdded = dateAdded;
			Type = "multimedia";
			// Example: employee "E42" gives key "multimedia:E42", so repeated failures by one
			// employee collapse to one entry.
			Key = string.Format("{0}:{1}", Type, employeeId);
		}
	}

	/// <summary>
	/// Type used for voice agents who failed to login due to a missing voice license.
	/// </summary>
	public class VoiceLogin : BlockedLogin
	{
		public override string AlarmName()
		{
			return "BlockedVoiceLogin";
		}

		public override Guid AlarmIdentifier()
		{
			return Monitoring.Client.Alarms.AlarmIdentifiers.BlockedVoiceLogin;
		}

		public override string AlarmClassifier()
		{
			// The classifier identifies the alarm instance, so clearing must rebuild the same
			// string from the same employee and agent ids.
			return string.Format("Employee ID: {0} - Agent ID: {1}", this.EmployeeId, this.AgentId);
		}

		public override string AdditionalDetails()
		{
			return string.Format("{0}: {1}",
			                     Properties.Resources.AdditionalDetails,
			                     Properties.Resources.NoVoiceLicense);
		}

		public VoiceLogin(string employeeId, string agentId, DateTime? dateAdded = null)
			: base(employeeId, agentId)
		{
			DateAdded = dateAdded;
			Type = "voice";
			// Includes the agent id because one employee may block on more than one voice agent
			// id; "E42" with agent "7001" gives "voice:E42:7001".
			Key = string.Format("{0}:{1}:{2}", Type, employeeId, agentId);
		}
	}

	#endregion
}
