/*
 * Extends Identity with the profile of a signed-in user: names and mail settings, an optional SMTP
 * server, agent, role and employee ids, real-time site data, printing and reporting preferences,
 * language, authorization data and feature flags. Most members are plain stored values for XML
 * serialization. Two read-only properties are computed and marked XmlIgnore, so they are never
 * written out: Culture is built lazily from LanguageCode and then cached, and DefaultSecurityRole
 * picks the first role id.
 */
namespace jaltaRen.EnterpriseServices.Management.Types
{
	#region usings

	using System;
	using System.Xml.Serialization;
	using System.Globalization;
	using System.Runtime.Serialization;

	#endregion

	[KnownType(typeof(GregorianCalendar))]
	[XmlType(Namespace = NamespaceConsts.ESMGMTTYPES, TypeName = "UserIdentity")]
	public class UserIdentity : Identity
	{
		#region properties

		private Guid[] m_agentIDs;
		private Guid m_userID;
		private Guid[] m_securityRoleIDs;
		private Guid m_employeeID;
		private Guid m_realTimeSite;
		private bool m_isRealTime;
		private CultureInfo m_culture;
		private string m_exchangePublicFolderName;
		private DSAuthorization m_authorizationData;
		private SMTPServer m_smtpServer;
		private bool m_PrintLocally;
		private string m_PreferredPrinter;
		private int m_UseEmpEmailForReportDistribution;
		private bool m_bIsUsingLCS = false;
		private string m_sharedFlexFolder;

        /// <summary>
        /// IsCCSEnabled and IsChatEnabled are auto-properties that default to false, like the other
        /// flags.
        /// </summary>
        public bool IsCCSEnabled { get; set; }

		#endregion

		#region constructors

		public UserIdentity()
		{
		}

		#endregion

		#region public properties

		/// <summary>
		/// These name and mail strings start empty rather than null. The strings declared above
		/// them, such as SharedFlexFolder and PreferredPrinter, start null.
		/// </summary>
		private string m_firstName		= string.Empty;
		private string m_lastName		= string.Empty;
		private string m_email			= string.Empty;
		private string m_mailServer		= string.Empty;
		private string m_middleName		= string.Empty;
		private string m_reportingNumber= string.Empty;
		/// <summary>
		/// LanguageID and LanguageCode start as 1 and en-US but are set separately. Changing one
		/// never updates the other, and Culture reads only the code.
		/// </summary>
		private int m_languageID		= 1;
		private string m_languageCode	= "en-US";

		public string FirstName
		{
			get
			{
				return m_firstName;
			}
			set
			{
				m_firstName = value;
			}
		}

		public string SharedFlexFolder
		{
			get
			{
				return m_sharedFlexFolder;
			}
			set
			{
				m_sharedFlexFolder = value;
			}
		}
		
		public string LastName
		{
			get
			{
				return m_lastName;
			}
			set
			{
				m_lastName = value;
			}
		}

		public string MiddleName
		{
			get
			{
				return m_middleName;
			}
			set
			{
				m_middleName = value;
			}
		}



		public string Email
		{
			get
			{
				return m_email;
			}
			set
			{
				m_email = value;
			}
		}

		public string MailServer
		{
			get
			{
				return m_mailServer;
			}
			set
			{
				m_mailServer = value;
			}
		}

		public SMTPServer SMTPServer
		{
			get
			{
				return m_smtpServer;
			}
			set
			{
				m_smtpServer = value;
			}
		}

		public Guid[] AgentIDs
		{
			get
			{
				return m_agentIDs;
			}
			set
			{
				m_agentIDs = value;
			}
		}

		public Guid UserID
		{
			get
			{
				return m_userID;
			}
			set
			{
				m_userID = value;
			}
		}

		public Guid[] SecurityRoleIDs
		{
			get
			{
				return m_securityRoleIDs;
			}
			set
			{
				m_securityRoleIDs = value;
			}
		}

		public Guid EmployeeID
		{
			get
			{
				return m_employeeID;
			}
			set
			{
				m_employeeID = value;
			}
		}

		public string ReportingNumber
		{
			get
			{
				return m_reportingNumber;
			}
			set
			{
				m_reportingNumber = value;
			}
		}

		public Guid RealTimeSite
		{
			get
			{
				return m_realTimeSite;
			}
			set
			{
				m_realTimeSite = value;
			}
		}

		public bool IsRealTime
		{
			get
			{
				return m_isRealTime;
			}
			set
			{
				m_isRealTime = value;
			}
		}

		public int LanguageID
		{
			get
			{
				return m_languageID;
			}
			set
			{
				m_languageID = value;
			}
		}

		public string LanguageCode
		{
			get
			{
				return m_languageCode;
			}
			set
			{
				m_languageCode = value;
			}
		}

		public bool PrintLocally
		{
            get { return m_PrintLocally; }
            set { m_PrintLocally = value; }
		}

		public int UseEmpEmailForReportDistribution
		{
			get { return m_UseEmpEmailForReportDistribution; }
			set { m_UseEmpEmailForReportDistribution = value; }
		}


        public string PreferredPrinter
        {
            get { return m_PreferredPrinter; }
            set { m_PreferredPrinter = value; }
        }

		[XmlIgnore]
		public CultureInfo Culture
		{
			get
			{
				// The culture is created on first read and cached, so setting LanguageCode
				// afterwards leaves Culture on the old language. If the code is null or is a name
				// CultureInfo does not recognise, the constructor throws here rather than when the
				// code was set.
				if (m_culture == null)
				{
					m_culture = new CultureInfo(m_languageCode);
				}

				return m_culture;
			}
		}

		public string ExchangePublicFolderName
		{
			get
			{
				return m_exchangePublicFolderName;
			}
			set
			{
				m_exchangePublicFolderName = value;
			}
		}

		[XmlIgnore]
		public Guid DefaultSecurityRole
		{
			get
			{
				Guid id = Guid.Empty;

				// A null or empty role list yields Guid.Empty; otherwise the first id wins. For
				// roles {A, B} the default is A, so the order of the array matters.
				if (m_securityRoleIDs != null && m_securityRoleIDs.Length > 0)
				{
					id = m_securityRoleIDs[0];
				}

				return id;
			}
		}

		public DSAuthorization AuthorizationData
		{
			get
			{
				return m_authorizationData;
			}
			set
			{
				m_authorizationData = value;
			}
		}

		public bool IsUsingLCS
		{
			get
			{
				return m_bIsUsingLCS;
			}
			set
			{
				m_bIsUsingLCS = value;
			}
		}

		public bool IsChatEnabled { get; set; }


		#endregion
	}
}
