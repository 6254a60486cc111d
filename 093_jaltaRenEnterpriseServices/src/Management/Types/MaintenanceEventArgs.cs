/*
 * Carries the outcome of a maintenance run as event arguments: when it started and finished, and
 * whether it completed and whether errors occurred. The four properties simply store what is
 * assigned, with no check that Finished follows Started. DataContract and DataMember let them pass
 * through data-contract serialization, and Serializable covers binary formatting.
 */
namespace jaltaRen.EnterpriseServices.Management.Types
{
	#region usings

	using System;
	using System.Runtime.Serialization;

	#endregion

	[Serializable]
	[DataContract]
	public class MaintenanceEventArgs : EventArgs
	{
		#region members

		private DateTime m_started;
		private DateTime m_finished;
		private bool m_hasComplete;
		private bool m_hasErrors;

		#endregion

		#region constructors

		public MaintenanceEventArgs()
		{

		}

		#endregion

		#region properties

		[DataMember]
		public DateTime Started
		{
			get
			{
				return m_started;
			}
			set
			{
				m_started = value;
			}
		}

		[DataMember]
		public DateTime Finished
		{
			get
			{
				return m_finished;
			}
			set
			{
				m_finished = value;
			}
		}

		[DataMember]
		public bool HasComplete
		{
			get
			{
				return m_hasComplete;
			}
			set
			{
				m_hasComplete = value;
			}
		}

		[DataMember]
		public bool HasErrors
		{
			get
			{
				return m_hasErrors;
			}
			set
			{
				m_hasErrors = value;
			}
		}


		#endregion
	}
}
