using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types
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
}
