/*
 * Loads one row of enterprise-wide settings into this business object, exposes them as properties,
 * and writes the editable ones back. The connection-string constructor loads right away:
 * GetIndividual asks the data layer for the settings table, FillMe copies the first row into the
 * private fields, and a LicenseInfo is then built from the license fields. Setters change only the
 * in-memory fields until Update sends them, keyed by the loaded primary key. The license
 * properties are obsolete as errors, so other code cannot read them, but their values still load
 * and still reach LicenseInfo. Static helpers check whether a computer name is in use and create
 * default records.
 */
using System;
using System.Data;
using System.Runtime;
using System.Text;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using jaltaRen.Enterprise.Data;
using jaltaRen.ResourceManagerNS;

namespace jaltaRen.Enterprise.Business
{
    /// <summary>
    /// The key, last-modified stamp, connection string and data object this class assigns are
    /// inherited from EnterpriseBase. FillMe overrides the base loader, and AddNew and Update
    /// override the base write operations.
    /// </summary>
    public class Enterprise: EnterpriseBase
    {
        /// <summary>
        /// Data-access object used only by GetIndividual to read the settings table. Update builds
        /// its own instance instead of reusing this one.
        /// </summary>
        private jaltaRen.Enterprise.Data.Enterprise _EntData;
        private string _sName;
        private string _sSerialNumber;
        private int _iMaxVoice;
        /// <summary>
        /// Backs MaxVoiceMiTAI and is loaded from the LicenseMaxVoiceMiTAI column.
        /// </summary>
        private int _iMaxVoiceMaIAI;
        private int _iMaxEmail;
        private int _iMaxOpenMedia;
        private int _iMaxKnowledgeBase;
        private int _iMaxChat;
        private int _iMaxiQueue;
        private int _iMaxWebColloboration;
        /// <summary>
        /// Loaded from the same LicenseMaintenanceExpires column as _LicenseMaintenanceExpires.
        /// This copy feeds MaintenanceExpirationDate, while the other copy goes to LicenseInfo.
        /// </summary>
        private DateTime _dMaintExpires;
        private string _sServerIPAddress;
        private int _iServerAlternateHTTPPort;
        private bool _bServerIsUsingSSL;
        private bool _bMainStartStopSQL;
        private bool _bStartStopIIS;
        private int _iSuperAdvisorPort;
        private int _iSuperAuditorPort;
        private int _iMaxMultiMediaAgents;
        private string _sVersion;
        /// <summary>
        /// Assigned only in GetIndividual, which only the connection-string constructor calls.
        /// Later changes to the license fields therefore never reach this object.
        /// </summary>
        private LicenseInfo _LicenseInfo;
        private int _ZipFilesOlderThanXDays;
        private int _PurgeReportsOlderThanXDays;
        /// <summary>
        /// Held as a string, unlike the other day-count settings. It is loaded with ToString and
        /// passed to Update as a string.
        /// </summary>
        private string _PurgeLifeCycleReportsOlderThanXDays;
        private int _DeleteConfigBackupFilesOlderThanXDays;
        private int _iMax6120Employees;
        private int _iMaintenanceMinutes;
        /// <summary>
        /// Integer flag. IsDemo treats only the value 1 as true, so 0, 2 or -1 all read as false.
        /// </summary>
        private int _IsDemo;
        private DateTime _DemoExpiresDate;
        private DateTime _LicenseMaintenanceExpires;
        /// <summary>
        /// Loaded from LicensesUsed and only passed on to LicenseInfo; no property exposes it.
        /// </summary>
        private int _iLicensesUsed;
        private string _sSiteKey;
        /// <summary>
        /// Integer flag read the same way as _IsDemo: IsLicensed is true only for exactly 1.
        /// </summary>
        private int _IsLicensed;
        private bool _ShowWarrantyExpiredSystemMessage;
        private int _iMaxCostAllocationEmployees;
        private int _iMaxCostAllocationMediaServers;
        private bool _ClassifyIntraSwitchTrunkCallsAsTollFraud;
        /// <summary>
        /// FillMe sets this to false on every load, whatever the row holds. Only the setter can
        /// change it before Update sends it.
        /// </summary>
        private bool _ClassifySMDRTimeOutAsTollFraud;
        private decimal _ClassifyCallsCostingMoreThanThisAmountAsTollFraud;
        /// <summary>
        /// Loaded from IsLicensedFor6125 and only passed on to LicenseInfo; no property exposes it.
        /// </summary>
        private bool _IsLicensedFor6125;
        private int _iMiTAIProxyPort;
        private Guid _SMTPServerAssociated;
        /// <summary>
        /// Stored as a short but exposed as an int. The setter narrows the value with an overflow
        /// check.
        /// </summary>
        private short _EmalNotificationInterval;
        private bool _EnableCriticalEmailAlarm;
        private Guid _EmployeeID;
        private string _AdminEmailAddress;
        private bool _IsCollectedDigitDisplayOn;
        private bool _IsScreenPopOn;
        private int _iScreenPopType;
        private string _sCommandLineValue;
        private bool _bIsEmployeeIDAssociatedWithNewAgents;
        private bool _bIsEmployeeIDAssociatedWithExtensions;
        private bool _bIsValidationRunNightly;
        private bool _bIsLifeCycleReportsOn;
        private bool _bAutoUpdateClientApps;
        private bool _bScreenpopOnNonACDCalls;

        /// <summary>
        /// Marked obsolete with error set to true, so any compiled reference to this property fails
        /// to build. The same applies to every other property carrying this attribute.
        /// </summary>
        [System.Obsolete("Not supported, use LicenseManager instead", true)]
        public LicenseInfo LicenseInfo
        {
            get { return _LicenseInfo; }
        }

        [System.Obsolete("Not supported, use LicenseManager instead", true)]
        public bool IsDemo
        {
            get
            {
                // A stored 1 gives true; a stored 0 gives false.
                return _IsDemo == 1;
            }
        }

        [System.Obsolete("Not supported, use LicenseManager instead", true)]
        public bool IsLicensed
        {
            get
            {
                return _IsLicensed == 1;
            }
        }

        [System.Obsolete("Not supported, use LicenseManager instead", true)]
        public DateTime DemoExpiresDate
        {
            get { return _DemoExpiresDate; }
        }

        /// <summary>
        /// Assigning here changes only the field, as with every setter in this class. The value
        /// reaches the database only when Update runs.
        /// </summary>
        public decimal ClassifyCallsCostingMoreThanThisAmountAsTollFraud
        {
            get { return _ClassifyCallsCostingMoreThanThisAmountAsTollFraud; }
            set { _ClassifyCallsCostingMoreThanThisAmountAsTollFraud = value; }
        }

        public bool ClassifySMDRTimeOutAsTollFraud
        {
            get { return _ClassifySMDRTimeOutAsTollFraud; }
            // FillMe overwrites this with false on each load, so a value set here lasts only until
            // the next load.
            set { _ClassifySMDRTimeOutAsTollFraud = value; }
        }

        public bool ClassifyIntraSwitchTrunkCallsAsTollFraud
        {
            get { return _ClassifyIntraSwitchTrunkCallsAsTollFraud; }
            set { _ClassifyIntraSwitchTrunkCallsAsTollFraud = value; }
        }

        public bool ShowWarrantyExpiredSystemMessage
        {
            get { return _ShowWarrantyExpiredSystemMessage; }
            set { _ShowWarrantyExpiredSystemMessage = value; }
        }

        [System.Obsolete("Not supported, use LicenseManager instead", true)]
        public string SiteKey
        {
            get { return _sSiteKey; }
            set { _sSiteKey = value; }
        }

        public int MaintenanceMinutes
        {
            get { return _iMaintenanceMinutes; }
            set { _iMaintenanceMinutes = value; }
        }

        [System.Obsolete("Not supported, use LicenseManager instead", true)]
        public int Max6120Employees
        {
            get { return _iMax6120Employees; }
            set { _iMax6120Employees = value; }
        }

        public int DeleteConfigBackupFilesOlderThanXDays
        {
            get { return _DeleteConfigBackupFilesOlderThanXDays; }
            set { _DeleteConfigBackupFilesOlderThanXDays = value; }
        }

        public int PurgeReportsOlderThanXDays
        {
            get { return _PurgeReportsOlderThanXDays; }
            set { _PurgeReportsOlderThanXDays = value; }
        }

        /// <summary>
        /// Unlike the neighbouring day counts, this is a string. Callers must supply text, and
        /// numeric checks are left to whatever consumes it.
        /// </summary>
        public string PurgeLifeCycleReportsOlderThanXDays
        {
            get { return _PurgeLifeCycleReportsOlderThanXDays; }
            set { _PurgeLifeCycleReportsOlderThanXDays = value; }
        }

        public int ZipFilesOlderThanXDays
        {
            get { return _ZipFilesOlderThanXDays; }
            set { _ZipFilesOlderThanXDays = value; }
        }

        public bool StartStopIIS
        {
            get { return _bStartStopIIS; }
            set { _bStartStopIIS = value; }
        }

        [System.Obsolete("Not supported, use LicenseManager instead", true)]
        public string Version
        {
            get { return _sVersion; }
        }

        [System.Obsolete("Not supported, use LicenseManager instead", true)]
        public object MaxMultiMediaAgents
        {
            // Returns the integer boxed as object, so callers must cast or convert it.
            get { return _iMaxMultiMediaAgents; }
        }

        public int SuperAuditorPort
        {
            get { return _iSuperAuditorPort; }
            set { _iSuperAuditorPort = value; }
        }

        public int SuperAdvisorPort
        {
            get { return _iSuperAdvisorPort; }
            set { _iSuperAdvisorPort = value; }
        }

        public bool MaintenanceStartStopSQL
        {
            get { return _bMainStartStopSQL; }
            set { _bMainStartStopSQL = value; }
        }

        public bool ServerIsUsingSSL
        {
            get { return _bServerIsUsingSSL; }
            set { _bServerIsUsingSSL = value; }
        }

        public int ServerAlternateHTTPPort
        {
            get { return _iServerAlternateHTTPPort; }
            set { _iServerAlternateHTTPPort = value; }
        }

        public string ServerIPAddress
        {
            get { return _sServerIPAddress; }
            set { _sServerIPAddress = value; }
        }

        [System.Obsolete("Not supported, use LicenseManager instead", true)]
        public DateTime MaintenanceExpirationDate
        {
            get { return _dMaintExpires; }
        }

        [System.Obsolete("Not supported, use LicenseManager instead", true)]
        public int MaxWebColloboration
        {
            get { return _iMaxWebColloboration; }
        }

        [System.Obsolete("Not supported, use LicenseManager instead", true)]
        public int MaxChat
        {
            get { return _iMaxChat; }
        }

        [System.Obsolete("Not supported, use LicenseManager instead", true)]
        public int MaxKnowledgeBase
        {
            get { return _iMaxKnowledgeBase; }
        }

        [System.Obsolete("Not supported, use LicenseManager instead", true)]
        public int MaxOpenMedia
        {
            get { return _iMaxOpenMedia; }
        }

        [System.Obsolete("Not supported, use LicenseManager instead", true)]
        public int MaxEmail
        {
            get { return _iMaxEmail; }
        }

        [System.Obsolete("Not supported, use LicenseManager instead", true)]
        public int MaxiQueue
        {
            get { return _iMaxiQueue; }
        }

        [System.Obsolete("Not supported, use LicenseManager instead", true)]
        public int MaxVoiceMiTAI
        {
            get { return _iMaxVoiceMaIAI; }
        }

        [System.Obsolete("Not supported, use LicenseManager instead", true)]
        public int MaxVoice
        {
            get { return _iMaxVoice; }
        }

        [System.Obsolete("Not supported, use LicenseManager instead", true)]
        public string SerialNumber
        {
            get { return _sSerialNumber; }
            set { _sSerialNumber = value; }
        }

        [System.Obsolete("Not supported, use LicenseManager instead", true)]
        public string Name
        {
            get { return _sName; }
            set { _sName = value; }
        }

        [System.Obsolete("Not supported, use LicenseManager instead", true)]
        public int MaxCostAllocationEmployees
        {
            get { return _iMaxCostAllocationEmployees; }
        }

        [System.Obsolete("Not supported, use LicenseManager instead", true)]
        public int MaxCostAllocationMediaServers
        {
            get { return _iMaxCostAllocationMediaServers; }
        }

        public int MiTAIProxyPort
        {
            get { return _iMiTAIProxyPort; }
            set { _iMiTAIProxyPort = value; }
        }

        public Guid SMTPServerAssociated
        {
            get { return _SMTPServerAssociated; }
            set { _SMTPServerAssociated = value; }
        }

        public int EmalNotificationInterval
        {
            get { return _EmalNotificationInterval; }
            // checked makes out-of-range values throw OverflowException instead of wrapping. For
            // example, 15 is stored as 15, but 40000 exceeds short.MaxValue (32767), so it throws
            // and the old value stays.
            set { _EmalNotificationInterval = checked((short)value); }
        }

        public bool EnableCriticalEmailAlarm
        {
            get { return _EnableCriticalEmailAlarm; }
            set { _EnableCriticalEmailAlarm = value; }
        }

        public Guid EmployeeID
        {
            get { return _EmployeeID; }
            set { _EmployeeID = value; }
        }

        public string AdminEmailAddress
        {
            get { return _AdminEmailAddress; }
            set { _AdminEmailAddress = value; }
        }

        public bool IsCollectedDigitDisplayOn
        {
            get { return _IsCollectedDigitDisplayOn; }
            set { _IsCollectedDigitDisplayOn = value; }
        }

        public bool IsScreenPopOn
        {
            get { return _IsScreenPopOn; }
            set { _IsScreenPopOn = value; }
        }

        public int ScreenPopType
        {
            get { return _iScreenPopType; }
            set { _iScreenPopType = value; }
        }

        public string CommandLineValue
        {
            get { return _sCommandLineValue; }
            set { _sCommandLineValue = value; }
        }

        public bool IsEmployeeIDAssociatedWithNewAgents
        {
            get { return _bIsEmployeeIDAssociatedWithNewAgents; }
            set { _bIsEmployeeIDAssociatedWithNewAgents = value; }
        }

        public bool IsEmployeeIDAssociatedWithExtensions
        {
            get { return _bIsEmployeeIDAssociatedWithExtensions; }
            set { _bIsEmployeeIDAssociatedWithExtensions = value; }
        }

        public bool IsValidationRunNightly
        {
            get { return _bIsValidationRunNightly; }
            set { _bIsValidationRunNightly = value; }
        }

        public bool AutoUpdateClientApps
        {
            get { return _bAutoUpdateClientApps; }
            set { _bAutoUpdateClientApps = value; }
        }

        public bool IsLifeCycleReportsOn
        {
            get { return _bIsLifeCycleReportsOn; }
            set { _bIsLifeCycleReportsOn = value; }
        }

        public bool ScreenpopOnNonACDCalls
        {
            get { return _bScreenpopOnNonACDCalls; }
            set { _bScreenpopOnNonACDCalls = value; }
        }

        /// <summary>
        /// Loads immediately. A new instance reflects the first row of the settings table, or keeps
        /// default field values when the table is empty. The connection string is kept so that
        /// Update can reuse it.
        /// </summary>
        public Enterprise(string vConnectionString)
        {
            // These are explicit starting values for the three toll-fraud settings. FillMe
            // replaces them whenever a row is present.
            _ClassifyIntraSwitchTrunkCallsAsTollFraud = false;
            _ClassifySMDRTimeOutAsTollFraud = false;
            _ClassifyCallsCostingMoreThanThisAmountAsTollFraud = default(decimal);
            _ConnectionString = vConnectionString;
            // _Data and _EntData are two separate instances on the same connection string. Within
            // this class, only _EntData is read from.
            _Data = new jaltaRen.Enterprise.Data.Enterprise(vConnectionString);
            _EntData = new jaltaRen.Enterprise.Data.Enterprise(vConnectionString);
            // Must come after _EntData is assigned, because GetIndividual reads through it.
            GetIndividual();
        }

        /// <summary>
        /// Order matters here: FillMe must fill the license fields before LicenseInfo copies them.
        /// With an empty table FillMe changes nothing, so LicenseInfo receives zeros, false and
        /// DateTime.MinValue.
        /// </summary>
        private void GetIndividual()
        {
            FillMe(_EntData.GetAll());
            // The arguments are positional. Reordering fields here would swap limits inside
            // LicenseInfo without any compile error, since most of them are ints.
            _LicenseInfo = new LicenseInfo(_iMaxEmail, _iMaxOpenMedia, _iMaxKnowledgeBase, _iMaxChat, _iMaxWebColloboration, _iMaxVoiceMaIAI, _iMaxVoice, _iMaxiQueue, _iMax6120Employees, _IsDemo, _DemoExpiresDate, _LicenseMaintenanceExpires, _iMaxMultiMediaAgents, _iLicensesUsed, _IsLicensed, _iMaxCostAllocationEmployees, _iMaxCostAllocationMediaServers, _IsLicensedFor6125, _iMaxMultiMediaAgents);
        }

        /// <summary>
        /// Copies only the first row; extra rows are ignored, and an empty table leaves every field
        /// untouched. Whether the intra-switch trunk column exists picks the branch. Both branches
        /// read the same columns apart from that one, which the second branch sets to false, so a
        /// table without it still loads.
        /// </summary>
        protected override void FillMe(DataTable vData)
        {
            if (vData.Rows.Count > 0)
            {
                DataTable tbl = vData;
                // Tested by name because indexing a DataRow with a column name the table lacks
                // throws ArgumentException.
                if (vData.Columns.Contains("CallCosting_ClassifyTrunkCallsOutboundFromOnlyIntraSwitchTrunkAsTollFraud"))
                {
                    // Columns read without a DBNull test need a value that converts to the target
                    // type. The columns further down use IIf to substitute a default instead.
                    _ShowWarrantyExpiredSystemMessage = Conversions.ToBoolean(tbl.Rows[0]["ShowWarrantyExpiredSystemMessage"]);
                    _sName = Conversions.ToString(tbl.Rows[0]["Name"]);
                    _dtLastModified = Conversions.ToDate(tbl.Rows[0]["LastModified"]);
                    _sSerialNumber = Conversions.ToString(tbl.Rows[0]["LicenseSerialNumber"]);
                    _iMaxVoice = Conversions.ToInteger(tbl.Rows[0]["LicenseMaxVoice"]);
                    _iMaxiQueue = Conversions.ToInteger(tbl.Rows[0]["LicenseMaxiQueue"]);
                    _iMaxVoiceMaIAI = Conversions.ToInteger(tbl.Rows[0]["LicenseMaxVoiceMiTAI"]);
                    _iMaxEmail = Conversions.ToInteger(tbl.Rows[0]["LicenseMaxEmail"]);
                    _iMaxOpenMedia = Conversions.ToInteger(tbl.Rows[0]["LicenseMaxOpenMedia"]);
                    _iMaxMultiMediaAgents = Conversions.ToInteger(tbl.Rows[0]["LicenseMaxMultiMediaAgents"]);
                    _iMaxKnowledgeBase = Conversions.ToInteger(tbl.Rows[0]["LicenseMaxKnowledgeBase"]);
                    _iMaxChat = Conversions.ToInteger(tbl.Rows[0]["LicenseMaxChat"]);
                    _iMaxWebColloboration = Conversions.ToInteger(tbl.Rows[0]["LicenseMaxWebCollaboration"]);
                    // Same source column as _LicenseMaintenanceExpires, so both date fields always
                    // hold the same value after a load.
                    _dMaintExpires = Conversions.ToDate(tbl.Rows[0]["LicenseMaintenanceExpires"]);
                    _sServerIPAddress = Conversions.ToString(tbl.Rows[0]["ServerIPAddress"]);
                    _iServerAlternateHTTPPort = Conversions.ToInteger(tbl.Rows[0]["ServerAlternateHTTPPort"]);
                    _bServerIsUsingSSL = Conversions.ToBoolean(tbl.Rows[0]["ServerIsUsingSSL"]);
                    _bMainStartStopSQL = Conversions.ToBoolean(tbl.Rows[0]["Maintenace_StartStopSQL"]);
                    _iSuperAdvisorPort = Conversions.ToInteger(tbl.Rows[0]["SuperAdvisorPort"]);
                    _iSuperAuditorPort = Conversions.ToInteger(tbl.Rows[0]["SuperAuditorPort"]);
                    _sVersion = Conversions.ToString(tbl.Rows[0]["Version"]);
                    Enterprise enterprise = this;
                    // The value is unboxed with a direct Guid cast rather than a Conversions call,
                    // so the PKey column must hold a Guid. Update later uses this key to select
                    // the record it writes.
                    object temp = tbl.Rows[0]["PKey"];
                    enterprise._iPkey = (temp == null) ? default(Guid) : (Guid)temp;
                    _bStartStopIIS = Conversions.ToBoolean(tbl.Rows[0]["Maintenance_StartStopIIS"]);
                    _ZipFilesOlderThanXDays = Conversions.ToInteger(tbl.Rows[0]["ZipFilesOlderThanXDays"]);
                    _PurgeReportsOlderThanXDays = Conversions.ToInteger(tbl.Rows[0]["PurgeReportsOlderThanXDays"]);
                    _PurgeLifeCycleReportsOlderThanXDays = Conversions.ToString(tbl.Rows[0]["PurgeLifeCycleReportsOlderThanXDays"]);
                    _DeleteConfigBackupFilesOlderThanXDays = Conversions.ToInteger(tbl.Rows[0]["DeleteConfigBackupFilesOlderThanXDays"]);
                    _iMax6120Employees = Conversions.ToInteger(tbl.Rows[0]["LicenseMax6120Employees"]);
                    _iMaintenanceMinutes = Conversions.ToInteger(tbl.Rows[0]["MaintMinutes"]);
                    _IsDemo = Conversions.ToInteger(tbl.Rows[0]["IsDemo"]);
                    _DemoExpiresDate = Conversions.ToDate(tbl.Rows[0]["DemoExpires"]);
                    _LicenseMaintenanceExpires = Conversions.ToDate(tbl.Rows[0]["LicenseMaintenanceExpires"]);
                    _iLicensesUsed = Conversions.ToInteger(tbl.Rows[0]["LicensesUsed"]);
                    // IIf evaluates both value arguments before choosing, so the column is read
                    // twice here. A DBNull admin address becomes an empty string.
                    _AdminEmailAddress = Conversions.ToString(Interaction.IIf(tbl.Rows[0]["AdminEmailAddress"].Equals(DBNull.Value), string.Empty, tbl.Rows[0]["AdminEmailAddress"]));
                    _sSiteKey = Conversions.ToString(tbl.Rows[0]["SiteKey"]);
                    _IsLicensed = Conversions.ToInteger(tbl.Rows[0]["IsLicensed"]);
                    _iMaxCostAllocationEmployees = Conversions.ToInteger(tbl.Rows[0]["LicenseMaxCostAllocationEmployees"]);
                    _iMaxCostAllocationMediaServers = Conversions.ToInteger(tbl.Rows[0]["LicenseMaxCostAllocationMediaServers"]);
                    // Read from the column only in this branch, because the column's presence was
                    // just confirmed.
                    _ClassifyIntraSwitchTrunkCallsAsTollFraud = Conversions.ToBoolean(tbl.Rows[0]["CallCosting_ClassifyTrunkCallsOutboundFromOnlyIntraSwitchTrunkAsTollFraud"]);
                    // Set to false in both branches; no column is read for it.
                    _ClassifySMDRTimeOutAsTollFraud = false;
                    _ClassifyCallsCostingMoreThanThisAmountAsTollFraud = Conversions.ToDecimal(tbl.Rows[0]["CallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud"]);
                    _IsLicensedFor6125 = Conversions.ToBoolean(tbl.Rows[0]["IsLicensedFor6125"]);
                    _iMiTAIProxyPort = Conversions.ToInteger(tbl.Rows[0]["MiTAIProxyServerPort"]);
                    Enterprise enterprise2 = this;
                    // A DBNull SMTP server becomes Guid.Empty. Any other value must be a Guid for
                    // the cast below to succeed.
                    object temp2 = Interaction.IIf(tbl.Rows[0]["SMTPServerAssociated"].Equals(DBNull.Value), Guid.Empty, tbl.Rows[0]["SMTPServerAssociated"]);
                    enterprise2._SMTPServerAssociated = (temp2 == null) ? default(Guid) : (Guid)temp2;
                    // A null interval defaults to 15. ToShort then narrows the value, so a stored
                    // value above 32767 throws OverflowException.
                    _EmalNotificationInterval = Conversions.ToShort(Interaction.IIf(tbl.Rows[0]["EmailNotificationInterval"].Equals(DBNull.Value), 15, tbl.Rows[0]["EmailNotificationInterval"]));
                    // Unlike the other flags, which default to false, a null critical-alarm column
                    // defaults to true.
                    _EnableCriticalEmailAlarm = Conversions.ToBoolean(Interaction.IIf(tbl.Rows[0]["EnableCrticalAlaram"].Equals(DBNull.Value), true, tbl.Rows[0]["EnableCrticalAlaram"]));
                    Enterprise enterprise3 = this;
                    // A null employee link becomes Guid.Empty, and any other value must be a Guid.
                    object temp3 = Interaction.IIf(tbl.Rows[0]["EmployeePkey"].Equals(DBNull.Value), Guid.Empty, tbl.Rows[0]["EmployeePkey"]);
                    enterprise3._EmployeeID = (temp3 == null) ? default(Guid) : (Guid)temp3;
                    _IsCollectedDigitDisplayOn = Conversions.ToBoolean(Interaction.IIf(tbl.Rows[0]["IsCollectedDigitDisplayOn"].Equals(DBNull.Value), false, tbl.Rows[0]["IsCollectedDigitDisplayOn"]));
                    _IsScreenPopOn = Conversions.ToBoolean(Interaction.IIf(tbl.Rows[0]["IsScreenPopOn"].Equals(DBNull.Value), false, tbl.Rows[0]["IsScreenPopOn"]));
                    // A null screen-pop type falls back to 0.
                    _iScreenPopType = Conversions.ToInteger(Interaction.IIf(tbl.Rows[0]["ScreenPopType"].Equals(DBNull.Value), 0, tbl.Rows[0]["ScreenPopType"]));
                    // A null command line becomes an empty string, so the property never returns
                    // null after a load from a row.
                    _sCommandLineValue = Conversions.ToString(Interaction.IIf(tbl.Rows[0]["CommandLineValue"].Equals(DBNull.Value), string.Empty, tbl.Rows[0]["CommandLineValue"]));
                    _bScreenpopOnNonACDCalls = Conversions.ToBoolean(Interaction.IIf(tbl.Rows[0]["ScreenpopOnNonACDCalls"].Equals(DBNull.Value), false, tbl.Rows[0]["ScreenpopOnNonACDCalls"]));
                    _bIsEmployeeIDAssociatedWithNewAgents = Conversions.ToBoolean(Interaction.IIf(tbl.Rows[0]["IsEmployeeIDAssociatedWithNewAgents"].Equals(DBNull.Value), false, tbl.Rows[0]["IsEmployeeIDAssociatedWithNewAgents"]));
                    _bIsEmployeeIDAssociatedWithExtensions = Conversions.ToBoolean(Interaction.IIf(tbl.Rows[0]["IsEmployeeIDAssociatedWithExtensions"].Equals(DBNull.Value), false, tbl.Rows[0]["IsEmployeeIDAssociatedWithExtensions"]));
                    _bIsValidationRunNightly = Conversions.ToBoolean(Interaction.IIf(tbl.Rows[0]["IsValidationRunNightly"].Equals(DBNull.Value), false, tbl.Rows[0]["IsValidationRunNightly"]));
                    _bIsLifeCycleReportsOn = Conversions.ToBoolean(Interaction.IIf(tbl.Rows[0]["IsLifeCycleReportsOn"].Equals(DBNull.Value), false, tbl.Rows[0]["IsLifeCycleReportsOn"]));
                    _bAutoUpdateClientApps = Conversions.ToBoolean(Interaction.IIf(tbl.Rows[0]["AutoUpdateClientApps"].Equals(DBNull.Value), false, tbl.Rows[0]["AutoUpdateClientApps"]));
                }
                else
                {
                    // Same column reads as the branch above, except for the intra-switch trunk
                    // flag.
                    _ShowWarrantyExpiredSystemMessage = Conversions.ToBoolean(tbl.Rows[0]["ShowWarrantyExpiredSystemMessage"]);
                    _sName = Conversions.ToString(tbl.Rows[0]["Name"]);
                    _dtLastModified = Conversions.ToDate(tbl.Rows[0]["LastModified"]);
                    _sSerialNumber = Conversions.ToString(tbl.Rows[0]["LicenseSerialNumber"]);
                    _iMaxVoice = Conversions.ToInteger(tbl.Rows[0]["LicenseMaxVoice"]);
                    _iMaxiQueue = Conversions.ToInteger(tbl.Rows[0]["LicenseMaxiQueue"]);
                    _iMaxVoiceMaIAI = Conversions.ToInteger(tbl.Rows[0]["LicenseMaxVoiceMiTAI"]);
                    _iMaxEmail = Conversions.ToInteger(tbl.Rows[0]["LicenseMaxEmail"]);
                    _iMaxOpenMedia = Conversions.ToInteger(tbl.Rows[0]["LicenseMaxOpenMedia"]);
                    _iMaxMultiMediaAgents = Conversions.ToInteger(tbl.Rows[0]["LicenseMaxMultiMediaAgents"]);
                    _iMaxKnowledgeBase = Conversions.ToInteger(tbl.Rows[0]["LicenseMaxKnowledgeBase"]);
                    _iMaxChat= Conversions.ToInteger(tbl.Rows[0]["LicenseMaxChat"]);
                    _iMaxWebColloboration = Conversions.ToInteger(tbl.Rows[0]["LicenseMaxWebCollaboration"]);
                    _dMaintExpires = Conversions.ToDate(tbl.Rows[0]["LicenseMaintenanceExpires"]);
                    _sServerIPAddress = Conversions.ToString(tbl.Rows[0]["ServerIPAddress"]);
                    _iServerAlternateHTTPPort = Conversions.ToInteger(tbl.Rows[0]["ServerAlternateHTTPPort"]);
                    _bServerIsUsingSSL = Conversions.ToBoolean(tbl.Rows[0]["ServerIsUsingSSL"]);
                    _bMainStartStopSQL = Conversions.ToBoolean(tbl.Rows[0]["Maintenace_StartStopSQL"]);
                    _iSuperAdvisorPort = Conversions.ToInteger(tbl.Rows[0]["SuperAdvisorPort"]);
                    _iSuperAuditorPort = Conversions.ToInteger(tbl.Rows[0]["SuperAuditorPort"]);
                    _sVersion = Conversions.ToString(tbl.Rows[0]["Version"]);
                    Enterprise enterprise = this;
                    object temp = tbl.Rows[0]["PKey"];
                    enterprise._iPkey = (temp == null) ? default(Guid) : (Guid)temp;
                    _bStartStopIIS = Conversions.ToBoolean(tbl.Rows[0]["Maintenance_StartStopIIS"]);
                    _ZipFilesOlderThanXDays = Conversions.ToInteger(tbl.Rows[0]["ZipFilesOlderThanXDays"]);
                    _PurgeReportsOlderThanXDays = Conversions.ToInteger(tbl.Rows[0]["PurgeReportsOlderThanXDays"]);
                    _PurgeLifeCycleReportsOlderThanXDays = Conversions.ToString(tbl.Rows[0]["PurgeLifeCycleReportsOlderThanXDays"]);
                    _DeleteConfigBackupFilesOlderThanXDays = Conversions.ToInteger(tbl.Rows[0]["DeleteConfigBackupFilesOlderThanXDays"]);
                    _iMax6120Employees = Conversions.ToInteger(tbl.Rows[0]["LicenseMax6120Employees"]);
                    _iMaintenanceMinutes = Conversions.ToInteger(tbl.Rows[0]["MaintMinutes"]);
                    _IsDemo = Conversions.ToInteger(tbl.Rows[0]["IsDemo"]);
                    _DemoExpiresDate = Conversions.ToDate(tbl.Rows[0]["DemoExpires"]);
                    _LicenseMaintenanceExpires = Conversions.ToDate(tbl.Rows[0]["LicenseMaintenanceExpires"]);
                    _iLicensesUsed = Conversions.ToInteger(tbl.Rows[0]["LicensesUsed"]);
                    _AdminEmailAddress = Conversions.ToString(Interaction.IIf(tbl.Rows[0]["AdminEmailAddress"].Equals(DBNull.Value), string.Empty, tbl.Rows[0]["AdminEmailAddress"]));
                    _sSiteKey = Conversions.ToString(tbl.Rows[0]["SiteKey"]);
                    _IsLicensed = Conversions.ToInteger(tbl.Rows[0]["IsLicensed"]);
                    _iMaxCostAllocationEmployees = Conversions.ToInteger(tbl.Rows[0]["LicenseMaxCostAllocationEmployees"]);
                    _iMaxCostAllocationMediaServers = Conversions.ToInteger(tbl.Rows[0]["LicenseMaxCostAllocationMediaServers"]);
                    // The table has no intra-switch trunk column in this branch, so the flag is
                    // set to false.
                    _ClassifyIntraSwitchTrunkCallsAsTollFraud = false;
                    _ClassifySMDRTimeOutAsTollFraud = false;
                    _ClassifyCallsCostingMoreThanThisAmountAsTollFraud = Conversions.ToDecimal(tbl.Rows[0]["CallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud"]);
                    _IsLicensedFor6125 = Conversions.ToBoolean(tbl.Rows[0]["IsLicensedFor6125"]);
                    _iMiTAIProxyPort = Conversions.ToInteger(tbl.Rows[0]["MiTAIProxyServerPort"]);
                    Enterprise enterprise2 = this;
                    object temp2 = Interaction.IIf(tbl.Rows[0]["SMTPServerAssociated"].Equals(DBNull.Value), Guid.Empty, tbl.Rows[0]["SMTPServerAssociated"]);
                    enterprise2._SMTPServerAssociated = (temp2 == null) ? default(Guid) : (Guid)temp2;
                    _EmalNotificationInterval = Conversions.ToShort(Interaction.IIf(tbl.Rows[0]["EmailNotificationInterval"].Equals(DBNull.Value), 15, tbl.Rows[0]["EmailNotificationInterval"]));
                    _EnableCriticalEmailAlarm = Conversions.ToBoolean(Interaction.IIf(tbl.Rows[0]["EnableCrticalAlaram"].Equals(DBNull.Value), true, tbl.Rows[0]["EnableCrticalAlaram"]));
                    Enterprise enterprise3 = this;
                    object temp3 = Interaction.IIf(tbl.Rows[0]["EmployeePkey"].Equals(DBNull.Value), Guid.Empty, tbl.Rows[0]["EmployeePkey"]);
                    enterprise3._EmployeeID = (temp3 == null) ? default(Guid) : (Guid)temp3;
                    _IsCollectedDigitDisplayOn = Conversions.ToBoolean(Interaction.IIf(tbl.Rows[0]["IsCollectedDigitDisplayOn"].Equals(DBNull.Value), false, tbl.Rows[0]["IsCollectedDigitDisplayOn"]));
                    _IsScreenPopOn = Conversions.ToBoolean(Interaction.IIf(tbl.Rows[0]["IsScreenPopOn"].Equals(DBNull.Value), false, tbl.Rows[0]["IsScreenPopOn"]));
                    _iScreenPopType = Conversions.ToInteger(Interaction.IIf(tbl.Rows[0]["ScreenPopType"].Equals(DBNull.Value), 0, tbl.Rows[0]["ScreenPopType"]));
                    _sCommandLineValue = Conversions.ToString(Interaction.IIf(tbl.Rows[0]["CommandLineValue"].Equals(DBNull.Value), string.Empty, tbl.Rows[0]["CommandLineValue"]));
                    _bScreenpopOnNonACDCalls = Conversions.ToBoolean(Interaction.IIf(tbl.Rows[0]["ScreenpopOnNonACDCalls"].Equals(DBNull.Value), false, tbl.Rows[0]["ScreenpopOnNonACDCalls"]));
                    _bIsEmployeeIDAssociatedWithNewAgents = Conversions.ToBoolean(Interaction.IIf(tbl.Rows[0]["IsEmployeeIDAssociatedWithNewAgents"].Equals(DBNull.Value), false, tbl.Rows[0]["IsEmployeeIDAssociatedWithNewAgents"]));
                    _bIsEmployeeIDAssociatedWithExtensions = Conversions.ToBoolean(Interaction.IIf(tbl.Rows[0]["IsEmployeeIDAssociatedWithExtensions"].Equals(DBNull.Value), false, tbl.Rows[0]["IsEmployeeIDAssociatedWithExtensions"]));
                    _bIsValidationRunNightly = Conversions.ToBoolean(Interaction.IIf(tbl.Rows[0]["IsValidationRunNightly"].Equals(DBNull.Value), false, tbl.Rows[0]["IsValidationRunNightly"]));
                    _bIsLifeCycleReportsOn = Conversions.ToBoolean(Interaction.IIf(tbl.Rows[0]["IsLifeCycleReportsOn"].Equals(DBNull.Value), false, tbl.Rows[0]["IsLifeCycleReportsOn"]));
                    _bAutoUpdateClientApps = Conversions.ToBoolean(Interaction.IIf(tbl.Rows[0]["AutoUpdateClientApps"].Equals(DBNull.Value), false, tbl.Rows[0]["AutoUpdateClientApps"]));
                }
            }
        }

        #region "overwritten methods"
        /// <summary>
        /// Always throws, so no enterprise can be added through an instance.
        /// CreateDefaultEnterprise is the creation path shown in this class.
        /// </summary>
        public override Guid AddNew()
        {
            throw new Exception("Not Implemented");
        }

        /// <summary>
        /// Sends the editable settings for the record keyed by _iPkey. The limits, serial number,
        /// dates, site key, demo and license flags are not passed. Nothing is reloaded afterward,
        /// so the LastModified value and LicenseInfo keep what was loaded.
        /// </summary>
        public override void Update()
        {
            // Builds a fresh data object from the stored connection string instead of reusing
            // _EntData.
            jaltaRen.Enterprise.Data.Enterprise dbman = new jaltaRen.Enterprise.Data.Enterprise(Conversions.ToString(_ConnectionString));
            // The arguments are positional and must line up with the data layer's parameter order.
            // The three toll-fraud values are read through their properties, which return the same
            // fields.
            dbman.Update(this._iPkey, this._sName, this._bServerIsUsingSSL, this._bMainStartStopSQL, this._iSuperAuditorPort, this._iSuperAdvisorPort, this._iServerAlternateHTTPPort, this._sServerIPAddress, this._bStartStopIIS, this._ZipFilesOlderThanXDays, this._PurgeReportsOlderThanXDays, this._PurgeLifeCycleReportsOlderThanXDays, this._DeleteConfigBackupFilesOlderThanXDays, this._iMaintenanceMinutes, this._ShowWarrantyExpiredSystemMessage, this.ClassifyIntraSwitchTrunkCallsAsTollFraud, this.ClassifySMDRTimeOutAsTollFraud, this.ClassifyCallsCostingMoreThanThisAmountAsTollFraud, this._iMiTAIProxyPort, this._SMTPServerAssociated, this._EmalNotificationInterval, this._EnableCriticalEmailAlarm, this._EmployeeID, this._AdminEmailAddress, this._IsCollectedDigitDisplayOn, this._IsScreenPopOn, this._iScreenPopType, this._sCommandLineValue, this._bIsEmployeeIDAssociatedWithNewAgents, this._bIsEmployeeIDAssociatedWithExtensions, this._bIsValidationRunNightly, this._bIsLifeCycleReportsOn, this._bAutoUpdateClientApps, this._bScreenpopOnNonACDCalls);
        }
        #endregion
        /// <summary>
        /// Loads no data and stores no connection string. The fields, the key and LicenseInfo stay
        /// at their defaults, and Update depends on whatever connection string and key the base
        /// already holds.
        /// </summary>
        public Enterprise()
        {
            _ClassifyIntraSwitchTrunkCallsAsTollFraud = false;
            _ClassifySMDRTimeOutAsTollFraud = false;
            _ClassifyCallsCostingMoreThanThisAmountAsTollFraud = default(decimal);
        }

        /// <summary>
        /// Loads the table of computer names in use and filters its DefaultView for FKComputerName
        /// equal to the Guid's default text form: 36 characters, hex digits separated by hyphens.
        /// It returns true when one or more rows match and false when none do. Setting RowFilter
        /// changes the default view of that returned table.
        /// </summary>
        public static bool ComputerNameInUse(Guid ComputerID, string connStr)
        {
            var dtbl = jaltaRen.Enterprise.Data.Enterprise.GetComuterNamesInUse(connStr);
            dtbl.DefaultView.RowFilter = "FKComputerName='" + ComputerID.ToString() + "'";
            // Count reflects the filtered view, not the whole table, so rows for other computers
            // never affect the result.
            return 0 < dtbl.DefaultView.Count;
        }

        /// <summary>
        /// Creates the default enterprise record through the data layer. It passes the text that
        /// PFResourceManager returns for key "13".
        /// </summary>
        public static object CreateDefaultEnterprise(string ConnStr)
        {
            jaltaRen.Enterprise.Data.Enterprise tmpEnt = new jaltaRen.Enterprise.Data.Enterprise(ConnStr);
            object Data = null;
            ResourceManagerNS.PFResourceManager rm = new ResourceManagerNS.PFResourceManager();
            // A new PFResourceManager is created on each call, and its string is looked up just
            // before the data-layer call.
            tmpEnt.CreateDefaultEnterprise(rm.GetString("13"));
            return Data;
        }

        /// <summary>
        /// Creates the default computer-name record for ComputerID through the data layer. It
        /// passes the text that PFResourceManager returns for key "14".
        /// </summary>
        public static void CreateDefaultComputerName(string ConnStr, Guid ComputerID)
        {
            jaltaRen.Enterprise.Data.Enterprise ent = new jaltaRen.Enterprise.Data.Enterprise(ConnStr);
            jaltaRen.ResourceManagerNS.PFResourceManager myFwRM = new ResourceManagerNS.PFResourceManager();
            ent.CreateDefaultComputerName(myFwRM.GetString("14"), ComputerID);
        }

    }
}
