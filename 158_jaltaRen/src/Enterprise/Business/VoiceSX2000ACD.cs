/*
 * Keeps the extended settings of a VoiceSX2000ACD node on top of the base node handled by
 * BaseSX2000: trace and MDR flags, serial port settings held as PBXConnectionString, a cluster ID
 * and ACD stream flags. The constructors hand a matching data-layer object to the inherited _Data.
 * FillMe copies the first row of a loaded table into the fields. AddNew and Update run the base
 * operation first, then pass every extended field, plus inherited simulation, redundancy and
 * ring-state values, to that data object keyed by _iPkey. ChangeTo converts the saved node to
 * another media server type through a stored procedure, and CreateDefaultMediaServer adds one node
 * when the media server table is empty.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using jaltaRen.Enterprise.Data;
using jaltaRen.Lookup;
using jaltaRen.ResourceManagerNS;
using System;
using System.Data;
using System.Data.SqlClient;

namespace jaltaRen.Enterprise.Business
{
    public class VoiceSX2000ACD : BaseSX2000
    {

        /// <summary>
        /// Key of the extended record, set from the data layer's AddNew or the SX2000ACDPkey
        /// column; it is separate from the base key _iPkey, which AddNew returns.
        /// </summary>
        private Guid _iExtendedPkey;
        private bool _bIsSMDRTraceEnabled;
        private bool _bIsMDREnabled;
        private bool _bIs24HourEnabled;
        private bool _bDoCreditNonAnsOutboundCalls;
        /// <summary>
        /// The four PBXConnectionString fields (SMDR, ACD, traffic, VT100) are serialized with
        /// ToDelimitedString on every AddNew and Update without null checks, so none of them may be
        /// null at those calls.
        /// </summary>
        private PBXConnectionString _sSMDRComportSettings;
        private PBXConnectionString _sACDComportSettings;
        private PBXConnectionString _sTrafficComportSetting;
        private string _sClusterID;
        private bool _bFileAllACDStreamRedundantEvents;
        private bool _bIgnoreACDRTSeqErrorsAsRecordErrors;

        private global::jaltaRen.Enterprise.Data.VoiceSX2000ACD _oSX2000ACD;
        public VoiceSX2000ACD(string vConnectionString)
        : base(vConnectionString)
        {
            // Starts as an empty string here, but FillMe sets it to null when the loaded table has
            // no rows.
            _sClusterID = "";
            _oSX2000ACD = new jaltaRen.Enterprise.Data.VoiceSX2000ACD(vConnectionString);
            // _Data is inherited; this assignment gives the base class the extended data object.
            _Data = _oSX2000ACD;
        }

        public VoiceSX2000ACD(Guid vBaseNodeKey, string vConnectionString) : base(vConnectionString)
        {
            _sClusterID = "";
            _oSX2000ACD = new jaltaRen.Enterprise.Data.VoiceSX2000ACD(vConnectionString);
            _Data = _oSX2000ACD;
            // Called only after _Data is assigned, so loading starts with the extended data object
            // in place.
            GetIndividual(vBaseNodeKey);
        }

        public override Guid AddNew()
        {
            // The base operation runs first; _iPkey, read afterwards, links the extended row to
            // the base row and is also the value returned, while the extended key is kept in
            // _iExtendedPkey.
            base.AddNew();
            // Traffic is serialized with ToDelimitedString(false) and the other three connection
            // settings with true; the argument order must match the data layer's AddNew.
            _iExtendedPkey = _oSX2000ACD.AddNew(_bIsSMDRTraceEnabled, _bIsMDREnabled, _bIs24HourEnabled, _bDoCreditNonAnsOutboundCalls, _sSMDRComportSettings.ToDelimitedString(true), _sACDComportSettings.ToDelimitedString(true), _sClusterID, _bIgnoreACDRTSeqErrorsAsRecordErrors, _bFileAllACDStreamRedundantEvents, _iPkey, RunInSimMode, SimStartTime, SimEndTime, RunForThisManyPBXDays, RunSimAtThisMultiplier, _IsRedundant, _RedundantIP, _CalcRingState, _sTrafficComportSetting.ToDelimitedString(false), _vt100Connection.ToDelimitedString(true));
            return _iPkey;
        }

        public override void Update()
        {
            base.Update();
            // Sends the same argument list as AddNew, keyed by _iPkey, after the base update.
            _oSX2000ACD.Update(_bIsSMDRTraceEnabled, _bIsMDREnabled, _bIs24HourEnabled, _bDoCreditNonAnsOutboundCalls, _sSMDRComportSettings.ToDelimitedString(true), _sACDComportSettings.ToDelimitedString(true), _sClusterID, _bIgnoreACDRTSeqErrorsAsRecordErrors, _bFileAllACDStreamRedundantEvents, _iPkey, RunInSimMode, SimStartTime, SimEndTime, RunForThisManyPBXDays, RunSimAtThisMultiplier, _IsRedundant, _RedundantIP, _CalcRingState, _sTrafficComportSetting.ToDelimitedString(false), _vt100Connection.ToDelimitedString(true));
        }

        public Guid VoiceSX2000ACDPkey
        {
            get { return _iExtendedPkey; }
        }
        public bool IsSMDRTraceEnabled
        {
            get { return _bIsSMDRTraceEnabled; }
            set { _bIsSMDRTraceEnabled = value; }
        }
        public bool IsMDREnabled
        {
            get { return _bIsMDREnabled; }
            set { _bIsMDREnabled = value; }
        }
        public bool Is24HourEnabled
        {
            get { return _bIs24HourEnabled; }
            set { _bIs24HourEnabled = value; }
        }
        public bool DoCreditNonAnsOutboundCalls
        {
            get { return _bDoCreditNonAnsOutboundCalls; }
            set { _bDoCreditNonAnsOutboundCalls = value; }
        }
        public PBXConnectionString SMDRComportSettings
        {
            get { return _sSMDRComportSettings; }
            set { _sSMDRComportSettings = value; }
        }
        public PBXConnectionString TrafficComportSetting
        {
            get { return _sTrafficComportSetting; }
            set { _sTrafficComportSetting = value; }
        }
        public PBXConnectionString ACDComportSettings
        {
            get { return _sACDComportSettings; }
            set { _sACDComportSettings = value; }
        }
        public string ClusterID
        {
            get { return _sClusterID; }
            set { _sClusterID = value; }
        }
        public bool FileAllACDStreamRedundantEvents
        {
            get { return _bFileAllACDStreamRedundantEvents; }
            set { _bFileAllACDStreamRedundantEvents = value; }
        }
        public bool IgnoreACDRTSeqErrorsAsRecordErrors
        {
            get { return _bIgnoreACDRTSeqErrorsAsRecordErrors; }
            set { _bIgnoreACDRTSeqErrorsAsRecordErrors = value; }
        }

        private PBXConnectionString _vt100Connection;

        public PBXConnectionString VT100ComportSetting
        {
            get { return _vt100Connection; }
            set { _vt100Connection = value; }
        }

        protected override void FillMe(DataTable vData)
        {
            // A null table changes nothing, not even the base fields.
            if (vData != null)
            {
                base.FillMe(vData);

                if (vData.Rows.Count > 0)
                {
                    // Only row 0 is read. Traffic, ClusterID, RedundantIP and VT100Connection turn
                    // DBNull into an empty string; the key, flags and SMDR and ACD columns are
                    // converted with no DBNull check.
                    _sTrafficComportSetting = new PBXConnectionString(Conversions.ToString(Interaction.IIf(vData.Rows[0]["TrafficComportSettings"] == DBNull.Value, string.Empty, vData.Rows[0]["TrafficComportSettings"])));
                    _iExtendedPkey = Conversions.ToGenericParameter<Guid>(vData.Rows[0]["SX2000ACDPkey"]);
                    _bIsSMDRTraceEnabled = Conversions.ToBoolean(vData.Rows[0]["IsSMDRTraceEnabled"]);
                    _bIsMDREnabled = Conversions.ToBoolean(vData.Rows[0]["IsMDREnabled"]);
                    _bIs24HourEnabled = Conversions.ToBoolean(vData.Rows[0]["Is24HourEnabled"]);
                    _bDoCreditNonAnsOutboundCalls = Conversions.ToBoolean(vData.Rows[0]["DoCreditNonAnsOutboundCalls"]);
                    _sSMDRComportSettings = new PBXConnectionString(Conversions.ToString(vData.Rows[0]["SMDRComportSettings"]));
                    _sACDComportSettings = new PBXConnectionString(Conversions.ToString(vData.Rows[0]["ACDComportSettings"]));
                    _sClusterID = Conversions.ToString(Interaction.IIf(vData.Rows[0]["ClusterID"] == DBNull.Value, "", vData.Rows[0]["ClusterID"]));
                    _bFileAllACDStreamRedundantEvents = Conversions.ToBoolean(vData.Rows[0]["FileAllACDStreamRedundantEvents"]);
                    _bIgnoreACDRTSeqErrorsAsRecordErrors = Conversions.ToBoolean(vData.Rows[0]["IgnoreACDRTSeqErrorsAsRecordErrors"]);
                    // The inherited redundancy fields and ring-state flag come from the same row.
                    _IsRedundant = Conversions.ToBoolean(vData.Rows[0]["IsRedundencyEnabled"]);
                    _RedundantIP = Conversions.ToString(Interaction.IIf(vData.Rows[0]["RedundantIP"] == DBNull.Value, string.Empty, vData.Rows[0]["RedundantIP"]));
                    _CalcRingState = Conversions.ToBoolean(vData.Rows[0]["CalcRingState"]);
                    _vt100Connection = new PBXConnectionString(Conversions.ToString(Interaction.IIf(vData.Rows[0]["VT100Connection"] == DBNull.Value, string.Empty, vData.Rows[0]["VT100Connection"])));
                }
                else
                {
                    // With no rows the extended key becomes Guid.Empty and the flags false, while
                    // SMDR, ACD and cluster become null and must be reassigned before AddNew or
                    // Update; traffic, VT100, redundancy and ring-state fields keep their earlier
                    // values.
                    _iExtendedPkey = new Guid();
                    _bIsSMDRTraceEnabled = false;
                    _bIsMDREnabled = false;
                    _bIs24HourEnabled = false;
                    _bDoCreditNonAnsOutboundCalls = false;
                    _sSMDRComportSettings = null;
                    _sACDComportSettings = null;
                    _sClusterID = null;
                    _bFileAllACDStreamRedundantEvents = false;
                    _bIgnoreACDRTSeqErrorsAsRecordErrors = false;
                }
            }
        }
        public override void ChangeTo(NodeTypes MediaServerType, int MediaControllerType)
        {
            // A node with no saved key (Guid.Empty) is skipped without error.
            if (!PKey.Equals(Guid.Empty))
            {
                string sql = "proc_ChangeMediaServerTo";
                // A new SqlConnection is built from the inherited connection string on each call
                // and passed by reference to Utility.ExecuteNonQuery.
                var cnn = new SqlConnection(Conversions.ToString(_ConnectionString));
                // The procedure gets the node key, its current NodeTypeKey and the target type and
                // controller; no field of this object is changed.
                Utility.ExecuteNonQuery(sql, ref cnn, new SqlParameter("@SourceID", PKey), new SqlParameter("@SourceServerType", NodeTypeKey), new SqlParameter("@DestinationType", MediaServerType), new SqlParameter("@DestMediaControllerType", MediaControllerType));
            }
        }
        public static void CreateDefaultMediaServer(string ConnStr, Guid SiteKey, Guid ComputerID)
        {
            DataTable tbl = jaltaRen.Enterprise.Data.Node.GetAllMediaServers(ConnStr);
            // A node is created only when GetAllMediaServers returns no rows, so once any media
            // server exists this method does nothing.
            if (tbl.Rows.Count == 0)
            {
                VoiceSX2000ACD x = new VoiceSX2000ACD(ConnStr);
                PFResourceManager pFResourceManager = new PFResourceManager();
                // The ACD and SMDR defaults differ only in their second field.
                x.ACDComportSettings = new PBXConnectionString(@"COM;2;9600;8;N;1;None;");

                x.SMDRComportSettings = new PBXConnectionString(@"COM;1;9600;8;N;1;None;");
                // Traffic and VT100 get empty-string settings rather than null so that AddNew can
                // serialize them.
                x.TrafficComportSetting = new PBXConnectionString(string.Empty);
                x.VT100ComportSetting = new PBXConnectionString(string.Empty);
                x.SiteKey = SiteKey;
                x.Name = "SX-2000 ACD";
                x.IPAddress = "";
                x.IPPort = 5400;
                x.ComputerNameKey = ComputerID;
                // ClusterID is not set and keeps the empty string from the constructor.
                x.NodeTypeKey = NodeTypes.VoiceSX2000ACD;
                x.NodeFamilyKey = 1;
                // Runs the base insert and then the extended insert with the values above.
                x.AddNew();
            }
        }


    }

}
