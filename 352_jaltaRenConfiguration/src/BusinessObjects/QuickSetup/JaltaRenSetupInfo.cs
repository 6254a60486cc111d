/*
 * Holds the options for bulk-creating numbered configuration entities. A shared generic base keeps
 * the numeric range, name prefix and suffix, digit length and site, and formats numbers against a
 * dial pattern. One subclass per entity kind passes itself as the type argument and adds the
 * settings that kind needs, such as media servers, hunt-group modes or employee license options.
 * Several subclasses take their default name prefix from resources, but only in some of their
 * constructors. Instances are serializable data holders, and nothing here checks the range order
 * or that referenced ids exist.
 */
using System;
using System.Text;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using Elderix.Routing.Workflow.Common.Telephony;

namespace jaltaRen.Configuration.BusinessObjects.QuickSetup
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    /// <summary>
    /// Base for every quick-setup settings class below, each of which passes its own type as T.
    /// Every constructor ends in one of the two full overloads, which differ only in whether the
    /// range is stored as int or long.
    /// </summary>
    [Serializable()]
    public class QuickSetupInfoBase<T> : IQuickSetupInfo where T : QuickSetupInfoBase<T>
    {
        
        /// <summary>
        /// Start and End are typed object so they can hold either a boxed Int32 or Int64, depending
        /// on which constructor ran. A reader must unbox to that exact type, since unboxing a boxed
        /// Int32 as long throws InvalidCastException.
        /// </summary>
        private object mEnd;
        private string mPostfixname;
        private string mPrefixname;
        private object mStart;
        private int mDigitLength;
        /// <summary>
        /// Guid.Empty marks no site; every constructor assigns this again, and overloads without a
        /// site argument pass Guid.Empty.
        /// </summary>
        private Guid mSiteRefId = Guid.Empty;

        /// <summary>
        /// Empty range 0 to 0 with blank names; the int literals pick the int chain, so the range
        /// is boxed as Int32.
        /// </summary>
        public QuickSetupInfoBase()
            : this(0,0,String.Empty, String.Empty)
        {
            
        }

        public QuickSetupInfoBase(int start, int end):this(start,end,String.Empty, String.Empty)
        {
            
        }

        /// <summary>
        /// Chains down to the full int overload with digit length 0 and no site.
        /// </summary>
        public QuickSetupInfoBase(int start, int end, string prefixname, string postfixname):this(start, end, prefixname, postfixname,0)
        {
           
        }

        public QuickSetupInfoBase(int start, int end, string prefixname, string postfixname,int digitLength):this(start,end,prefixname,postfixname,digitLength,Guid.Empty)
        {
            
        }

        /// <summary>
        /// Full int overload: the range is stored boxed as Int32, so Start and End read back as
        /// int.
        /// </summary>
        public QuickSetupInfoBase(int start, int end, string prefixname, string postfixname, int digitLength, Guid siteRefId)
        {
            mStart = start;
            mEnd = end;
            mPostfixname = postfixname;
            mPrefixname = prefixname;
            mDigitLength = digitLength;
            mSiteRefId = siteRefId;
        }

        /// <summary>
        /// Long overloads let a range go past Int32; this five-argument form leaves the site as
        /// Guid.Empty.
        /// </summary>
        public QuickSetupInfoBase(long start, long end, string prefixname, string postfixname, int digitLength): this(start, end, prefixname, postfixname, digitLength, Guid.Empty)
        {
         
        }

        /// <summary>
        /// Stores the range boxed as Int64; the other assignments match the int overload.
        /// </summary>
        public QuickSetupInfoBase(long start, long end, string prefixname, string postfixname, int digitLength, Guid siteRefId) 
        {
            mStart = start;
            mEnd = end;
            mPostfixname = postfixname;
            mPrefixname = prefixname;
            mDigitLength = digitLength;
            mSiteRefId = siteRefId;
        }

        public string PostfixName
        {
            get { return mPostfixname; }
            set { mPostfixname = value; }
        }

        public string PrefixName
        {
            get { return mPrefixname; }
            set { mPrefixname = value; }
        }

        /// <summary>
        /// The setter accepts any object, so assigning here can change the boxed type away from
        /// what the constructor stored.
        /// </summary>
        public object End
        {
            get { return mEnd; }
            set { mEnd = value; }
        }

        public object Start
        {
            get { return mStart; }
            set { mStart = value; }
        }

        public Guid SiteRefId
        {
            get { return mSiteRefId; }
            set { mSiteRefId = value; }
        }

        public int DigitLength
        {
            get { return mDigitLength; }
            set { mDigitLength = value; }
        }

        /// <summary>
        /// Lays the decimal digits of dialable into format from the right: each 'X' takes the next
        /// digit leftward, and every other character is copied as is. Example: 1234 with "9-XXX"
        /// gives "9-234", and the leading 1 is dropped because only three X slots exist. With 5 and
        /// "XX#" the result is "5#", since the left X finds no digit left and adds nothing.
        /// </summary>
        public virtual string GetDialableNumber(int dialable, string format)
        {
            StringBuilder builder = new StringBuilder();

            // For a negative value the sign character is the first element and fills an X slot
            // just like a digit.
            char[] number = Convert.ToString(dialable).ToCharArray();

            // Index of the rightmost digit; it moves left as X slots consume digits and drops
            // below 0 once all are used.
            int numCounter = number.Length - 1; 
            int numInsCounter = 0; 

            // The pattern is applied only when format contains 'X', '#' or '*'. Any other format
            // returns the bare number. A null format throws here.
            if (format.IndexOfAny(new char[] { '#', '*', 'X' }) == -1)
            {
                // Append(int) writes the plain decimal form; digits inside format are ignored
                // here, so 1234 with "9-123" returns "1234".
                builder.Append(dialable);
                return builder.ToString();
            }
            else
            {
                // Walks the format from its last character so digits fill slots from the least
                // significant end.
                for (int counter = format.Length - 1; counter >= 0; counter--)
                {
                    if (format[counter] == 'X')
                    {
                        // Once digits run out, the remaining X slots are dropped rather than
                        // padded with zeros.
                        if (numCounter >= 0)
                        {
                            // GetValue returns the char boxed, and Insert(0, object) writes its
                            // text, the digit itself, at the front.
                            builder.Insert(0, number.GetValue(numCounter));
                            numInsCounter++;
                            numCounter--;
                        }
                    }
                    else
                    {
                        // Every non-X character, '#' and '*' included, is copied literally: 42
                        // with "*XX" gives "*42".
                        builder.Insert(0, format[counter]);
                        numInsCounter++;
                    }
                }
            }
            return builder.ToString();
        }
    }
    
    /// <summary>
    /// Division settings add nothing to the base; only the parameterless constructor sets a default
    /// prefix.
    /// </summary>
    [Serializable()]
    public class QuickSetupInfoDivision : QuickSetupInfoBase<QuickSetupInfoDivision>
    {

        /// <summary>
        /// Default prefix comes from the Division_Text resource, while the (start, end) overload
        /// below leaves the prefix empty.
        /// </summary>
        public QuickSetupInfoDivision()
            : base(0, 0, Properties.Resources.Division_Text, String.Empty)
        {
            
        }
        
        public QuickSetupInfoDivision(int start, int end, string prefixname, string postfixname, int digitLength,Guid siteRefId) : base(start,end,prefixname,postfixname,digitLength,siteRefId)
        {
            
        }

        public QuickSetupInfoDivision(int start, int end)
            : this(start, end, String.Empty, String.Empty, 0, Guid.Empty)
        {
            
        }
    }

    /// <summary>
    /// DNIS settings use long ranges and add a media server, reporting name prefix and suffix, and
    /// short-abandon and service-level times. No constructor takes a site, so SiteRefId stays
    /// Guid.Empty unless set through the property.
    /// </summary>
    [Serializable()]
    public class QuickSetupInfoDNIS : QuickSetupInfoBase<QuickSetupInfoDNIS>
    {
       
        private MediaServerBase m_servername;
        private string m_reportingPrefix;
        private string m_reportingPostfix;
        private TimeSpan m_shortAbandon;
        private TimeSpan m_serviceLevel;

        public TimeSpan ServiceLevel
        {
            get
            {
                return m_serviceLevel;
            }
            set
            {
                m_serviceLevel = value;
            }
        }

        public TimeSpan ShortAbandon
        {
            get
            {
                return m_shortAbandon;
            }
            set
            {
                m_shortAbandon = value;
            }
        }

        public string ReportingPostfix
        {
            get
            {
                return m_reportingPostfix;
            }
            set
            {
                m_reportingPostfix = value;
            }
        }

        public string ReportingPrefix
        {
            get
            {
                return m_reportingPrefix;
            }
            set
            {
                m_reportingPrefix = value;
            }
        }

        public MediaServerBase MediaServer
        {
            get
            {
                return m_servername;
            }
            set
            {
                m_servername = value;
            }
        }


        /// <summary>
        /// Short form: DNIS_Text prefix, empty suffix and reporting names, zero times and digit
        /// length 0.
        /// </summary>
        public QuickSetupInfoDNIS(long start, long end, MediaServerBase serverName): this(start, end, Properties.Resources.DNIS_Text, String.Empty,serverName, String.Empty, String.Empty, TimeSpan.Zero,TimeSpan.Zero,0)
        {
        }
	
	    /// <summary>
	    /// The reporting prefix and suffix are kept apart from PrefixName and PostfixName and are
	    /// not derived from them.
	    /// </summary>
	    public QuickSetupInfoDNIS(long start, long end, string prefixName, string postfixName, MediaServerBase serverName,string reportingPrefix, string reportingPostfix, TimeSpan shortAbandon, TimeSpan serviceLevel, int digitLength) :base(start,end,prefixName,postfixName,digitLength)
        {
            m_servername = serverName;
            m_reportingPostfix = reportingPostfix;
            m_reportingPrefix = reportingPrefix;
            m_serviceLevel = serviceLevel;
            m_shortAbandon = shortAbandon;
        }
    }

    /// <summary>
    /// DNIS group settings with long ranges and a DNIS_Text default prefix.
    /// </summary>
    [Serializable()]
    public class QuickSetupInfoDNISGroup : QuickSetupInfoBase<QuickSetupInfoDNISGroup>
    {

        /// <summary>
        /// The int literals select the int base overload, so a default instance boxes Start and End
        /// as Int32, while every other constructor here boxes Int64.
        /// </summary>
        public QuickSetupInfoDNISGroup()
            : base(0, 0, Properties.Resources.DNIS_Text, String.Empty)
        {
            
        }

        /// <summary>
        /// Chains to the full overload with digit length 0 and no site.
        /// </summary>
        public QuickSetupInfoDNISGroup(long start, long end, string prefixname, string postfixname) : this(start,end,prefixname,postfixname,0,Guid.Empty)
        {
      
        }

        public QuickSetupInfoDNISGroup(long start, long end, string prefixname, string postfixname,int digitLength, Guid siteRefId) : base(start, end, prefixname, postfixname,digitLength,siteRefId)
        {
    }

        /// <summary>
        /// int arguments convert implicitly to long here, so the range is boxed as Int64.
        /// </summary>
        public QuickSetupInfoDNISGroup(long start, long end):this(start,end,String.Empty, String.Empty)
        {
            
        }
    }

    /// <summary>
    /// Employee settings: the base range and names plus supervisor license, endpoint type and
    /// scheduling, and optional creation of extensions, agents and account codes, each with its own
    /// start number and increment, and servers and failovers for extensions and agents.
    /// </summary>
    [Serializable()]
    public class QuickSetupInfoEmployee : QuickSetupInfoBase<QuickSetupInfoEmployee>
    {
       

        /// <summary>
        /// Minimal form: only the range and names are set, and every employee option keeps its
        /// type's default value.
        /// </summary>
        public QuickSetupInfoEmployee(int start, int end, string prefixName, string postfixName)
            : base(start, end, prefixName, postfixName, 0)
        {
            
        }

        /// <summary>
        /// Copies each option into its property; RealtimeAndReporting and Resiliant have no
        /// parameter and stay false until set directly. No site is taken, so SiteRefId stays
        /// Guid.Empty.
        /// </summary>
        public QuickSetupInfoEmployee(int start, int end, string prefixName, string postfixName, EmployeeSupervisorLicenseType supervisorLicenseType, TelephonyEndPointType telephonyEndPointType, bool isLicensedForMCC, bool schedulable, bool createExtensions, MediaServerBase extensionServer, MediaServerBase extensionFailover, bool isExtCosted, int extensionStart, int extensionIncrement, bool createAgents, MediaServerBase agentServer, MediaServerBase agentFailover, int agentStart, int agentIncrement, bool createAccountCodes, int accountStart, int accountIncrement, int digitLength, bool aLicenseForScreenPop) :base(start,end,prefixName,postfixName,digitLength)
        {
            SupervisorLicense = supervisorLicenseType;
            TelephonyEndPoint = telephonyEndPointType;
            IsLicensedForMCC = isLicensedForMCC;
            Schedulable = schedulable;
            CreateExtensions = createExtensions;
            ExtensionMediaServer = extensionServer;
            ExtensionFailoverServer = extensionFailover;
            ExtensionIsCosted = isExtCosted;
            ExtensionStartNumber = extensionStart;
            ExtensionIncrementNumber = extensionIncrement;
            CreateAgents = createAgents;
            AgentMediaServer = agentServer;
            AgentFailover = agentFailover;
            AgentStartNumber = agentStart;
            AgentIncrementNumber = agentIncrement;
            CreateAccountCodes = createAccountCodes;
            AccountCodeStartNumber = accountStart;
            AccountCodeIncrementNumber = accountIncrement;
            LicenseForScreenPop = aLicenseForScreenPop;
        }

        public bool RealtimeAndReporting { get; set; }

        public bool Schedulable { get; set; }

        public bool Resiliant { get; set; }

        public bool CreateExtensions { get; set; }

        public MediaServerBase ExtensionMediaServer { get; set; }

        public MediaServerBase ExtensionFailoverServer { get; set; }

        public bool ExtensionIsCosted { get; set; }

        public int ExtensionStartNumber { get; set; }

        public bool CreateAgents { get; set; }

        public int ExtensionIncrementNumber { get; set; }

        public MediaServerBase AgentMediaServer { get; set; }

        public MediaServerBase AgentFailover { get; set; }

        public int AgentStartNumber { get; set; }

        public int AgentIncrementNumber { get; set; }

        public bool CreateAccountCodes { get; set; }

        public int AccountCodeStartNumber { get; set; }

        public int AccountCodeIncrementNumber { get; set; }

        public bool LicenseForScreenPop { get; set; }

        public EmployeeSupervisorLicenseType SupervisorLicense { get; set; }

        public TelephonyEndPointType TelephonyEndPoint { get; set; }

        public bool IsLicensedForMCC { get; set; }
    }

    [Serializable()]
    public class QuickSetupInfoEmployeeGroup : QuickSetupInfoBase<QuickSetupInfoEmployeeGroup>
    {
    
        public QuickSetupInfoEmployeeGroup()
            : base(0, 0, Properties.Resources.EmployeeGroup_Text, String.Empty)
        {
            
        }
        
        public QuickSetupInfoEmployeeGroup(int start, int end, string prefixname, string postfixname): this(start, end, prefixname, postfixname, 0, Guid.Empty)
        {
         
        }

        public QuickSetupInfoEmployeeGroup(int start, int end, string prefixname, string postfixname, int digitLength, Guid siteRefId) : base(start, end, prefixname, postfixname, digitLength, siteRefId)
        {
            
        }

        public QuickSetupInfoEmployeeGroup(int start, int end) : this(start, end, String.Empty, String.Empty)
        {
            
        }
    }


    /// <summary>
    /// Extension settings: primary and failover media servers, class of service, license and
    /// extension type, realtime and isMitTaiEnabled flags, optional employee numbering, call flow
    /// and computer references, port state, IP address and trusted service level.
    /// </summary>
    [Serializable()]
    public class QuickSetupInfoExtension : QuickSetupInfoBase<QuickSetupInfoExtension>
    {
        private int m_empIdstart;
        private ExtensionType m_extensionType;
        private MediaServerBase m_failoverservername;
        private int m_incrementEmpID;
        private Boolean m_isMitaiEnabled;
        private Boolean m_isRealtime;
        private LicenseExtensionType m_licType;
        private MediaServerBase m_servername;

        /// <summary>
        /// Short form: Extension_Text prefix, no class of service, LicenseExtensionType.None, voice
        /// type, no employee numbering (start and increment 0, so HasEmployee is false), default
        /// port state and an empty IP address.
        /// </summary>
        public QuickSetupInfoExtension(int start, int end, MediaServerBase serverName, MediaServerBase failOver)
            : this(start, end, Properties.Resources.Extension_Text, String.Empty, serverName, failOver, Guid.Empty, 0, 0, LicenseExtensionType.None, false, false, ExtensionType.Voice,0,Guid.Empty,Guid.Empty,default(PortState), string.Empty, false)
        {
       
        }

        /// <summary>
        /// Full form; the site is not a parameter, so SiteRefId stays Guid.Empty.
        /// </summary>
        public QuickSetupInfoExtension(int start, int end, string prefixName, string postfixName, MediaServerBase serverName, MediaServerBase failover, Guid cosType, int empStart, int incrementEmpID, LicenseExtensionType licType, bool isRealtime, bool isMitaiEnabled, ExtensionType extensionType, int digitLength, Guid callflowID, Guid computerID, PortState state, string ipAddress, bool aTrustedServiceLevel) : base(start, end, prefixName, postfixName,digitLength)
        {
            m_servername = serverName;
            m_failoverservername = failover;
            m_empIdstart = empStart;
            m_incrementEmpID = incrementEmpID;
            ClassOfServiceID = cosType;
            m_licType = licType;
            m_isRealtime = isRealtime;
            m_extensionType = extensionType;
            m_isMitaiEnabled = isMitaiEnabled;
            PortState = state;
            CallflowRefID = callflowID;
            ComputerRefID = computerID;
            IPAddress = ipAddress;
            TrustedServiceLevel = aTrustedServiceLevel;
        }

        public ExtensionType ExtType
        {
            get
            {
                return m_extensionType;
            }
            set
            {
                m_extensionType = value;
            }
        }

        public MediaServerBase MediaServer
        {
            get
            {
                return m_servername;
            }
            set
            {
                m_servername = value;
            }
        }

        public MediaServerBase FailOverMediaServer
        {
            get
            {
                return m_failoverservername;
            }
            set
            {
                m_failoverservername = value;
            }
        }
    
        public Guid ClassOfServiceID { get; set; }

        public LicenseExtensionType LicenseType
        {
            get
            {
                return m_licType;
            }
            set
            {
                m_licType = value;
            }
        }

        public Boolean isRealtime
        {
            get
            {
                return m_isRealtime;
            }
            set
            {
                m_isRealtime = value;
            }
        }

        public Boolean isMitTaiEnabled
        {
            get
            {
                return m_isMitaiEnabled;
            }
            set
            {
                m_isMitaiEnabled = value;
            }
        }

        public int IncrementEmpIDBy
        {
            get
            {
                return m_incrementEmpID;
            }
            set
            {
                m_incrementEmpID = value;
            }
        }

        public int EmpStart 
        {
            get 
            { 
                return m_empIdstart;
            }
            set
            {
                
                m_empIdstart = value;
            }
        }


        /// <summary>
        /// True for any nonzero increment, negative ones included, whatever EmpStart holds: an
        /// increment of 1 gives true and 0 gives false.
        /// </summary>
        public Boolean HasEmployee
        {
            get { return Convert.ToBoolean(m_incrementEmpID); }
        }

        public Guid CallflowRefID { get; set; }

        public Guid ComputerRefID { get; set; }

        public string IPAddress { get; set; }

        public PortState PortState { get; set; }

        public bool TrustedServiceLevel { get; set; }


    }

    /// <summary>
    /// Same shape as the division settings, again with the Division_Text default prefix only in the
    /// parameterless form.
    /// </summary>
    [Serializable()]
    public class QuickSetupInfoExtensionDivision : QuickSetupInfoBase<QuickSetupInfoExtensionDivision>
    {

        public QuickSetupInfoExtensionDivision()
            : base(0, 0, Properties.Resources.Division_Text, String.Empty)
        {
            
        }

        public QuickSetupInfoExtensionDivision(int start, int end, string prefixname, string postfixname, int digitLength, Guid siteRefId) : base(start, end, prefixname, postfixname, digitLength,siteRefId)
        {
           
        }

        public QuickSetupInfoExtensionDivision(int start, int end): this(start,end, String.Empty, String.Empty, 0, Guid.Empty)
        {
            
        }
    }

    /// <summary>
    /// Extension group settings; the (start, end) and four-argument forms chain down with digit
    /// length 0 and no site.
    /// </summary>
    [Serializable()]
    public class QuickSetupInfoExtensionGroup : QuickSetupInfoBase<QuickSetupInfoExtensionGroup>
    {

        public QuickSetupInfoExtensionGroup()
            : base(0, 0, Properties.Resources.ExtensionGroup_Text, String.Empty)
        {
          
        }

        public QuickSetupInfoExtensionGroup(int start, int end, string prefixname, string postfixname) : this(start, end, prefixname, postfixname, 0, Guid.Empty)
        {
      
        }

        public QuickSetupInfoExtensionGroup(int start, int end, string prefixname, string postfixname, int digitLength, Guid siteRefId) : base(start, end, prefixname, postfixname,digitLength, siteRefId)
        {
       
        }

        public QuickSetupInfoExtensionGroup(int start, int end): this(start,end,String.Empty, String.Empty)
        {
            
        }

      
    }

    /// <summary>
    /// Hunt group settings: media server and failover ids, class of service, type, mode, call flow,
    /// port state and priority. Every constructor reaches the four-argument base, so digit length
    /// starts at 0 and site at Guid.Empty.
    /// </summary>
    [Serializable()]
    public class QuickSetupInfoHuntGroup : QuickSetupInfoBase<QuickSetupInfoHuntGroup>
    {
        private Guid m_mediaServerID;
        private Guid m_failOverMediaServerID;
        private Guid m_cosID;
        private HuntGroupType m_huntgroupType;
        private HuntGroupMode m_huntgroupMode;
        private Guid m_callflowID;
        private PortState m_portState;
        private int m_priority;
        
        public Guid MediaServerID
        {
            get { return m_mediaServerID; }
            set { m_mediaServerID = value; }
        }

        public Guid FailOverMediaServerID
        {
            get { return m_failOverMediaServerID; }
            set { m_failOverMediaServerID = value; }
        }

        public Guid COSID
        {
            get { return m_cosID; }
            set { m_cosID = value; }
        }

        public HuntGroupType HuntGroupType
        {
            get { return m_huntgroupType; }
            set { m_huntgroupType = value; }
        }

        public HuntGroupMode HuntGroupMode
        {
            get { return m_huntgroupMode; }
            set { m_huntgroupMode = value; }
        }

        public Guid CallflowID
        {
            get { return m_callflowID; }
            set { m_callflowID = value; }
        }

        public PortState PortState
        {
            get { return m_portState; }
            set { m_portState = value; }
        }

        public int Priority
        {
            get { return m_priority; }
            set { m_priority = value; }
        }
           
        /// <summary>
        /// Default prefix comes from the HuntGroup resource.
        /// </summary>
        public QuickSetupInfoHuntGroup()
            : base(0, 0, Properties.Resources.HuntGroup, String.Empty)
        {
            
        }

        /// <summary>
        /// Sets only the two server ids; class of service, type, mode, call flow, port state and
        /// priority keep their default values.
        /// </summary>
        public QuickSetupInfoHuntGroup(int start, int end, string prefixname, string postfixname, Guid mediaServerRefID, Guid failoverMediaServerRefID)
            : base(start, end, prefixname, postfixname)
        {
            m_mediaServerID = mediaServerRefID;
            m_failOverMediaServerID = failoverMediaServerRefID;
        }

        public QuickSetupInfoHuntGroup(int start, int end, string prefixname, string postfixname, Guid mediaServerRefID, Guid failoverMediaServerRefID, Guid cosID,
                                        HuntGroupType huntgroupType, HuntGroupMode huntgroupMode, Guid callflowID, PortState portState,int priority)
            : base(start, end, prefixname, postfixname)
        {
            m_mediaServerID = mediaServerRefID;
            m_failOverMediaServerID = failoverMediaServerRefID;
            m_cosID = cosID;
            m_huntgroupType = huntgroupType;
            m_huntgroupMode = huntgroupMode;
            m_callflowID = callflowID;
            m_portState = portState;
            m_priority = priority;
        }

        public QuickSetupInfoHuntGroup(int start, int end) : this(start, end, String.Empty, String.Empty, Guid.Empty, Guid.Empty)
        {
            
        }
    }

    /// <summary>
    /// Make-busy reason settings with no extra fields; the (start, end) form leaves the names
    /// empty.
    /// </summary>
    [Serializable()]
    public class QuickSetupInfoMakeBusyReason : QuickSetupInfoBase<QuickSetupInfoMakeBusyReason>
    {
      

        public QuickSetupInfoMakeBusyReason()
            : base(0, 0, Properties.Resources.MakeBusyReason_Text, String.Empty)
        {
            
        }



        public QuickSetupInfoMakeBusyReason(int start, int end, string prefixname, string postfixname, int digitLength, Guid siteRefId) : base(start, end, prefixname, postfixname, digitLength, siteRefId)
        {
            
        }

        public QuickSetupInfoMakeBusyReason(int start, int end) : this(start, end, String.Empty, String.Empty,0,Guid.Empty)
        {
    }
    }
    
    /// <summary>
    /// Prompt settings carry a DataTable mapping and a language alongside the range; no digit
    /// length or site parameter is offered.
    /// </summary>
    [Serializable()]
    public class QuickSetupInfoPrompt : QuickSetupInfoBase<QuickSetupInfoPrompt>
    {
        public System.Data.DataTable FilePromptMapping { get; set; } 
        public jaltaRen.Lookup.Languages Language { get; set; }

        /// <summary>
        /// Stores the given table reference, so later changes to that DataTable show through
        /// FilePromptMapping.
        /// </summary>
        public QuickSetupInfoPrompt(int start, int end, string prefixName, string postfixName, System.Data.DataTable dtMapping, jaltaRen.Lookup.Languages lang) : base(start, end, prefixName, postfixName)
        {
            this.FilePromptMapping = dtMapping;
            this.Language = lang;
        }
    }

    /// <summary>
    /// Queue group settings; only the parameterless form applies the QueueGroup_Text prefix.
    /// </summary>
    [Serializable()]
    public class QuickSetupInfoQueueGroup : QuickSetupInfoBase<QuickSetupInfoQueueGroup>
    {
      

        public QuickSetupInfoQueueGroup()
            : base(0, 0, Properties.Resources.QueueGroup_Text, String.Empty)
        {
           
        }
      
        public QuickSetupInfoQueueGroup(int start, int end, string prefixname, string postfixname, int digitLength, Guid siteRefId) : base(start, end, prefixname, postfixname, digitLength,siteRefId)
        {
            
        }

        public QuickSetupInfoQueueGroup(int start, int end): this(start,end,String.Empty, String.Empty,0, Guid.Empty)
        {
           
        }
    }

    /// <summary>
    /// Subscriber group settings take a digit length but no site, so SiteRefId stays Guid.Empty.
    /// </summary>
    [Serializable()]
    public class QuickSetupInfoSubscriberGroup : QuickSetupInfoBase<QuickSetupInfoSubscriberGroup>
    {
      

        public QuickSetupInfoSubscriberGroup()
            : base(0, 0, Properties.Resources.SubscriberGroup_Text, String.Empty)
        {
            
        }
    
        public QuickSetupInfoSubscriberGroup(int start, int end, string prefixname, string postfixname, int digitLength) : base(start, end, prefixname, postfixname, digitLength)
        {
            
        }

        public QuickSetupInfoSubscriberGroup(int start, int end): this(start,end, String.Empty, String.Empty,0)
        {
            
        }
    }

    /// <summary>
    /// Quick-setup settings for time-off types (286 TimeOffQuickSetupPage): the range, name prefix
    /// and suffix and digit length, with no site, as the subscriber groups take them.
    /// </summary>
    [Serializable()]
    public class QuickSetupInfoTimeOff : QuickSetupInfoBase<QuickSetupInfoTimeOff>
    {
        /// <summary>
        /// With no parameterless constructor, no default prefix is ever supplied.
        /// </summary>
        public QuickSetupInfoTimeOff(int start, int end, string prefixname, string postfixname, int digitLength) : base(start, end, prefixname, postfixname, digitLength)
        {
        }
    }

    /// <summary>
    /// Team settings; the Team_Text prefix is applied only in the parameterless form.
    /// </summary>
    [Serializable()]
    public class QuickSetupInfoTeam : QuickSetupInfoBase<QuickSetupInfoTeam>
    {
        

        public QuickSetupInfoTeam()
            : base(0, 0, Properties.Resources.Team_Text, String.Empty)
        {
            
        }

        public QuickSetupInfoTeam(int start, int end, string prefixname, string postfixname) : this(start, end, prefixname, postfixname, 0, Guid.Empty)
        {
          
        }

        public QuickSetupInfoTeam(int start, int end, string prefixname, string postfixname, int digitLength, Guid siteRefId) : base(start, end, prefixname, postfixname,digitLength, siteRefId)
        {
            
        }

        public QuickSetupInfoTeam(int start, int end): this(start,end,String.Empty, String.Empty)
        {
        }
    }
    
    /// <summary>
    /// Trunk settings with a single media server exposed as MeiaServer; ranges are int and no site
    /// is taken.
    /// </summary>
    [Serializable()]
    public class QuickSetupInfoTrunk : QuickSetupInfoBase<QuickSetupInfoTrunk>
    {
        private MediaServerBase m_servername;

        public MediaServerBase MeiaServer
        {
            get
            {
                return m_servername;
            }
            set
            {
                m_servername = value;
            }
        }


        /// <summary>
        /// Short form uses the Trunk_Text prefix and digit length 0.
        /// </summary>
        public QuickSetupInfoTrunk(int start, int end, MediaServerBase serverName)
            : this(start, end, Properties.Resources.Trunk_Text, String.Empty, serverName)
        {
            
        }

        public QuickSetupInfoTrunk(int start, int end, string prefixName, string postfixName, MediaServerBase serverName) : this(start, end, prefixName, postfixName, serverName,0)
        {
            
        }

        public QuickSetupInfoTrunk(int start, int end, string prefixName, string postfixName, MediaServerBase serverName, int digitLength) : base(start, end, prefixName, postfixName, digitLength)
        {
            m_servername = serverName;
        }
    }

    /// <summary>
    /// Trunk group settings: a media server id plus intra-switch and call-costing flags.
    /// </summary>
    [Serializable()]
    public class QuickSetupInfoTrunkGroup : QuickSetupInfoBase<QuickSetupInfoTrunkGroup>
    {
        private Guid m_mediaServerID;
        private Boolean m_intraSwitch;
        private Boolean m_costCalls;

        public Boolean IntraSwitch
        {
            get
            {
                return m_intraSwitch;
            }
            set
            {
                m_intraSwitch = value;
            }
        }


        public Boolean CostCalls
        {
            get
            {
                return m_costCalls;
            }
            set
            {
                m_costCalls = value;
            }
        }

        public Guid MediaServerID
        {
            get { return m_mediaServerID; }
            set { m_mediaServerID = value; }
        }
    
        public QuickSetupInfoTrunkGroup()
            : base(0, 0, Properties.Resources.TrunkGroup_Text, String.Empty)
        {
           
        }
        
        /// <summary>
        /// The parameters MediaServerID, IntraSwitch and CostCalls shadow the like-named
        /// properties, so the right-hand sides below are the arguments, written straight to the
        /// fields.
        /// </summary>
        public QuickSetupInfoTrunkGroup(int start, int end, string prefixname, string postfixname, Guid MediaServerID, Boolean IntraSwitch, Boolean CostCalls, int digitLength)
            : base(start, end, prefixname, postfixname, digitLength)
        {
            m_mediaServerID = MediaServerID;
            m_costCalls = CostCalls;
            m_intraSwitch = IntraSwitch;
        }

        /// <summary>
        /// Defaults: empty names, no media server, both flags false and digit length 0.
        /// </summary>
        public QuickSetupInfoTrunkGroup(int start, int end): this(start,end,String.Empty, String.Empty,Guid.Empty,false,false,0)
        {
        }
    }
}
