/*
 * Holds the settings of one mail server entry for XML serialization: a Guid key, host name, port,
 * SSL flag, login name and password, sender address and a default flag. Each property only reads
 * or writes its field with no validation, so a port of zero or a malformed address passes through
 * unchanged.
 */
namespace jaltaRen.EnterpriseServices.Management.Types
{
	#region usings

	using System;
	using System.Xml.Serialization;

	#endregion


	/// <summary>
	/// SMTPServer
	/// </summary>
	[XmlType(Namespace = jaltaRen.EnterpriseServices.NamespaceConsts.ESMGMTTYPES, TypeName = "SMTPServer")]
	public class SMTPServer
	{
		#region members
			/// <summary>
			/// Starts as Guid.Empty until a key is assigned.
			/// </summary>
			Guid m_SMTPkey;
			/// <summary>
			/// The string fields start as empty strings, so a fresh instance returns empty text
			/// rather than null until a caller assigns null.
			/// </summary>
			string m_SMTPServerName = string.Empty;
			int m_SMTPPort;
			bool m_SMTPEnableSSL;
			string m_SMTPUsername = string.Empty;
			string m_SMTPPassword = string.Empty;
			string m_SMTPFromEmailAddress = string.Empty;
			bool m_SMTPIsDefault;
		#endregion

		#region constructors

		public SMTPServer()
		{

		}

		#endregion

		#region properties

		public Guid SMTPKey
		{
			get
			{
				return m_SMTPkey;
			}
			set
			{
				m_SMTPkey = value;
			}
		}

		public string SMTPServerName
		{
			get
			{
				return m_SMTPServerName;
			}
			set
			{
				m_SMTPServerName = value;
			}
		}

		public int SMTPPort
		{
			get
			{
				return m_SMTPPort;
			}
			set
			{
				m_SMTPPort = value;
			}
		}

		public bool SMTPEnableSSL
		{
			get
			{
				return m_SMTPEnableSSL;
			}
			set
			{
				m_SMTPEnableSSL = value;
			}
		}

		public string SMTPUsername
		{
			get
			{
				return m_SMTPUsername;
			}
			set
			{
				m_SMTPUsername = value;
			}
		}

		public string SMTPPassword
		{
			get
			{
				return m_SMTPPassword;
			}
			set
			{
				m_SMTPPassword = value;
			}
		}

		public string SMTPFromEmailAddress
		{
			get
			{
				return m_SMTPFromEmailAddress;
			}
			set
			{
				m_SMTPFromEmailAddress = value;
			}
		}

		public bool SMTPIsDefault
		{
			get
			{
				return m_SMTPIsDefault;
			}
			set
			{
				m_SMTPIsDefault = value;
			}
		}

		#endregion
	}
}
