/*
 * Loads, edits and saves a 3300 ICP media-server node, which carries SMDR, ACD and traffic
 * connection settings, a cluster ID and several flags on top of the shared node data. Both
 * constructors put the ICP3300 data object in _Data, so the base class and this class use the same
 * data access. FillMe copies the first table row into the fields after the base has filled its own
 * part. AddNew and Update run the base step first and then send these fields, plus the simulation
 * values inherited from SupportSimulation, to the data layer. ChangeTo calls a stored procedure to
 * switch the server type, and CreateDefaultMediaServer adds a default server when none exists.
 */
using System;
using System.Data;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Data.SqlClient;
using jaltaRen.Framework.Configuration;
using jaltaRen.Lookup;
using Utility = jaltaRen.Utility;

namespace jaltaRen.Enterprise.Business
{
    public class Voice3300ICP : SupportSimulation
    {
        /// <summary>
        /// Key of the 3300-specific row, separate from the base _iPkey; it is set from the PKey3300
        /// column or from the data-layer AddNew result, and exposed read-only through
        /// Voice3300ICPPkey.
        /// </summary>
        Guid _iExtendedPKey;
        bool _bIsSMDRTraceEnabled = false;
        bool _bIs24HourEnabled = false;
        bool _bDoCreditNonAnsOutboundCalls = false;
        /// <summary>
        /// AddNew and Update call ToDelimitedString on all three connection settings, so each must
        /// be non-null before saving.
        /// </summary>
        PBXConnectionString _sSMDRComportSettings;
        PBXConnectionString _sTrafficComportSetting;
        PBXConnectionString _sACDComportSetting;
        string _sClusterID;
        bool _bFileAllACDStreamRedundantEvents = false;//Retain all ACD Redundant events.
        bool _bIgnoreACDRTSeqErrorsAsRecordErrors = false;//If TRUE, will not set ACD records to have data errors when they have bad sequence numbers.
        bool _bIsMDREnabled;
        jaltaRen.Enterprise.Data.ICP3300 _o3300;


        public bool IsMDREnabled
        {
            set { _bIsMDREnabled = value; }
            get { return _bIsMDREnabled; }
        }

        public bool IgnoreACDRTSeqErrorsAsRecordErrors
        {
            set { _bIgnoreACDRTSeqErrorsAsRecordErrors = value; }
            get { return _bIgnoreACDRTSeqErrorsAsRecordErrors; }
        }

        public bool FileAllACDStreamRedundantEvents
        {
            set { _bFileAllACDStreamRedundantEvents = value; }
            get { return _bFileAllACDStreamRedundantEvents; }
        }

        public string ClusterID
        {
            set { _sClusterID = value; }
            get { return _sClusterID; }
        }

        public PBXConnectionString TrafficComportSetting
        {
            set { _sTrafficComportSetting = value; }
            get { return _sTrafficComportSetting; }

        }

        public PBXConnectionString ACDComportSetting
        {
            set { _sACDComportSetting = value; }
            get { return _sACDComportSetting; }
        }

        public PBXConnectionString SMDRComportSettings
        {
            set { _sSMDRComportSettings = value; }
            get { return _sSMDRComportSettings; }
        }

        public bool DoCreditNonAnsOutboundCalls
        {
            set { _bDoCreditNonAnsOutboundCalls = value; }
            get { return _bDoCreditNonAnsOutboundCalls; }
        }

        public bool Is24HourEnabled
        {
            get { return _bIs24HourEnabled; }
            set { _bIs24HourEnabled = value; }
        }

        public bool IsSMDRTraceEnabled
        {
            get { return _bIsSMDRTraceEnabled; }
            set { _bIsSMDRTraceEnabled = value; }
        }

        /// <summary>
        /// Backed by _CalcRingState, which FillMe loads from the CalcRingState column and AddNew
        /// and Update send to the data layer.
        /// </summary>
        public bool CalculateAgentRingState { get { return _CalcRingState; } set { _CalcRingState = value; } }

        public Guid Voice3300ICPPkey { get { return _iExtendedPKey; } }

        protected bool _CalcRingState;
        /// <summary>
        /// Required for Business layer list management.
        /// </summary>
        public Voice3300ICP(string vConnectionString)
            : base(vConnectionString)
        {
            // The same instance is also assigned to _Data, so operations in the base class reach
            // this data object as well.
            _o3300 = new jaltaRen.Enterprise.Data.ICP3300(vConnectionString);
            _Data = _o3300;
        }

        /// <summary>
        /// Business layer object representing a 3300ICP.
        /// </summary>
        /// <param name="vBaseNodeKey">Base Node key of the object.</param>
        /// <param name="vConnectionString">Connection string to backend database.</param>
        public Voice3300ICP(Guid vBaseNodeKey, string vConnectionString)
            : base(vConnectionString)
        {
            _o3300 = new jaltaRen.Enterprise.Data.ICP3300(vConnectionString);
            _Data = _o3300;
            // GetIndividual runs after _Data is set, so it can load the node through the 3300 data
            // object.
            GetIndividual(vBaseNodeKey);
        }

        protected override void FillMe(DataTable vData)
        {
            if (vData != null)
            {
                // The base fills its node fields first, so the 3300-specific fields below are
                // filled afterwards.
                base.FillMe(vData);

                if (vData.Rows.Count > 0)
                {
                    // Only TrafficComportSettings and ClusterID swap DBNull for an empty string;
                    // the other columns are converted directly.
                    _sTrafficComportSetting = new PBXConnectionString(Conversions.ToString(Interaction.IIf(vData.Rows[0]["TrafficComportSettings"] == System.DBNull.Value, string.Empty, vData.Rows[0]["TrafficComportSettings"])));
                    // The unboxing cast needs the column to hold a Guid; a DBNull value throws
                    // InvalidCastException.
                    _iExtendedPKey = (Guid)vData.Rows[0]["PKey3300"];
                    _bIsSMDRTraceEnabled = Conversions.ToBoolean(vData.Rows[0]["IsSMDRTraceEnabled"]);
                    _bIs24HourEnabled = Conversions.ToBoolean(vData.Rows[0]["Is24HourEnabled"]);
                    _bDoCreditNonAnsOutboundCalls = Conversions.ToBoolean(vData.Rows[0]["DoCreditNonAnsOutboundCalls"]);
                    _sSMDRComportSettings = new PBXConnectionString(Conversions.ToString(vData.Rows[0]["SMDRComportSettings"]));
                    _sACDComportSetting = new PBXConnectionString(Conversions.ToString(vData.Rows[0]["ACDComportSettings"]));
                    _sClusterID = Conversions.ToString(Interaction.IIf(vData.Rows[0]["ClusterID"] == System.DBNull.Value, "", vData.Rows[0]["ClusterID"]));
                    _bFileAllACDStreamRedundantEvents = Conversions.ToBoolean(vData.Rows[0]["FileAllACDStreamRedundantEvents"]);
                    _bIgnoreACDRTSeqErrorsAsRecordErrors = Conversions.ToBoolean(vData.Rows[0]["IgnoreACDRTSeqErrorsAsRecordErrors"]);
                    _bIsMDREnabled = Conversions.ToBoolean(vData.Rows[0]["IsMDREnabled"]);
                    _CalcRingState = Conversions.ToBoolean(vData.Rows[0]["CalcRingState"]);
                    m_hasACDHotDesking = Conversions.ToBoolean(vData.Rows[0]["HasACDHotDesking"]);
                }
                else
                {
                    // With no row, the fields are reset so that values from earlier edits on this
                    // object do not remain.
                    _iExtendedPKey = new Guid();
                    _bIsSMDRTraceEnabled = false;
                    _bIs24HourEnabled = false;
                    _bDoCreditNonAnsOutboundCalls = false;
                    _sSMDRComportSettings = null;
                    _sACDComportSetting = null;
                    _sClusterID = null;
                    _bFileAllACDStreamRedundantEvents = false;
                    _bIgnoreACDRTSeqErrorsAsRecordErrors = false;
                    _bIsMDREnabled = false;
                    m_hasACDHotDesking = false;
                }
            }
        }

        public override Guid AddNew()
        {
            // base.AddNew runs first, and _iPkey is then passed to the data layer together with
            // the 3300 settings.
            base.AddNew();

            // Interaction.IIf evaluates both branches, so ToDelimitedString(true) is called on the
            // ACD setting even when ConnectionDisabled is true; in that case an empty string is
            // stored. The SMDR setting is always serialized with true and the traffic setting with
            // false.
            _iExtendedPKey = _o3300.AddNew(_bIsSMDRTraceEnabled,
                                           _bIs24HourEnabled,
                                           _bDoCreditNonAnsOutboundCalls,
                                           _sSMDRComportSettings.ToDelimitedString(true),    // Force string
                                           Conversions.ToString(Interaction.IIf(_sACDComportSetting.ConnectionDisabled, string.Empty, _sACDComportSetting.ToDelimitedString(true))),
                                           _sClusterID,
                                           _bIgnoreACDRTSeqErrorsAsRecordErrors,
                                           _bFileAllACDStreamRedundantEvents,
                                           _iPkey,
                                           _bIsMDREnabled,
                                           RunInSimMode,
                                           SimStartTime,
                                           SimEndTime,
                                           RunForThisManyPBXDays,
                                           RunSimAtThisMultiplier, _CalcRingState, _sTrafficComportSetting.ToDelimitedString(false), m_hasACDHotDesking);

            // The base node key is returned, not the 3300 key; the 3300 key is read through
            // Voice3300ICPPkey.
            return _iPkey;
        }

        public override void Update()
        {
            base.Update();
            // The arguments match AddNew in order and content, including the ACD rule that stores
            // an empty string when the connection is disabled.
            _o3300.Update(_bIsSMDRTraceEnabled,
                          _bIs24HourEnabled,
                          _bDoCreditNonAnsOutboundCalls,
                          _sSMDRComportSettings.ToDelimitedString(true),      // Force string
                          Conversions.ToString(Interaction.IIf(_sACDComportSetting.ConnectionDisabled, string.Empty, _sACDComportSetting.ToDelimitedString(true))),
                          _sClusterID,
                          _bIgnoreACDRTSeqErrorsAsRecordErrors,
                          _bFileAllACDStreamRedundantEvents,
                          _iPkey,
                          _bIsMDREnabled,
                          RunInSimMode,
                          SimStartTime,
                          SimEndTime,
                          RunForThisManyPBXDays,
                          RunSimAtThisMultiplier, _CalcRingState, _sTrafficComportSetting.ToDelimitedString(false), m_hasACDHotDesking);
        }

        private bool m_hasACDHotDesking;

        public bool HasACDHotDesking
        {
            set { m_hasACDHotDesking = value; }
            get { return m_hasACDHotDesking; }
        }

        public override void ChangeTo(NodeTypes MediaServerType, int MediaControllerType)
        {

            // A node that was never saved has an empty key, so nothing is sent to the database.
            if (PKey != Guid.Empty)
            {
                string sProc = "proc_ChangeMediaServerTo";

                // proc_ChangeMediaServerTo receives the current key and type (PKey, NodeTypeKey)
                // plus the target server and controller types.
                SqlConnection conn = new SqlConnection(Conversions.ToString(_ConnectionString));
                Utility.ExecuteNonQuery(sProc,
                                        ref conn,
                                        new SqlParameter("@SourceID", PKey), new SqlParameter("@SourceServerType", NodeTypeKey), new SqlParameter("@DestinationType", MediaServerType), new SqlParameter("@DestMediaControllerType", MediaControllerType));
            }
        }


        public static void CreateDefaultMediaServer(string ConnStr, Guid SiteKey, Guid ComputerID)
        {
            // The default is created only when the media-server table has no rows at all; any
            // existing server means nothing is added.
            DataTable t = jaltaRen.Enterprise.Data.Node.GetAllMediaServers(ConnStr);

            if (t.Rows.Count == 0)
            {

                Voice3300ICP o3300 = new Voice3300ICP(ConnStr);
                // The ACD connection listens over TCP on all interfaces at port 15373 and is
                // explicitly enabled.
                o3300.ACDComportSetting = new PBXConnectionString("TCP;0.0.0.0:15373;");
                o3300.ACDComportSetting.ConnectionDisabled = false;

                o3300.SMDRComportSettings = new PBXConnectionString("TCP;0.0.0.0:1752;");

                // The traffic connection has an empty setting and is marked disabled, but it is
                // still non-null, which AddNew needs.
                o3300.TrafficComportSetting = new PBXConnectionString("");
                o3300.TrafficComportSetting.ConnectionDisabled = true;

                o3300.BindToThisIPOnly = false;
                o3300.IsSMDRTraceEnabled = true;
                // iOneHour holds the Pkey of the audit-call row described as '2 hrs', or -1 if no
                // such row exists.
                DataRow[] rows = jaltaRen.Lookup.Utility.getAllAuditCalls(ConnStr).Select("Description = '2 hrs'");
                int iOneHour = -1;
                if (rows.Length > 0)
                {
                    iOneHour = Conversions.ToInteger(rows[0]["Pkey"]);
                }
                // When no row was found, IIf returns null and Conversions.ToInteger turns it into
                // 0, so all three audit intervals become 0. Otherwise they hold the found Pkey.
                o3300.AuditHoldingCallsAfterXXSec = Conversions.ToInteger(Interaction.IIf(iOneHour == -1, null, iOneHour));
                o3300.AuditPrimeLineCallsAfterXXSec = Conversions.ToInteger(Interaction.IIf(iOneHour == -1, null, iOneHour));
                o3300.AuditSecondaryCallsAfterXXSec = Conversions.ToInteger(Interaction.IIf(iOneHour == -1, null, iOneHour));

                o3300.SiteKey = SiteKey;
                o3300.Name = "3300 ICP";
                o3300.IPAddress = "";
                o3300.IPPort = 0;
                o3300.ComputerNameKey = ComputerID;
                o3300.NodeTypeKey = NodeTypes.ICP3300;
                o3300.NodeFamilyKey = 1;
                o3300.ClusterID = string.Empty;
                o3300.IsLicensedForVoice = true;
                // AddNew saves the base node row and then the 3300 row, using the defaults set
                // above.
                o3300.AddNew();
            }
        }
    }
}
