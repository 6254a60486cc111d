/*
 * Describes one service process as an XML-serializable record of a name, service name, status
 * text, local and remote flags, a description and a friendly name. The parameterless constructor
 * is used by the serializer and leaves every string null and both flags false. The other two
 * constructors fill the fields directly, and every property is a plain get and set.
 */
namespace jaltaRen.EnterpriseServices.Management.Types
{
	#region usings

	using System.Xml.Serialization;

	#endregion

	[XmlType(Namespace = NamespaceConsts.ESMGMTTYPES, TypeName = "ServiceProcessInfo")]

	public class ServiceProcessInfo
	{
		#region members

			private string m_Name;
			private string m_ServiceName;
			private string m_Status;
			/// <summary>
			/// IsLocal and IsRemote are independent fields, so nothing stops both being true or
			/// both false.
			/// </summary>
			private bool m_isLocal;
			private bool m_isRemote;
			private string m_description;
			private string m_friendlyName;

		#endregion

		#region constructors

		public ServiceProcessInfo()
		{
		}

		/// <summary>
		/// Leaves Status null, so use the longer overload when a status is known. isRemote comes
		/// before isLocal in the parameter list, which means swapped arguments still compile.
		/// </summary>
		public ServiceProcessInfo (string name, string serviceName, bool isRemote, bool isLocal, string description, string friendlyName)
		{
			m_Name = name;
			m_ServiceName = serviceName;
			m_isLocal = isLocal;
			m_isRemote = isRemote;
			m_description = description;
			m_friendlyName = friendlyName;
		}

		public ServiceProcessInfo(string name, string serviceName, string status, bool isRemote, bool isLocal, string description, string friendlyName)
		{
			m_Name = name;
			m_ServiceName = serviceName;
			m_Status = status;
			m_isLocal = isLocal;
			m_isRemote = isRemote;
			m_description = description;
			m_friendlyName = friendlyName;
		}

		#endregion

		#region properties

		public bool IsRemote
		{
			get
			{
				return m_isRemote;
			}
			set
			{
				m_isRemote = value;
			}
		}

		public bool IsLocal
		{
			get
			{
				return m_isLocal;
			}
			set
			{
				m_isLocal = value;
			}
		}

		public string Name
		{
			get
			{
				return m_Name;
			}
			set
			{
				m_Name = value;
			}
		}

		public string Status
		{
			get
			{
				return m_Status;
			}
			set
			{
				m_Status = value;
			}
		}
		public string ServiceName
		{
			get
			{
				return m_ServiceName;
			}
			set
			{
				m_ServiceName = value;
			}
		}

		public string Description
		{
			get
			{
				return m_description;
			}
			set
			{
				m_description = value;
			}
		}

		public string FriendlyName
		{
			get
			{
				return m_friendlyName;
			}
			set
			{
				m_friendlyName = value;
			}
		}

		#endregion
	}
}
