/*
 * Holds plain data used by quick setup. FailedRecord pairs the identity of one record with the
 * exception that made it fail. The QuickSetupInfo* classes each pass a start, end, prefix and
 * postfix (and sometimes a digit length and site) to QuickSetupInfoBase. They then keep their own
 * options: employee numbering for account codes and agents, master agent, media server and
 * reporting names for agents, and media server, failover and real-time settings for agent groups.
 * Apart from one readonly reporting flag, every option has a public setter, so callers can change
 * it after construction.
 */
using System;

using jaltaRen.Configuration.BusinessObjects.MediaEntities;

namespace jaltaRen.Configuration.BusinessObjects.QuickSetup
{
    /// <summary>
    /// A mutable record of one failed item; the exception is optional and stays null unless the
    /// full constructor or the setter supplies it.
    /// </summary>
    [Serializable]
    public class FailedRecord
    {
        #region Members

        private Guid m_id;
        private string m_device;
        private string m_reporting;
        private string m_name;
        private Exception m_ex;

        #endregion

        #region Public Properties
        /// <summary>
        /// Gets/Sets the excpetion causes the failure
        /// </summary>
        public Exception Exception
        {
            get { return m_ex; }
            set { m_ex = value; }
        }

        /// <summary>
        /// Gets/Sets the record's name
        /// </summary>
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        /// <summary>
        /// /Gets/Sets reporting name
        /// </summary>
        public string Reporting
        {
            get { return m_reporting; }
            set { m_reporting = value; }
        }

        /// <summary>
        /// Gets/Sets device name
        /// </summary>
        public string DeviceName
        {
            get { return m_device; }
            set { m_device = value; }
        }

        /// <summary>
        /// Gets/Sets the's record Id
        /// </summary>
        public Guid ID
        {
            get { return m_id; }
            set { m_id = value; }
        }

        #endregion

        /// <summary>
        /// The parameters DeviceName, Name and Reporting hide the properties of the same names, so
        /// these lines copy the arguments straight into the backing fields.
        /// </summary>
        public FailedRecord(Guid id, string DeviceName, string Name, string Reporting, Exception ex)
        {
            m_id = id;
            m_device = DeviceName;
            m_name = Name;
            m_reporting = Reporting;
            m_ex = ex;
        }

        /// <summary>
        /// Chains to the full constructor with a null exception.
        /// </summary>
        public FailedRecord(Guid id, string DeviceName, string Name, string Reporting)
            : this(id, DeviceName, Name, Reporting, null)
        {
        }

        /// <summary>
        /// Chains with an empty reporting name and a null exception.
        /// </summary>
        public FailedRecord(Guid id, string DeviceName, string Name)
            : this(id, DeviceName, Name, string.Empty, null)
        {
        }

    }

    /// <summary>
    /// Adds employee-id numbering to the account-code setup: a starting id and a step.
    /// </summary>
    [Serializable]
    public class QuickSetupInfoAccountCode : QuickSetupInfoBase<QuickSetupInfoAccountCode>
    {
        private int m_empIdstart;
        private int m_incrementEmpID;

        public int IncrementEmpIDBy
        {
            get { return m_incrementEmpID; }
            set { m_incrementEmpID = value; }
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
        /// Convert.ToBoolean on an int is true for any nonzero value, so an increment of 0 gives
        /// false, while 1 or -2 gives true.
        /// </summary>
        public bool HasEmployee
        {
            get { return Convert.ToBoolean(m_incrementEmpID); }
        }

        /// <summary>
        /// Defaults: the prefix comes from the AccountCode_Text resource, the postfix is empty,
        /// empStart and the increment are 0 (so HasEmployee is false), the digit length is 0 and
        /// the site is Guid.Empty.
        /// </summary>
        public QuickSetupInfoAccountCode(int start, int end)
            : this(start, end, Properties.Resources.AccountCode_Text, string.Empty, 0, 0, 0, Guid.Empty)
        {
        }

        public QuickSetupInfoAccountCode(int start, int end, string prefixName, string postfixName, int empStart, int incrementEmpID,
                                            int digitLength, Guid siteRefId)
            : base(start, end, prefixName, postfixName, digitLength, siteRefId)
        {
            m_empIdstart = empStart;
            m_incrementEmpID = incrementEmpID;
        }
    }

    [Serializable]
    public class QuickSetupInfoAccountCodeGroup : QuickSetupInfoBase<QuickSetupInfoAccountCodeGroup>
    {

        /// <summary>
        /// Builds a 0..0 range with the AccountCodeGroup_Text prefix through the four-argument base
        /// constructor, without a digit length or site.
        /// </summary>
        public QuickSetupInfoAccountCodeGroup() : base(0, 0, Properties.Resources.AccountCodeGroup_Text, string.Empty) { }

        public QuickSetupInfoAccountCodeGroup(int start, int end, string prefixname, string postfixname, 
                                                int digitLength, Guid siteRefId)
            : base(start, end, prefixname, postfixname, digitLength, siteRefId)
        {
        }
    }

    /// <summary>
    /// Agent setup options. SiteRef is kept in this class's own field, because every constructor
    /// here uses the four-argument base constructor, which takes no site.
    /// </summary>
    [Serializable]
    public class QuickSetupInfoAgent : QuickSetupInfoBase<QuickSetupInfoAgent>
    {
        #region Member Variables
        private Guid m_masterAgentRefId;
        private bool m_isManagedByEmployee;
        private Guid m_siteRefId = Guid.Empty;
        private int m_empIdstart;
        private int m_incrementEmpID;
        private MediaServerBase m_mediaServerName;
        /// <summary>
        /// Readonly, so only the full constructor can set it; every other constructor leaves it
        /// false, which makes HasReporting false.
        /// </summary>
        private readonly bool m_isReportingPrePost;
        private Agent m_masterAgent;
        private Employee m_employee;
        private string m_reportPrefixName;
        private string m_reportPostfixName;
        private bool m_isRealTIme;
        #endregion
        #region Properties
        public MediaServerBase MediaServer
        {
            get { return m_mediaServerName; }
            set { m_mediaServerName = value; }

        }
        public Guid MasterAgentRef
        {
            get { return m_masterAgentRefId; }
            set { m_masterAgentRefId = value; }
        }
        public Guid SiteRef
        {
            get { return m_siteRefId; }
            set { m_siteRefId = value; }
        }
        public bool IsManagedByEmployee
        {
            get { return m_isManagedByEmployee; }
            set { m_isManagedByEmployee = value; }
        }
        public Agent MasterAgent
        {
            get { return m_masterAgent; }
            set { m_masterAgent = value; }
        }
        public Employee Employee
        {
            get { return m_employee; }
            set { m_employee = value; }

        }
        public int IncrementEmpIDBy
        {
            get { return m_incrementEmpID; }
            set { m_incrementEmpID = value; }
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

        public bool HasEmployee
        {
            get { return Convert.ToBoolean(m_incrementEmpID); }
        }

        /// <summary>
        /// Convert.ToBoolean on a bool simply returns that value.
        /// </summary>
        public bool HasReporting
        {
            get { return Convert.ToBoolean(m_isReportingPrePost); }
        }

        public string ReportPrefixName
        {
            get { return m_reportPrefixName; }
            set { m_reportPrefixName = value; }
        }

        public string ReportPostfixName
        {
            get { return m_reportPostfixName; }
            set { m_reportPostfixName = value; }
        }

        public bool IsRealTime
        {
            get { return m_isRealTIme; }
            set { m_isRealTIme = value; }
        }
        #endregion
        /// <summary>
        /// Builds a 0..0 range with the Agent resource as prefix and an empty postfix; all other
        /// options keep their defaults.
        /// </summary>
        public QuickSetupInfoAgent()
            : base(0, 0, Properties.Resources.Agent, string.Empty)
        {
        }

        public QuickSetupInfoAgent(int start, int end, string prefixname, string postfixname)
            : base(start, end, prefixname, postfixname)
        { }
        /// <summary>
        /// Builds an agent range with empty prefix and postfix.
        /// </summary>
        public QuickSetupInfoAgent(int start, int end)
            : this(start, end, string.Empty, string.Empty)
        { }

        /// <summary>
        /// Sets every agent option at once. This is the only constructor that can turn on
        /// HasReporting.
        /// </summary>
        public QuickSetupInfoAgent(int start, int end, string prefixName, string postfixName, Guid masterAgentRef, Guid site, bool realTimeEventsEnabled, bool isManagedByEmployee,
            Agent masterAgent, int empStart, int incrementEmpID, MediaServerBase mediaServerName, bool hasReporting, string reportPrefixName, string reportPostfixName, bool isRealTime)
            : base(start, end, prefixName, postfixName)
        {
            m_masterAgentRefId = masterAgentRef;
            m_siteRefId = site;
            m_isManagedByEmployee = isManagedByEmployee;
            m_masterAgent = masterAgent;
            m_empIdstart = empStart;
            m_incrementEmpID = incrementEmpID;
            m_mediaServerName = mediaServerName;
            m_isReportingPrePost = hasReporting;
            m_reportPrefixName = reportPrefixName;
            m_reportPostfixName = reportPostfixName;
            m_isRealTIme = isRealTime;
        }
    }

    /// <summary>
    /// Agent-group setup options: a media server, a failover server and a real-time flag.
    /// </summary>
    [Serializable]
    public class QuickSetupInfoAgentGroup : QuickSetupInfoBase<QuickSetupInfoAgentGroup>
    {
        private Guid m_mediaServerID;
        private Guid m_failOverID;
        private bool m_iSRealTime;
        public Guid FailOverID
        {
            get { return m_failOverID; }
            set { m_failOverID = value; }
        }
        public Guid MediaServerID
        {
            get { return m_mediaServerID; }
            set { m_mediaServerID = value; }
        }
        public bool IsRealTIme
        {
            get { return m_iSRealTime; }
            set { m_iSRealTime = value; }
        }
        /// <summary>
        /// The real-time flag is left false here, but the (start, end) constructor sets it to true.
        /// </summary>
        public QuickSetupInfoAgentGroup() : base(0, 0, Properties.Resources.AgentGroup, string.Empty) { }
     
        public QuickSetupInfoAgentGroup(int start, int end, string prefixname, string postfixname, Guid mediaServerRefID, Guid failOverRefID, bool isRealTime)
            : base(start, end, prefixname, postfixname) 
        { 
            m_mediaServerID = mediaServerRefID;
            m_failOverID = failOverRefID;
            m_iSRealTime = isRealTime;
        }
        /// <summary>
        /// Defaults to an empty prefix and postfix, Guid.Empty for both server ids, and real-time
        /// set to true.
        /// </summary>
        public QuickSetupInfoAgentGroup(int start, int end) : this(start, end, string.Empty, string.Empty, Guid.Empty, Guid.Empty, true) { }
        
    }
}
