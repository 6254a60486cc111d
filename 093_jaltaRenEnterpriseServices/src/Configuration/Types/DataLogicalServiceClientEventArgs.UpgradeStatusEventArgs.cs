using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types
{
	#region UpgradeStatusEventArgs
	[Serializable()]
	[DataContract()]
	[XmlType(TypeName="UpgradeStatusEventArgs", Namespace="http://www.jaltaren.com/es/2005/07/configuration/types/")]
	public class UpgradeStatusEventArgs : EventArgs
	{
		TimeSpan							m_estimatedTimeRemaining;
		string								m_UpgradeStatus;

		#region Constructor
		public UpgradeStatusEventArgs()
		{
		}
		public UpgradeStatusEventArgs(string upgradeStatus)
		{
			m_UpgradeStatus = upgradeStatus;
		}

		/// <summary>
		/// EstimatedTimeRemaining stays TimeSpan.Zero when the shorter constructors are used.
		/// </summary>
		public UpgradeStatusEventArgs(string upgradeStatus, TimeSpan estimatedTimeRemaining)
		{
			m_UpgradeStatus = upgradeStatus;
			m_estimatedTimeRemaining = estimatedTimeRemaining;
		}
		#endregion

		#region Public Properties
		[DataMember]
		public string UpgradeStatus
		{
			get { return m_UpgradeStatus; }
			set { m_UpgradeStatus = value; }
		}

		[DataMember]
		public TimeSpan EstimatedTimeRemaining
		{
			get { return m_estimatedTimeRemaining; }
			set	{ m_estimatedTimeRemaining = value;	}
		}
		#endregion
	}
	#endregion
}
