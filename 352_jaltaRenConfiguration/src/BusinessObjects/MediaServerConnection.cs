/*
 * Reads and writes a semicolon-delimited connection string for one of five connection kinds:
 * serial COM, TCP, FTP, file or VT100. A constructor stores the string and, unless the connection
 * is disabled, ParseString picks the kind from the first token and passes the whole string to a
 * kind-specific parser that fills the fields. ToDelimitedString rebuilds the string from the
 * current properties in the same field order, so a parsed string round-trips. Two CSLA validation
 * rules check the port and the FTP host, and the nested Properties class registers property
 * metadata and builds a name lookup over it.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Csla;
using Csla.Validation;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using System.Linq;


namespace jaltaRen.Configuration.BusinessObjects
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
	#region Business Methods

	#region Public c'tors

	/// <summary>
	/// Fields for every connection kind live side by side; only those matching ConnectionType are
	/// written back by ToDelimitedString, so values parsed for another kind stay in memory but are
	/// dropped on output.
	/// </summary>
	[Serializable]
	public class MediaServerConnection : Entity<MediaServerConnection>
	{
		public const int DEFAULT_SMDR_TCPIP_PORT = 1752;
        public const int DEFAULT_ACD_TCPIP_PORT = 15373;
        public const int DEFAULT_ACD_TRAFFIC_PORT = 1754;
        public const int DEFAULT_FTP_PORT = 21;
        public const int DEFAULT_VT100_PORT = 23;

        /// <summary>
        /// These are the leading tokens matched by the switch in ParseString and written first by
        /// ToDelimitedString; the match is case-sensitive, so a string starting with "tcp" is not
        /// recognised.
        /// </summary>
        private const string STRING_START_COM = "COM";
		private const string STRING_START_TCP = "TCP";
		private const string STRING_START_FTP = "FTP";
        private const string STRING_START_FILE = "FILE";
        private const string STRING_START_VT100 = "VT100";

        /// <summary>
        /// Used only by CheckValidPort to choose which port error message to show for a TCP
        /// connection.
        /// </summary>
        private ConnectionSettingType m_connectionSettingType;

		private ConnectionTypes m_connectionType;
		private TCPNameTypes m_tcpNameType;
		private BaudRates m_baudRate;
		private DataBits m_dataBits;
		private string m_parityBit;
		private StopBits m_stopBits;
		/// <summary>
		/// Holds either a dotted numeric address or a host name; the TCP, FTP and VT100 parsers all
		/// write it, and PortNumber is shared the same way.
		/// </summary>
		private string m_IPAddress;
		private int m_PortNumber;
		private int m_comPort;

        //FTP fields
        private string m_ftpUserName;
        /// <summary>
        /// The FTP user name field above and this password are also filled by ParseVT100String and
        /// written for VT100, so the FTP properties double as VT100 credentials.
        /// </summary>
        private string m_ftpPassword;
        private string m_ftpSubDir;

        private string m_filePath;

        private bool m_connectionDisabled;

		/// <summary>
		/// Keeps the string given to the constructor; neither ToDelimitedString nor the property
		/// setters update it.
		/// </summary>
		private string m_delimitedConnectionString;

		#region Factory methods




		#endregion

		#region Default c'tor

		/// <summary>
		/// Touching Properties runs its static constructor first, so the properties are registered
		/// before Initialize copies the Name and ID field names onto the base entity's metadata.
		/// </summary>
		static MediaServerConnection()
		{
			MediaServerConnection.Properties.Initialize();
		}

		public MediaServerConnection() { }

		#endregion

		#region Overloaded c'tor
		/// <summary>
		/// A null or empty string counts as disabled, which also keeps ParseString from being
		/// called on it.
		/// </summary>
		public MediaServerConnection(string PBXConnString, ConnectionSettingType settingType) 
			: this(PBXConnString, settingType, string.IsNullOrEmpty(PBXConnString)) { }

		public MediaServerConnection(string PBXConnString, ConnectionSettingType settingType, bool isDisabled)
		{
			m_connectionSettingType = settingType;
			m_delimitedConnectionString = PBXConnString;

			m_connectionDisabled = isDisabled;
			// A disabled connection keeps default values everywhere except the type, so PortNumber
			// is 0; ToDelimitedString then returns an empty string, which this constructor again
			// reads as disabled.
			if (isDisabled)
			{
				m_connectionType = ConnectionTypes.TCP;
				return;
			}

			ParseString(m_delimitedConnectionString);
        }

		
		#endregion

		#endregion

		#region Business Properties and Methods

		public ConnectionSettingType ConnectionSettingType
		{
			get { return m_connectionSettingType; }
			set { m_connectionSettingType = value; }
		}

		/// <summary>
		/// Setting this does not reparse; call ParseString to refresh the fields from a new string.
		/// </summary>
		public string DelimitedConnectionString
		{
			get { return m_delimitedConnectionString; }
			set { m_delimitedConnectionString = value; }
		}

		/// <summary>
		/// When true, ToDelimitedString returns an empty string and the port rule passes whatever
		/// the port is.
		/// </summary>
		public bool ConnectionDisabled
		{
			get { return m_connectionDisabled; }
			set { m_connectionDisabled = value; PropertyHasChanged("ConnectionDisabled"); }
		}

		public string IPOctet1
		{
			get
			{
				// A null address, or one with fewer parts than the octet asked for, gives an empty
				// string in this getter and the others.
				return GetIPOctet(0);
			}
		}

		public string IPOctet2
		{
			get
			{
				return GetIPOctet(1);
			}
		}

		public string IPOctet3
		{
			get
			{
				return GetIPOctet(2);
			}
		}

		public string IPOctet4
		{
			get
			{
				return GetIPOctet(3);
			}
		}

		private string GetIPOctet(int index)
		{
			if (string.IsNullOrEmpty(m_IPAddress))
				return string.Empty;
			string[] octets = m_IPAddress.Split(char.Parse("." ));
			return index < octets.Length ? octets[index] : string.Empty;
		}

        public string SimFilePath
        {
			get { return m_filePath; }
			set { m_filePath = value; PropertyHasChanged("SimFilePath"); }
        }

		public ConnectionTypes ConnectionType
		{
			get { return m_connectionType; }
			set { m_connectionType = value; PropertyHasChanged("ConnectionType"); }
		}

		/// <summary>
		/// Set only by the parsers from the host text; assigning IPAddress later does not update
		/// it.
		/// </summary>
		public TCPNameTypes TCPNameType
		{
			get { return m_tcpNameType; }
			set { m_tcpNameType = value; }
		}

		/// <summary>
		/// This setter and the other serial settings below do not call PropertyHasChanged, so they
		/// neither mark the object dirty nor rerun validation rules.
		/// </summary>
		public BaudRates BaudRate
		{
			get { return m_baudRate; }
			set { m_baudRate = value; }
		}

		public DataBits DataBit
		{
			get { return m_dataBits; }
			set { m_dataBits = value; }
		}

		public string ParityBit
		{
			get { return m_parityBit; }
			set { m_parityBit = value; }
		}

		public StopBits StopBit
		{
			get { return m_stopBits; }
			set { m_stopBits = value; }
		}

		public string IPAddress
		{
			get { return m_IPAddress; }
			set { m_IPAddress = value; PropertyHasChanged("IPAddress"); }
		}

		public int PortNumber
		{
			get { return m_PortNumber; }
			set { m_PortNumber = value; PropertyHasChanged("PortNumber"); }
		}

		public int ComPort
		{
			get { return m_comPort; }
			set { m_comPort = value; }
		}

        public string FTPUserName
        {
            get { return m_ftpUserName; }
			set { m_ftpUserName = value; PropertyHasChanged("FTPUserName"); }
        }

        public string FTPPassword
        {
			get { return m_ftpPassword; }
			set { m_ftpPassword = value; PropertyHasChanged("FTPPassword"); }
        }

        public string FTPSubDir
        {
			get { return m_ftpSubDir; }
			set { m_ftpSubDir = value; PropertyHasChanged("FTPSubDir"); }
        }


		/// <summary>
		/// The string must not be null. Missing fields throw IndexOutOfRangeException and a
		/// non-numeric port throws FormatException, and the constructors do not catch either.
		/// </summary>
		public void ParseString(string stringToParse)
		{
			string[] connectionSplit = stringToParse.Split(char.Parse(";" ));

			// An unknown first token matches no case, so nothing is parsed and the connection type
			// keeps its previous value.
			switch (connectionSplit[0])
			{
				case STRING_START_COM:
					m_connectionType = ConnectionTypes.COM;
					ParseComString(stringToParse);
					break;

				case STRING_START_TCP:
					m_connectionType = ConnectionTypes.TCP;
					ParseTCPString(stringToParse);
					break;

				case STRING_START_FTP:
					m_connectionType = ConnectionTypes.FTP;
					ParseFTPString(stringToParse);
					break;
                case STRING_START_FILE:
                    m_connectionType = ConnectionTypes.File;
                    ParseFileString(stringToParse);
                    break;
                case STRING_START_VT100:
                    m_connectionType = ConnectionTypes.VT100;
                    ParseVT100String(stringToParse);
                    break;

				default:
					break;
			}
		}

		/// <summary>
		/// Expects "COM;port;baud;databits;parity;stopbits;", the order ToDelimitedString writes;
		/// baud, data and stop bits are parsed as enum names or numbers, and the parity text is
		/// kept as given.
		/// </summary>
		private void ParseComString(string stringToParse)
		{
			string[] comSplit = stringToParse.Split(char.Parse(";" ));

			m_comPort = int.Parse(comSplit[1]);
			m_baudRate = (BaudRates)Enum.Parse(typeof(BaudRates), comSplit[2]);
			m_stopBits = (StopBits)Enum.Parse(typeof(StopBits), comSplit[5]);
			m_dataBits = (DataBits)Enum.Parse(typeof(DataBits), comSplit[3]);
			m_parityBit = comSplit[4];
		}

		private void ParseTCPString(string stringToParse)
		{
			string[] splitColon = stringToParse.Split(
				char.Parse(";" ))[1].Split(char.Parse(":" ));

			m_IPAddress = splitColon[0];
			m_PortNumber = int.Parse(splitColon[1]);
			m_tcpNameType = Regex.IsMatch(m_IPAddress, "[a-z,A-Z]") ? TCPNameTypes.DNSName : TCPNameTypes.IPAddress;
		}

		/// <summary>
		/// Example: "FTP;srv1:21;user;pw;in;" gives host "srv1", port 21, user "user", password
		/// "pw" and subdirectory "in".
		/// </summary>
		private void ParseFTPString(string stringToParse)
		{
			string[] ftpSplit = stringToParse.Split(char.Parse(";" ));
			string[] splitColon = ftpSplit[1].Split(char.Parse(":" ));
			m_IPAddress = splitColon[0];
			m_PortNumber = int.Parse(splitColon[1]);
			m_ftpUserName = ftpSplit[2];
			m_ftpPassword = ftpSplit[3];
			m_ftpSubDir = ftpSplit[4];
			m_tcpNameType = Regex.IsMatch(m_IPAddress, "[a-z,A-Z]") ? TCPNameTypes.DNSName : TCPNameTypes.IPAddress;
		}

        private void ParseFileString(string stringToParse)
        {
            string[] fileSplit = stringToParse.Split(char.Parse(";"));
            m_filePath = fileSplit[1];
        }

        private void ParseVT100String(string stringToParse)
        {
            //VT100; < IPAddress >:< Port Number >; < UserName >; < Password >;
            string[] fileSplit = stringToParse.Split(char.Parse(";"));
            // The credential checks count the empty entry left by the trailing semicolon:
            // "VT100;srv1:23;" splits into 3 parts and sets neither, "VT100;srv1:23;user;" into 4
            // and sets only the user, and "VT100;srv1:23;user;pw;" into 5 and sets both.
            string[] splitColon = fileSplit[1].Split(char.Parse(":"));

            this.m_IPAddress = splitColon[0];
            this.m_PortNumber = int.Parse(splitColon[1]);

            // Credentials are optional for vt100 port
            if (2 < fileSplit.Length - 1)
                this.m_ftpUserName = fileSplit[2];

            if (3 < fileSplit.Length - 1)
                this.m_ftpPassword = fileSplit[3];

            m_tcpNameType = Regex.IsMatch(m_IPAddress, "[a-z,A-Z]") ? TCPNameTypes.DNSName : TCPNameTypes.IPAddress;
        }


        public string ToDelimitedString()
        {
			string delimitedConnectionString = string.Empty;

			try
			{


				if (m_connectionDisabled)
					return string.Empty;

				switch (ConnectionType)
				{
					case ConnectionTypes.COM:
						// The order port, baud, data bits, parity, stop bits matches the indexes
						// ParseComString reads.
						delimitedConnectionString =
							string.Join( ";",
								new[] {
									STRING_START_COM,
									ComPort.ToString(),
									BaudRate.ToString(),
									DataBit.ToString(),
									ParityBit,
									StopBit.ToString()
								}) + ";";

						break;

					// string.Join writes null entries as empty text, so an FTP connection with no
					// user name, password or subdirectory yields "FTP;host:21;;;;", which still
					// parses to empty strings.
					case ConnectionTypes.FTP:
						delimitedConnectionString =
							string.Join( ";",
								new[] {
									STRING_START_FTP,
									IPAddress + ":" + PortNumber.ToString(),
									FTPUserName,
									FTPPassword,
									FTPSubDir
								}) + ";";
						break;

					case ConnectionTypes.TCP:
						delimitedConnectionString =
							string.Join( ";",
								new[] {	
									STRING_START_TCP,
									IPAddress + ":" + PortNumber.ToString()
								}) + ";";
						break;

					case ConnectionTypes.File:
						delimitedConnectionString =
							string.Join( ";",
								new[] {
									STRING_START_FILE,
									SimFilePath
								}) + ";";
						break;

					case ConnectionTypes.VT100:
						delimitedConnectionString =
							string.Join(";",
								new[] {
									STRING_START_VT100,
									IPAddress + ":" + PortNumber.ToString(),
									FTPUserName,
									FTPPassword
								}) + ";";
						break;

					// A connection type with no case here yields an empty string, the same output
					// as a disabled connection.
					default:
						delimitedConnectionString = string.Empty;
						break;
				}

			}
			catch (Exception)
			{
			}
            // Any exception thrown while building is swallowed, and whatever was assigned before
            // it, usually the empty start value, is returned.
            return delimitedConnectionString;
        }


		#endregion

		#region EntityObject

		protected override string[] ConstraintValues()
		{
			return new string[0];
		}

		/// <summary>
		/// The entity reads no fields from a query result and adds no parameters of its own, and
		/// ConstraintValues above supplies none.
		/// </summary>
		protected override void LoadFields(IQueryResult aQueryResult)
		{

		}

		protected override void AdditionalParams(IDictionary<string, object> aParams)
		{


		}

		#endregion

		#region Business rules

		/// <summary>
		/// Both rules use priority 1 and are added before the base class rules.
		/// </summary>
		protected override void AddBusinessRules()
		{
			// The description given here is only a default; CheckFTPIPAddressOrDNS replaces it
			// with the message for the case it finds.
			ValidationRules.AddRule<MediaServerConnection, RuleArgs>(
			  CheckFTPIPAddressOrDNS,
			  new RuleArgs(
				  "IPAddress",
				  RuleSeverity.Error,
				  Resources.ErrorInvalidIPAddressOrDNS ),
			  1);

			// This rule is attached to PortNumber but also reads ConnectionType,
			// ConnectionDisabled and ConnectionSettingType.
			ValidationRules.AddRule<MediaServerConnection, RuleArgs>(
				CheckValidPort,
				new RuleArgs(
					"PortNumber",
					RuleSeverity.Error,
					Resources.ErrorFTPPortNumberRequired ),
				1);

			base.AddBusinessRules();
		}

		/// <summary>
		/// Applies only to enabled TCP or FTP connections. The message depends on the feed kind,
		/// but only a port above zero passes.
		/// </summary>
		private static bool CheckValidPort( MediaServerConnection entity, RuleArgs args )
		{
			//This check is only valid if the connection is enabled and the connection type is tcp or ftp
			if(!entity.ConnectionDisabled && (entity.ConnectionType == ConnectionTypes.FTP || entity.ConnectionType == ConnectionTypes.TCP))
			{
				switch ( entity.ConnectionType )
				{
					case ConnectionTypes.TCP:
						// Unknown and any setting not listed share the generic port message.
						switch (entity.ConnectionSettingType)
						{
							case ConnectionSettingType.Unknown:
								args.Description = Resources.ErrorPortNumberRequired;
								break;
							case ConnectionSettingType.SMDR:
                                args.Description = Resources.ErrorSMDRPortNumberRequired;
                                break;
							case ConnectionSettingType.ACD:
                                args.Description = Resources.ErrorACDPortNumberRequired;
                                break;
							case ConnectionSettingType.Traffic:
                                args.Description = Resources.ErrorTrafficPortNumberRequired;
                                break;
							default:
								args.Description = Resources.ErrorPortNumberRequired;
								break;
						}
						break;
					case ConnectionTypes.FTP:
						args.Description = Resources.ErrorFTPPortNumberRequired;
						break;
				}

				// A port of 0, which is the default for an unset int, does not pass.
				return entity.PortNumber > 0;
			}

			return true;
		}

		/// <summary>
		/// Applies only to FTP. A host that is digits and dots only must match the shared IP
		/// address pattern, and any other non-blank host is accepted as a DNS name without further
		/// checks.
		/// </summary>
		private static bool CheckFTPIPAddressOrDNS( MediaServerConnection entity, RuleArgs aArgs )
		{
			if(entity.ConnectionType != ConnectionTypes.FTP)
				return true;
			
			// The first test guards Trim against null; the second rejects a host of only
			// whitespace.
			if ( string.IsNullOrEmpty( entity.IPAddress ) || string.IsNullOrEmpty( entity.IPAddress.Trim() ) )
			{
				aArgs.Description = Resources.ErrorNoIPAddressOrDNS;
				return false;
			}

			if ( Regex.IsMatch( entity.IPAddress.Replace( ".", "" ), "^[0-9]+$" ) )
			{
				aArgs.Description = Resources.ErrorInvalidIPAddressOrDNS;
				string ipRegex = Util.CommonRules.RegExRuleArgs.GetPattern( Util.CommonRules.RegExPatterns.IPAddress );
				return Regex.Match( entity.IPAddress, ipRegex ).Success;
			}

			return true;
		}

		#endregion


		#region Properties class

		/// <summary>
		/// Hides the base entity's Properties class so that property metadata is registered against
		/// MediaServerConnection.
		/// </summary>
		public new static class Properties
		{
			private static MediaServerConnection local;
			private static IDictionary<string, Csla.Core.IPropertyInfo> mPropInfoLookup;
			private static object sync = new object();
			private static object lLookupSync = new object();

			public static PropertyInfo<Guid> ID;
			public static PropertyInfo<string> Name;
			public static PropertyInfo<DateTime> Created;
			public static PropertyInfo<DateTime> LastModified;
			public static PropertyInfo<string> CreatedBy;
			public static PropertyInfo<string> LastModifiedBy;
			public static PropertyInfo<Guid> SiteRefId;

			/// <summary>
			/// Creates the scratch instance on first use; GetAll reads the registered property list
			/// through its FieldManager.
			/// </summary>
			private static MediaServerConnection Local
			{
				get
				{
					if ( local == null )
					{
						lock ( sync )
						{
							local = new MediaServerConnection();
						}
					}
					return local;
				}
			}

            /// <summary>
            /// Copies the storage names chosen below ("Pkey" for ID, "Name" for Name) onto the base
            /// entity's shared property metadata.
            /// </summary>
            internal static void Initialize()
            {
                Entity<MediaServerConnection>.Properties.Name.FieldName = Name.FieldName;
                Entity<MediaServerConnection>.Properties.ID.FieldName = ID.FieldName;
            }

			/// <summary>
			/// Registers seven properties with CSLA and maps each to its storage field name, for
			/// example Created to "CreatedOn" and LastModifiedBy to "ModifiedBy".
			/// </summary>
			static Properties()
			{
				ID = Csla.Core.BusinessBase.RegisterProperty<Guid>( typeof( MediaServerConnection ),
					new PropertyInfo<Guid>( "ID", "ID", default( Guid ), RelationshipTypes.Child ) { FieldName = "Pkey", FieldType = typeof( Guid ) } );
				Name = Csla.Core.BusinessBase.RegisterProperty<string>( typeof( MediaServerConnection ),
					new PropertyInfo<string>( "Name", Resources.Name, string.Empty, RelationshipTypes.Child ) { FieldName = "Name", FieldType = typeof( string ) } );
				Created = Csla.Core.BusinessBase.RegisterProperty<DateTime>( typeof( MediaServerConnection ),
					new PropertyInfo<DateTime>( "Created", Resources.Created, default( DateTime ), RelationshipTypes.Child ) { FieldName = "CreatedOn", FieldType = typeof( DateTime ) } );
				LastModified = Csla.Core.BusinessBase.RegisterProperty<DateTime>( typeof( MediaServerConnection ),
					new PropertyInfo<DateTime>( "LastModified", Resources.LastModified, default( DateTime ), RelationshipTypes.Child ) { FieldName = "ModifiedOn", FieldType = typeof( DateTime ) } );
				CreatedBy = Csla.Core.BusinessBase.RegisterProperty<string>( typeof( MediaServerConnection ),
					new PropertyInfo<string>( "CreatedBy", Resources.CreatedBy, string.Empty, RelationshipTypes.Child ) { FieldName = "CreatedBy", FieldType = typeof( string ) } );
				LastModifiedBy = Csla.Core.BusinessBase.RegisterProperty<string>( typeof( MediaServerConnection ),
					new PropertyInfo<string>( "LastModifiedBy", Resources.LastModifiedBy, string.Empty, RelationshipTypes.Child ) { FieldName = "ModifiedBy", FieldType = typeof( string ) } );
				SiteRefId = Csla.Core.BusinessBase.RegisterProperty<Guid>( typeof( MediaServerConnection ),
					new PropertyInfo<Guid>( "SiteRefId", Resources.SiteRefId, default( Guid ), RelationshipTypes.Child ) { FieldName = "", FieldType = typeof( Guid ) } );
			}

			/// <summary>
			/// Reading a name that was never registered throws KeyNotFoundException from the
			/// dictionary indexer.
			/// </summary>
			public static Csla.Core.IPropertyInfo GetBy( string propertyName )
			{
				return GetAll()[propertyName];
			}

			/// <summary>
			/// The dictionary is built once under the lock and the same instance is returned on
			/// every later call.
			/// </summary>
			public static IDictionary<string, Csla.Core.IPropertyInfo> GetAll()
			{
				lock ( lLookupSync )
				{
					if ( mPropInfoLookup == null )
					{
						mPropInfoLookup = new Dictionary<string, Csla.Core.IPropertyInfo>();
						// Keys are the registered property names, so a duplicate name overwrites
						// the earlier entry instead of throwing.
						Local.FieldManager.GetRegisteredProperties().ForEach( aInfo => mPropInfoLookup[aInfo.Name] = aInfo );
					}
				}
				return mPropInfoLookup;
			}
		}

		#endregion

		#endregion
	}
}
