using System;

using System.Runtime.Serialization;
using System.Xml.Serialization;
using jaltaRen.EnterpriseServices.Communications;
using jaltaRen.EnterpriseServices.Communications.Types;

namespace jaltaRen.EnterpriseServices.Configuration.Types
{
	#region WallboardCommand
	/// <summary>
	/// DeviceID selects the target wallboard; Data is an uninterpreted payload whose meaning
	/// depends on CommandType.
	/// </summary>
	[Serializable()]
	[DataContract()]
	[XmlType(TypeName="WallboardCommand", Namespace="http://www.jaltaren.com/es/2005/07/configuration/types/")]
	public class WallboardCommand
	{
		private WallboardCommandTypes	m_commandType;
		private Guid					m_deviceID;
		private string					m_data;

		#region Public Properties
		[DataMember()]
		public WallboardCommandTypes CommandType
		{
			get { return m_commandType; }
			set { m_commandType = value; }
		}

		[DataMember()]
		public Guid DeviceID
		{
			get { return m_deviceID; }
			set { m_deviceID = value; }
		}

		[DataMember()]
		public string Data
		{
			get { return m_data; }
			set { m_data = value; }
		}
		#endregion
	}
	#endregion

	#region WallboardNetworkCommandEventArgs
	[Serializable()]
	[DataContract()]
	public class WallboardNetworkCommandEventArgs : EventArgs
	{
		/// <summary>
		/// Null when the parameterless constructor is used, which serialization relies on;
		/// consumers must check before reading command fields.
		/// </summary>
		WallboardCommand		m_wallboardCommand;

		#region Constructor
		public WallboardNetworkCommandEventArgs()
		{
		}

		public WallboardNetworkCommandEventArgs(WallboardCommand wallboardCommand)
		{
			m_wallboardCommand = wallboardCommand;
		}
		#endregion

		#region Public Properties
		[DataMember]
		public WallboardCommand WallboardCommand
		{
			get { return m_wallboardCommand; }
			set	{ m_wallboardCommand = value; }
		}
		#endregion
	}
	#endregion
}
