/*
 * Business object for a 3300 ICP media server reached through MiTAI. It extends SupportSimulation
 * with MiTAI settings and three PBXConnectionString streams: SMDR, ACD and traffic. The
 * constructors wire one Data.Voice3300ICPMiTAI object into both _oMiTai and the inherited _Data.
 * FillMe maps the first row of a table into the fields and parses the three stream columns. AddNew
 * and Update call the base first, then pass every field and the simulation settings to the data
 * object, serializing SMDR and ACD without the license check and traffic with it.
 * CreateDefaultMediaServer saves one preset instance only when no media servers exist.
 */
using System;
using jaltaRen.Enterprise.Data;
using jaltaRen.Lookup;

namespace jaltaRen.Enterprise.Business
{
    /// <summary>
    /// 3300 ICP media controller
    /// </summary>
    /// <remarks>
    /// Represents a MCC based on 3300 ICP media controller architecture
    /// </remarks>
    public class Voice3300ICPMiTAI : SupportSimulation
    {

        #region Fields

        /// <summary>
        /// Kept as a string. CreateDefaultMediaServer assigns the same port to MiTAIPort as the
        /// integer 8000.
        /// </summary>
        public const string DEFAULT_MITAI_DATA_STREAM_PORT = "8000";

        private Guid _iExtendedPkey;
        private bool _bIsSMDRTraceEnabled;
        private bool _bIs24HourEnabled;
        private bool _bDoCreditNonAnsOutboundCalls;
        private int _iSecondsToDelayOpen;
        private int _iMaxMessagePerSecond;
        private int _iAutoSyncMinutes;
        private int _iMiTAIRunTimeVersion;
        /// <summary>
        /// AddNew and Update call ToDelimitedString on all three stream settings, so each must be
        /// non-null before saving.
        /// </summary>
        private PBXConnectionString _sSMDRComportSettings;
        private PBXConnectionString _sACDComportSettings;
        private PBXConnectionString _sTrafficComportSetting;
        private string _sClusterID;
        private bool _bFileAllACDStreamRedundantEvents;
        private bool _bIgnoreACDRTSeqErrorsAsRecordErrors;
        private bool _bIsMDREnabled;
        /// <summary>
        /// Same instance as _Data. AddNew and Update use it for the MiTAI-specific insert and
        /// update.
        /// </summary>
        private Data.Voice3300ICPMiTAI  _oMiTai;
        private int _MiTAIPort;
        private bool m_hasACDHotDesking;
        private string m_IPAddressSCR1;
        private string m_IPAddressSCR2;
        protected bool _CalcRingState;

        #endregion

        #region Constructors

        public Voice3300ICPMiTAI(string vConnectionString) : base(vConnectionString)
        {
            _oMiTai = new Data.Voice3300ICPMiTAI (vConnectionString);
            // Shared with the base class through _Data, as in the key-taking constructor below.
            _Data = _oMiTai;
        }
        public Voice3300ICPMiTAI(System.Guid vBaseNodeKey, string vConnectionString)
            : base(vConnectionString)
        {
            _oMiTai = new Data.Voice3300ICPMiTAI (vConnectionString);
            _Data = _oMiTai;
            // Runs after both data fields are set, so the load by key goes through the MiTAI data
            // object.
            base.GetIndividual(vBaseNodeKey);
        }

        #endregion

        #region Properties

        /// <summary>
        /// If true the MiTAI will probe the PBX at a short intervals to determine ring state of the 
        /// agents
        /// </summary>
        public bool CalculateAgentRingState
        {
            get { return _CalcRingState; }
            set { _CalcRingState = value; }
        }

        public int MiTAIPort
        {
            get { return _MiTAIPort; }
            set { _MiTAIPort = value; }
        }

        /// <summary>
        /// IsMDREnabled
        /// </summary>
        public bool IsMDREnabled
        {
            get { return _bIsMDREnabled; }
            set { _bIsMDREnabled = value; }
        }

        /// <summary>
        /// MiTAI Specific PKEY
        /// </summary>
        public Guid ExtendedPkey
        {
            get { return this._iExtendedPkey; }
        }
        /// <summary>
        /// Bool to determine if full SMDR Tracing is on
        /// </summary>
        /// <remarks>
        /// When the SMDR Tracing is turned on the system will store the raw SMDR stream in the
        /// DB in the SMDRStreamAudit table
        /// </remarks>
        public bool IsSMDRTraceEnabled
        {
            get { return this._bIsSMDRTraceEnabled; }
            set { this._bIsSMDRTraceEnabled = value; }
        }

        /// <summary>
        /// Boolean to determine if the PBX is enabled with 24 hr mode
        /// </summary>
        public bool Is24HourEnabled
        {
            get { return this._bIs24HourEnabled; }
            set { this._bIs24HourEnabled = value; }
        }

        /// <summary>
        /// Boolean to determine if call credit is given to calls not answered
        /// </summary>
        public bool DoCreditNonAnsOutboundCalls
        {
            get { return this._bDoCreditNonAnsOutboundCalls; }
            set { this._bDoCreditNonAnsOutboundCalls = value; }
        }

        /// <summary>
        /// Number of seconds that the system will wait before reinistalizing MiTAI
        /// </summary>
        public int SecondsToDelayOpen
        {
            get { return this._iSecondsToDelayOpen; }
            set { this._iSecondsToDelayOpen = value; }
        }

        /// <summary>
        /// Maximum Number of messages that will e sent to the 3300 per second
        /// </summary>
        public int MaxMessagePerSecond
        {
            get { return this._iMaxMessagePerSecond; }
            set { this._iMaxMessagePerSecond = value; }
        }
        /// <summary>
        /// Auto sync time minutes
        /// </summary>
        public int AutoSyncMinutes
        {
            get { return this._iAutoSyncMinutes; }
            set { this._iAutoSyncMinutes = value; }
        }
        /// <summary>
        /// MiTAI DLL Version number
        /// </summary>
        public int MiTAIRunTimeVersion
        {
            get { return this._iMiTAIRunTimeVersion; }
            set { this._iMiTAIRunTimeVersion = value; }
        }
        /// <summary>
        /// SMDR Com port setting
        /// </summary>
        public PBXConnectionString SMDRComportSettings
        {
            get { return this._sSMDRComportSettings; }
            set { this._sSMDRComportSettings = value; }
        }

        /// <summary>
        /// Traffic Comport setting
        /// </summary>
        public PBXConnectionString TrafficComportSetting
        {
            get { return this._sTrafficComportSetting; }
            set { this._sTrafficComportSetting = value; }
        }

        /// <summary>
        /// ACD Comport settings
        /// </summary>
        public PBXConnectionString ACDComportSettings
        {
            get { return this._sACDComportSettings; }
            set { this._sACDComportSettings = value; }
        }

        /// <summary>
        /// ClusterID of the remote 3300 PBX
        /// </summary>
        public string ClusterID
        {
            get { return this._sClusterID; }
            set { this._sClusterID = value; }
        }
        /// <summary>
        /// Flag that determines if redundant ACD stream events should be filed
        /// </summary>
        public bool FileAllACDStreamRedundantEvents
        {
            get { return this._bFileAllACDStreamRedundantEvents; }
            set { this._bFileAllACDStreamRedundantEvents = value; }
        }

        /// <summary>
        /// Flag that determines if RT Sequence errors are filed as ERROR rows or not
        /// </summary>
        public bool IgnoreACDRTSeqErrorsAsRecordErrors
        {
            get { return this._bIgnoreACDRTSeqErrorsAsRecordErrors; }
            set { this._bIgnoreACDRTSeqErrorsAsRecordErrors = value; }
        }

        /// <summary>
        /// Does the system have hot desking enabled on the 3rd party ACD
        /// </summary>
        public bool HasACDHotDesking
        {
            get { return this.m_hasACDHotDesking; }
            set { this.m_hasACDHotDesking = value; }
        }

        /// <summary>
        /// Gets or Sets IP Address of SCR 1
        /// </summary>
        public string IPAddressSCR1
        {
            get { return m_IPAddressSCR1; }
            set { m_IPAddressSCR1 = value; }
        }

        /// <summary>
        /// Gets or Sets IP Address of SCR 2
        /// </summary>
        public string IPAddressSCR2
        {
            get { return m_IPAddressSCR2; }
            set { m_IPAddressSCR2 = value; }
        }
        #endregion
		
        #region Object Methods
        /// <summary>
        /// Method overrides the base Filldata to read the given
        /// values in the DB
        /// </summary>
        /// <param name="vData"></param>
        protected override void FillMe(System.Data.DataTable vData)
        {
            if (vData != null)
            {
                base.FillMe(vData);
                if (vData.Rows.Count > 0)
                {
                    // A DBNull column becomes an empty string, which yields a disabled connection.
                    this._sTrafficComportSetting = new PBXConnectionString(Convert.ToString(vData.Rows[0]["TrafficComportSettings"] == DBNull.Value ? string.Empty : vData.Rows[0]["TrafficComportSettings"]));
                    this._bDoCreditNonAnsOutboundCalls = System.Convert.ToBoolean (vData.Rows[0]["DoCreditNonAnsOutboundCalls"]);
                    this._bFileAllACDStreamRedundantEvents = System.Convert.ToBoolean (vData.Rows[0]["FileAllACDStreamRedundantEvents"]);
                    this._bIgnoreACDRTSeqErrorsAsRecordErrors = System.Convert.ToBoolean (vData.Rows[0]["IgnoreACDRTSeqErrorsAsRecordErrors"]);
                    this._bIs24HourEnabled = System.Convert.ToBoolean (vData.Rows[0]["Is24HourEnabled"]);
                    this._bIsSMDRTraceEnabled = System.Convert.ToBoolean (vData.Rows[0]["IsSMDRTraceEnabled"]);
                    // Stored from the FKAutosyncMinutes column as an integer; a DBNull here
                    // throws.
                    this._iAutoSyncMinutes = System.Convert.ToInt32 (vData.Rows[0]["FKAutosyncMinutes"]);
                    // Direct Guid cast, so MiTAIPkey must be non-null.
                    this._iExtendedPkey = (System.Guid)vData.Rows[0]["MiTAIPkey"];
                    this._iMaxMessagePerSecond = System.Convert.ToInt32 (vData.Rows[0]["MaxMessagePerSecond"]);
                    this._iSecondsToDelayOpen = System.Convert.ToInt32 (vData.Rows[0]["SecondsToDelayOpen"]);
                    // DBNull.ToString() returns an empty string, so a null ACD column also gives a
                    // disabled connection, like the explicit check used for traffic.
                    this._sACDComportSettings = new PBXConnectionString(vData.Rows[0]["ACDComportSettings"].ToString());
                    this._sClusterID = Convert.ToString (vData.Rows[0]["ClusterID"] == DBNull.Value ? string.Empty : vData.Rows[0]["ClusterID"]);
                    this._iMiTAIRunTimeVersion = System.Convert.ToInt32 (vData.Rows[0]["FKMiTAIRunTimeVersion"]);
                    this._sSMDRComportSettings = new PBXConnectionString (vData.Rows[0]["SMDRComportSettings"].ToString());
                    this._bIsMDREnabled = System.Convert.ToBoolean(vData.Rows[0]["IsMDREnabled"]);
                    this._CalcRingState = System.Convert.ToBoolean(vData.Rows[0]["CalcRingState"]);
                    // A null port column becomes 0 rather than throwing.
                    this._MiTAIPort = Convert.ToInt32(vData.Rows[0]["MiTAIPort"] == DBNull.Value ? 0 : vData.Rows[0]["MiTAIPort"]);
                    this.m_hasACDHotDesking = Convert.ToBoolean(vData.Rows[0]["HasACDHotDesking"]);
                    // A null column gives an empty string here, while the empty-table branch below
                    // uses null.
                    this.m_IPAddressSCR1 = Convert.ToString(vData.Rows[0]["IPAddress_SCR1"] == DBNull.Value ? string.Empty : vData.Rows[0]["IPAddress_SCR1"]);
                    this.m_IPAddressSCR2 = Convert.ToString(vData.Rows[0]["IPAddress_SCR2"] == DBNull.Value ? string.Empty : vData.Rows[0]["IPAddress_SCR2"]);
                }
                else
                {

                    // Initialize the string fields to NULL and number fields to 0
                    this._bDoCreditNonAnsOutboundCalls = false;
                    this._bFileAllACDStreamRedundantEvents = false;
                    this._bIgnoreACDRTSeqErrorsAsRecordErrors = false;
                    this._bIs24HourEnabled = false;
                    this._bIsSMDRTraceEnabled = false;
                    this._iAutoSyncMinutes = 0;
                    this._iExtendedPkey = new Guid();
                    this._iMaxMessagePerSecond = 0;
                    this._iSecondsToDelayOpen = 0;
                    // An empty table sets the SMDR and ACD settings to null. The traffic setting,
                    // MDR flag, ring-state flag and MiTAI port keep their previous values.
                    this._sACDComportSettings = null;
                    this._sClusterID = null;
                    this._iMiTAIRunTimeVersion = 0;
                    this._sSMDRComportSettings = null;
                    this.m_hasACDHotDesking = false;
                    this.m_IPAddressSCR1 = null;
                    this.m_IPAddressSCR2 = null;
                }
            }
        }

        /// <summary>
        /// Adds the node to the database
        /// </summary>
        /// <returns>GUID of the newly added Node</returns>
        public override Guid AddNew()
        {
            // The base insert runs first and its return value is not used. The MiTAI insert below
            // passes _iPkey as the node key, and this method returns that same field.
            base.AddNew();
            // SMDR and ACD are serialized with the check skipped, so their disabled flag is
            // ignored. Traffic uses the license check, so it is saved as an empty string when
            // disabled, unlicensed, or when the licensing call fails. The returned key becomes
            // ExtendedPkey.
            this._iExtendedPkey = this._oMiTai.AddNew(this._bIsSMDRTraceEnabled, this._bIs24HourEnabled, this._bDoCreditNonAnsOutboundCalls,
                this._iSecondsToDelayOpen, this._iMaxMessagePerSecond, this._iAutoSyncMinutes, this._iMiTAIRunTimeVersion, this._sSMDRComportSettings.ToDelimitedString (true),
                this._sACDComportSettings.ToDelimitedString(true), this._sClusterID, this._bFileAllACDStreamRedundantEvents, this._bIgnoreACDRTSeqErrorsAsRecordErrors,
                this._iPkey, this._bIsMDREnabled, this.RunInSimMode, this.SimStartTime, this.SimEndTime, this.RunForThisManyPBXDays, this.RunSimAtThisMultiplier, this.SimIsLiveMiTAI,
                this._CalcRingState, this._MiTAIPort, this._sTrafficComportSetting.ToDelimitedString(false), this.m_hasACDHotDesking, this.m_IPAddressSCR1, this.m_IPAddressSCR2);
            return this._iPkey;
        }
        /// <summary>
        /// Updates the changes to a node in the database
        /// </summary>
        public override void Update()
        {
            // Base fields are updated before the MiTAI-specific row.
            base.Update();
            // With the check skipped, a disabled ACD connection would otherwise serialize its
            // default fields as "COM;0;0;0;;0;", so the ConnectionDisabled test writes an empty
            // string instead. SMDR has no such test.
            this._oMiTai.Update(this._bIsSMDRTraceEnabled, this._bIs24HourEnabled, this._bDoCreditNonAnsOutboundCalls,
                this._iSecondsToDelayOpen, this._iMaxMessagePerSecond, this._iAutoSyncMinutes, this._iMiTAIRunTimeVersion, this._sSMDRComportSettings.ToDelimitedString (true),
                this._sACDComportSettings.ConnectionDisabled == true ? string.Empty : this._sACDComportSettings.ToDelimitedString(true), this._sClusterID, this._bFileAllACDStreamRedundantEvents, this._bIgnoreACDRTSeqErrorsAsRecordErrors,
                this._iPkey, this._bIsMDREnabled, this.RunInSimMode, this.SimStartTime, this.SimEndTime, this.RunForThisManyPBXDays, this.RunSimAtThisMultiplier, this.SimIsLiveMiTAI,
                this._CalcRingState, this._MiTAIPort, this._sTrafficComportSetting.ToDelimitedString(false), this.m_hasACDHotDesking, this.m_IPAddressSCR1, this.m_IPAddressSCR2);

        }
        public override void ChangeTo(NodeTypes MediaServerType, int MediaControllerType)
        {
            // Simulation properties are also updated in the DB as part of SP

            if (!this.PKey.Equals(Guid.Empty))
            {
                // Runs only for a saved node. The procedure receives the current key and node type
                // plus the requested server and controller types.
                string ps = "proc_ChangeMediaServerTo";
                System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(this._ConnectionString.ToString());
                Utility.ExecuteNonQuery(ps, ref conn,
                    new System.Data.SqlClient.SqlParameter("@SourceID", PKey),
                    new System.Data.SqlClient.SqlParameter("@SourceServerType", this.NodeTypeKey),
                    new System.Data.SqlClient.SqlParameter("@DestinationType", MediaServerType),
                    new System.Data.SqlClient.SqlParameter("@DestMediaControllerType", MediaControllerType)
                   );
            }
        }
        #endregion


        public static void CreateDefaultMediaServer(string ConnStr, Guid SiteKey)
        {
            // The computer key is looked up before the media server count is checked.
            Guid computerKey = DataUtilities.GetGuidForServerComputer(ConnStr);
            
            // Add the default mediaserver
            // Do this only if there're no media servers
            if (Data.Node.GetAllMediaServers(ConnStr).Rows.Count == 0)
            {
                // Reached only when the media server query returns zero rows, so repeated calls
                // add at most one default server.
                Voice3300ICPMiTAI voice3300 = new Voice3300ICPMiTAI(ConnStr);
                jaltaRen.ResourceManagerNS.PFResourceManager resources = new jaltaRen.ResourceManagerNS.PFResourceManager();
                voice3300.ACDComportSettings = new PBXConnectionString("TCP;0.0.0.0:15373;");
                voice3300.ACDComportSettings.ConnectionDisabled = false;
                // SMDR uses DEFAULT_SMDR_TCPIP_PORT on 0.0.0.0.
                voice3300.SMDRComportSettings = new PBXConnectionString("TCP;0.0.0.0:1752;");
                // An empty string already disables the traffic connection. The next line sets the
                // same flag again.
                voice3300.TrafficComportSetting = new PBXConnectionString("");
                voice3300.TrafficComportSetting.ConnectionDisabled = true;
                voice3300.BindToThisIPOnly = false;
                voice3300.IsSMDRTraceEnabled = true;
                
                // 2Hrs
                System.Data.DataRow[] rows = jaltaRen.Lookup.Utility.getAllAuditCalls(ConnStr).Select("Description = '2 hrs'");
                // -1 marks that no audit row described as "2 hrs" was found.
                int pkey = -1;
                if (rows.Length > 0)
                {
                    pkey = System.Convert.ToInt32(rows [0]["Pkey"]);
                }
                // Convert.ToInt32(null) returns 0, so with no matching row all three audit
                // settings become 0. Otherwise they take that row's Pkey.
                voice3300.AuditHoldingCallsAfterXXSec = System.Convert.ToInt32 (pkey == -1 ? null : (object)pkey);
                voice3300.AuditPrimeLineCallsAfterXXSec = System.Convert.ToInt32 (pkey == -1 ? null : (object)pkey);
                voice3300.AuditSecondaryCallsAfterXXSec = System.Convert.ToInt32 (pkey == -1 ? null : (object)pkey);
                voice3300.SiteKey = SiteKey;
                voice3300.Name = "3300 ICP";
                voice3300.IPAddress = "";
                voice3300.IPPort = 0;
                voice3300.ComputerNameKey = (Guid)computerKey;
                voice3300.NodeTypeKey = NodeTypes.ThreeThreeHundredICPWithMiTAI;
                voice3300.NodeFamilyKey = 1; // Media Server
                voice3300.ClusterID =  string.Empty;
                voice3300.IsLicensedForVoice = true;
                voice3300.SecondsToDelayOpen = 0;
                voice3300.MaxMessagePerSecond = 10;
                voice3300.AutoSyncMinutes = 8;
                voice3300.MiTAIRunTimeVersion = 3;
                voice3300.RunForThisManyPBXDays = 5;
                voice3300.RunSimAtThisMultiplier = 3;
                voice3300.SimStartTime = 32;
                voice3300.SimEndTime = 64;
                voice3300.IPAddressSCR1 = string.Empty;
                voice3300.IPAddressSCR2 = string.Empty;
                // Matches DEFAULT_MITAI_DATA_STREAM_PORT, written as an integer.
                voice3300.MiTAIPort = 8000;
                voice3300.AddNew();

            }
        }
    }
}
