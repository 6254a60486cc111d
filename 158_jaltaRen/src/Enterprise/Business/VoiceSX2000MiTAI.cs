/*
 * Represents one SX2000 media server connected through MiTAI, holding its SMDR, ACD, traffic and
 * VT100 connection settings, message limits, sync interval, redundancy and MiTAI endpoint. FillMe
 * copies these from the first row of a loaded table after BaseSX2000 reads its own columns. AddNew
 * and Update save the base fields first, then pass the full field list, together with inherited
 * simulation and redundancy values, to the data-layer object in _oMiTai. ChangeTo switches the
 * node to another media server type through a stored procedure. The static ValidateMitaiIPAddress
 * scans every node of this kind for a missing MiTAI address and can fill it in.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using jaltaRen.Lookup;

namespace jaltaRen.Enterprise.Business
{
	public class VoiceSX2000MiTAI : BaseSX2000
	{

		public const string DEFAULT_MITAI_DATA_STREAM_PORT = "8000";
#region " MitAI / Port Checker "

		/// <summary>
		/// Returns true only if every matching node already has a MiTAI IP. Each node with a blank
		/// IP makes the result false and, when ipToValidate is non-empty, gets that value saved as
		/// given. Example: two nodes, one with a blank IP, and ipToValidate set gives false, and
		/// the blank node is updated.
		/// </summary>
		public static bool ValidateMitaiIPAddress(string vConnectionString, string ipToValidate = "")
		{
			bool isValid = true;
			var rows = jaltaRen.Enterprise.Data.Node.GetAllMediaServers(vConnectionString);
			// Keeps only media server rows whose FKNodeType column equals 5.
			var view = new DataView(rows) { RowFilter = "FKNodeType = 5" };

			foreach (DataRowView x in view)
			{
				var vPKey = x["PKey"];
				// Each row builds a full node through the loading constructor, so its current
				// MiTAI IP is read from the database.
				var loNode = new VoiceSX2000MiTAI(vPKey is null ? new Guid() : (Guid)vPKey, vConnectionString);
				
				// validate IP addresses
				if (string.IsNullOrEmpty(loNode.MitAI_IP))
				{
					// The result stays false even when the blank address is filled in below, so a
					// caller sees that at least one node lacked an IP before this call.
					isValid = false;
					if (!string.IsNullOrEmpty(ipToValidate))
					{
						loNode.MitAI_IP = ipToValidate;
						loNode.Update();
					}
				}
			}

			return isValid;
		}

#endregion

#region " Media Server Methods "

		/// <summary>
		/// Creates an empty node and stores the data-layer object in both _oMiTai, used by AddNew
		/// and Update, and the shared _Data field.
		/// </summary>
		public VoiceSX2000MiTAI(string vConnectionString) : base(vConnectionString)
		{
			_oMiTai = new jaltaRen.Enterprise.Data.VoiceSX2000MiTAI(vConnectionString);
			_Data = _oMiTai;
		}

		/// <summary>
		/// GetIndividual runs only after _oMiTai and _Data are set, then loads the node with the
		/// given key.
		/// </summary>
		public VoiceSX2000MiTAI(Guid vBaseNodeKey, string vConnectionString) : base(vConnectionString)
		{
			_oMiTai = new jaltaRen.Enterprise.Data.VoiceSX2000MiTAI(vConnectionString);
			_Data = _oMiTai;
			GetIndividual(vBaseNodeKey);
		}

		private Guid _iExtendedPkey;
		private bool _bIsSMDRTraceEnabled;
		private bool _bIs24HourEnabled;
		private bool _bDoCreditNonAnsOutboundCalls;
		private int _iSecondsToDelayOpen;
		private int _iMaxMessagePerSecond;
		private int _iAutoSyncMinutes;
		private int _iMiTAIRunTimeVersion;
		private PBXConnectionString _sSMDRComportSettings;
		private PBXConnectionString _sACDComportSettings;
		private PBXConnectionString _sTrafficComportSetting;
		private string _sClusterID;
		private bool _bFileAllACDStreamRedundantEvents;
		private bool _bIgnoreACDRTSeqErrorsAsRecordErrors;
		private bool _bIsMDREnabled;
		/// <summary>
		/// Port 0 and an empty IP are the values held until FillMe reads the MiTAIPort and MiTAIIP
		/// columns.
		/// </summary>
		private int _MiTAIPort = 0;
		private string _MiTAIIP = string.Empty;
		private jaltaRen.Enterprise.Data.VoiceSX2000MiTAI _oMiTai;
		private PBXConnectionString _VT100Connection;

		public int MiTAI_Port
		{ get { return _MiTAIPort; } set { _MiTAIPort = value; } }
		public string MitAI_IP
		{ get { return _MiTAIIP; } set { _MiTAIIP = value; } }
		public bool IsMDREnabled
		{ get { return _bIsMDREnabled; } set { _bIsMDREnabled = value; } }
		public Guid ExtendedPkey
		{ get { return _iExtendedPkey; } }
		public bool IsSMDRTraceEnabled
		{ get { return _bIsSMDRTraceEnabled; } set { _bIsSMDRTraceEnabled = value; } }
		public bool Is24HourEnabled
		{ get { return _bIs24HourEnabled; } set { _bIs24HourEnabled = value; } }
		public bool DoCreditNonAnsOutboundCalls
		{ get { return _bDoCreditNonAnsOutboundCalls; } set { _bDoCreditNonAnsOutboundCalls = value; } }
		public int SecondsToDelayOpen
		{ get { return _iSecondsToDelayOpen; } set { _iSecondsToDelayOpen = value; } }
		public int MaxMessagePerSecond
		{ get { return _iMaxMessagePerSecond; } set { _iMaxMessagePerSecond = value; } }
		public int AutoSyncMinutes
		{ get { return _iAutoSyncMinutes; } set { _iAutoSyncMinutes = value; } }
		public int MiTAIRunTimeVersion
		{ get { return _iMiTAIRunTimeVersion; } set { _iMiTAIRunTimeVersion = value; } }
		public PBXConnectionString SMDRComportSettings
		{ get { return _sSMDRComportSettings; } set { _sSMDRComportSettings = value; } }
		public PBXConnectionString TrafficComportSetting
		{ get { return _sTrafficComportSetting; } set { _sTrafficComportSetting = value; } }
		public PBXConnectionString ACDComportSettings
		{ get { return _sACDComportSettings; } set { _sACDComportSettings = value; } }
		public string ClusterID
		{ get { return _sClusterID; } set { _sClusterID = value; } }
		public bool FileAllACDStreamRedundantEvents
		{ get { return _bFileAllACDStreamRedundantEvents; } set { _bFileAllACDStreamRedundantEvents = value; } }
		public bool IgnoreACDRTSeqErrorsAsRecordErrors
		{ get { return _bIgnoreACDRTSeqErrorsAsRecordErrors; } set { _bIgnoreACDRTSeqErrorsAsRecordErrors = value; } }
		public PBXConnectionString VT100Connection
		{ get { return _VT100Connection; } set { _VT100Connection = value; } }
		/// <summary>
		/// A null table is ignored; otherwise base columns are filled first and only row 0 is read.
		/// Unlike the SX200 class there is no empty-table branch, so with no rows every field keeps
		/// its previous value.
		/// </summary>
		protected override void FillMe(DataTable vData)
		{
			
			if (vData is object)
			{
				base.FillMe(vData);
				if (vData.Rows.Count > 0)
				{
					// DBNull becomes an empty string here, so the traffic settings object is built
					// even when the column is empty.
					_sTrafficComportSetting = new PBXConnectionString(Conversions.ToString(Interaction.IIf(vData.Rows[0]["TrafficComportSettings"] is DBNull, string.Empty, vData.Rows[0]["TrafficComportSettings"])));
					_bDoCreditNonAnsOutboundCalls = Conversions.ToBoolean(vData.Rows[0]["DoCreditNonAnsOutboundCalls"]);
					_bFileAllACDStreamRedundantEvents = Conversions.ToBoolean(vData.Rows[0]["FileAllACDStreamRedundantEvents"]);
					_bIgnoreACDRTSeqErrorsAsRecordErrors = Conversions.ToBoolean(vData.Rows[0]["IgnoreACDRTSeqErrorsAsRecordErrors"]);
					_bIs24HourEnabled = Conversions.ToBoolean(vData.Rows[0]["Is24HourEnabled"]);
					_bIsSMDRTraceEnabled = Conversions.ToBoolean(vData.Rows[0]["IsSMDRTraceEnabled"]);
					// The FK-prefixed columns are stored as plain integers in AutoSyncMinutes and
					// MiTAIRunTimeVersion.
					_iAutoSyncMinutes = Conversions.ToInteger(vData.Rows[0]["FKAutosyncMinutes"]);
					object vMiTAIPkey;
					vMiTAIPkey = vData.Rows[0]["MiTAIPkey"];
					_iExtendedPkey = vMiTAIPkey is null ? new Guid() : (Guid)vMiTAIPkey;
					_iMaxMessagePerSecond = Conversions.ToInteger(vData.Rows[0]["MaxMessagePerSecond"]);
					_iSecondsToDelayOpen = Conversions.ToInteger(vData.Rows[0]["SecondsToDelayOpen"]);
					_sACDComportSettings = new PBXConnectionString(Conversions.ToString(vData.Rows[0]["ACDComportSettings"]));
					_sClusterID = Conversions.ToString(Interaction.IIf(vData.Rows[0]["ClusterID"] is DBNull, string.Empty, vData.Rows[0]["ClusterID"]));
					_iMiTAIRunTimeVersion = Conversions.ToInteger(vData.Rows[0]["FKMiTAIRunTimeVersion"]);
					_sSMDRComportSettings = new PBXConnectionString(Conversions.ToString(vData.Rows[0]["SMDRComportSettings"]));
					_bIsMDREnabled = Conversions.ToBoolean(vData.Rows[0]["IsMDREnabled"]);
					// Fills the inherited redundancy and ring-state fields from this row, so they
					// are saved again by AddNew and Update below.
					_IsRedundant = Conversions.ToBoolean(vData.Rows[0]["IsRedundencyEnabled"]);
					_RedundantIP = Conversions.ToString(Interaction.IIf(vData.Rows[0]["RedundantIP"] is DBNull, string.Empty, vData.Rows[0]["RedundantIP"]));
					_CalcRingState = Conversions.ToBoolean(vData.Rows[0]["CalcRingState"]);
					_MiTAIIP = Conversions.ToString(Interaction.IIf(vData.Rows[0]["MiTAIIP"] is DBNull, string.Empty, vData.Rows[0]["MiTAIIP"]));
					// A DBNull port is read as 0, matching the field's default.
					_MiTAIPort = Conversions.ToInteger(Interaction.IIf(vData.Rows[0]["MiTAIPort"] is DBNull, 0, vData.Rows[0]["MiTAIPort"]));
					_VT100Connection = new PBXConnectionString(Conversions.ToString(Interaction.IIf(vData.Rows[0]["VT100Connection"] is DBNull, string.Empty, vData.Rows[0]["VT100Connection"])));
				}
			}
		}

		/// <summary>
		/// base.AddNew runs first, and the extended row is then written with _iPkey as its link;
		/// the method returns _iPkey, while the extended key is kept in _iExtendedPkey. SMDR, ACD,
		/// traffic and VT100 settings must all be set, since each is serialized here.
		/// </summary>
		public override Guid AddNew()
		{
			base.AddNew();
			_iExtendedPkey = _oMiTai.AddNew(_bIsSMDRTraceEnabled, _bIs24HourEnabled, _bDoCreditNonAnsOutboundCalls, _iSecondsToDelayOpen, _iMaxMessagePerSecond, _iAutoSyncMinutes, _iMiTAIRunTimeVersion, _sSMDRComportSettings.ToDelimitedString(true), _sACDComportSettings.ToDelimitedString(true), _sClusterID, _bFileAllACDStreamRedundantEvents, _bIgnoreACDRTSeqErrorsAsRecordErrors, _iPkey, _bIsMDREnabled, RunInSimMode, SimStartTime, SimEndTime, RunForThisManyPBXDays, RunSimAtThisMultiplier, SimIsLiveMiTAI, _IsRedundant, _RedundantIP, _CalcRingState, _MiTAIIP, _MiTAIPort, _sTrafficComportSetting.ToDelimitedString(false), _VT100Connection.ToDelimitedString(true));
			return _iPkey;
		}

		/// <summary>
		/// Saves base fields first, then sends the same argument list in the same order as AddNew;
		/// a new setting must be added to both calls.
		/// </summary>
		public override void Update()
		{
			base.Update();
			_oMiTai.Update(_bIsSMDRTraceEnabled, _bIs24HourEnabled, _bDoCreditNonAnsOutboundCalls, _iSecondsToDelayOpen, _iMaxMessagePerSecond, _iAutoSyncMinutes, _iMiTAIRunTimeVersion, _sSMDRComportSettings.ToDelimitedString(true), _sACDComportSettings.ToDelimitedString(true), _sClusterID, _bFileAllACDStreamRedundantEvents, _bIgnoreACDRTSeqErrorsAsRecordErrors, _iPkey, _bIsMDREnabled, RunInSimMode, SimStartTime, SimEndTime, RunForThisManyPBXDays, RunSimAtThisMultiplier, SimIsLiveMiTAI, _IsRedundant, _RedundantIP, _CalcRingState, _MiTAIIP, _MiTAIPort, _sTrafficComportSetting.ToDelimitedString(false), _VT100Connection.ToDelimitedString(true));
		}

		/// <summary>
		/// Skips nodes not yet saved (empty PKey); otherwise passes the current NodeTypeKey as the
		/// source type with the requested destination types.
		/// </summary>
		public override void ChangeTo(jaltaRen.Lookup.NodeTypes MediaServerType, int MediaControllerType)
		{
			if (PKey.Equals(Guid.Empty))
				return;

			string procedureName = "proc_ChangeMediaServerTo";
			var connection = new SqlConnection(Conversions.ToString(_ConnectionString));
			Utility.ExecuteNonQuery(procedureName, ref connection, new SqlParameter("@SourceID", PKey), new SqlParameter("@SourceServerType", NodeTypeKey), new SqlParameter("@DestinationType", MediaServerType), new SqlParameter("@DestMediaControllerType", MediaControllerType));
		}
#endregion
	}
}
