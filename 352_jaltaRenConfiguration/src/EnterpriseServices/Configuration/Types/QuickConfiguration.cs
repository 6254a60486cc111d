/*
 * Holds five on/off switches for a quick configuration, each false by default, and is written to
 * and read from XML under the type name and namespace set by the attribute. Each property only
 * reads or writes its own backing field, with no checks.
 */
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types
{
	[XmlType(Namespace="http://www.jaltaren.com/es/2005/07/configuration/types/",TypeName="QuickConfiguration")]
	public class QuickConfiguration 
	{

		/// <summary>
		/// Because the fields start as false, a switch whose element is absent from the XML stays
		/// off after reading.
		/// </summary>
		private bool m_CreateEmployeeForEachAgents = false;
		private bool m_CreateEmployeeForEachExtensions = false;
		private bool m_CreateExtensionForEachDevice = false;
		private bool m_CreateAgentsForEachDevice = false;
		private bool m_extensionsAreCosted = false;

		public bool ExtensionsAreCosted
		{
			get
			{
				return m_extensionsAreCosted;
			}
			set
			{
				m_extensionsAreCosted = value;
			}
		}

		public bool CreateAgentsForEachDevice
		{
			get
			{
				return m_CreateAgentsForEachDevice;
			}
			set
			{
				m_CreateAgentsForEachDevice = value;
			}
		}

		public bool CreateExtensionForEachDevice
		{
			get
			{
				return m_CreateExtensionForEachDevice;
			}
			set
			{
				m_CreateExtensionForEachDevice = value;
			}
		}

		/// <summary>
		/// With no element attribute, this property's name is also its XML element name, so
		/// renaming it changes the XML it reads and writes.
		/// </summary>
		public bool CreateEmpoyeeForEachExtensions	
		{
			get
			{
				return m_CreateEmployeeForEachExtensions;
			}
			set
			{
				m_CreateEmployeeForEachExtensions = value;
			}
		}

		public bool CreateEmployeeForEachAgents
		{
			get
			{
				return m_CreateEmployeeForEachAgents;
			}
			set
			{
				m_CreateEmployeeForEachAgents = value;
			}
		}

	}
}
