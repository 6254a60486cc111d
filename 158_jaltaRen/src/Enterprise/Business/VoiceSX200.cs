/*
 * Represents one SX200 media server node, adding SMDR, traffic, MDR, cluster and clock settings to
 * the simulation settings inherited from SupportSimulation. FillMe copies these settings from the
 * first row of a loaded table into private fields, after the base class has read its own columns.
 * AddNew and Update first let the base class save, then pass every extended field, plus the
 * inherited simulation values, to the data-layer VoiceSX200 object held in _oSX200. ChangeTo
 * instead calls a stored procedure directly to switch the node to another media server type.
 */
using System;
using System.Data;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using jaltaRen.Lookup;

namespace jaltaRen.Enterprise.Business
{
    public class VoiceSX200 : SupportSimulation
	{
#region " Media Server Methods "

		/// <summary>
		/// Creates an empty node and wires the data-layer object into both _oSX200, used by AddNew
		/// and Update, and the shared _Data field.
		/// </summary>
		public VoiceSX200(string vConnectionString) : base(vConnectionString)
		{
			_oSX200 = new jaltaRen.Enterprise.Data.VoiceSX200(vConnectionString);
			_Data = _oSX200;
		}
		/// <summary>
		/// Same wiring as the other constructor; GetIndividual runs only after _oSX200 and _Data
		/// are in place, then loads the node with the given key.
		/// </summary>
		public VoiceSX200(Guid vBaseNodeKey, string vConnectionString) : base(vConnectionString)
		{
			_oSX200 = new jaltaRen.Enterprise.Data.VoiceSX200(vConnectionString);
			_Data = _oSX200;
			GetIndividual(vBaseNodeKey);
		}
		private Guid _iExtendedPkey;
		private bool _bIsSMDRTraceEnabled;
		private bool _bIsMDREnabled;
		private bool _bIs24hourEnabled;
		private bool _bDoCreditNonAnsOutboundCalls;
		private PBXConnectionString _sSMDRComportSettings;
		private PBXConnectionString _sTrafficComportSetting;
		private jaltaRen.Enterprise.Data.VoiceSX200 _oSX200;
		private string _sClusterID;
		private bool _bIs24HourClockFormat;
		/// <summary>
		/// Protected so subclasses can set it, and exposed as CalculateAgentRingState; FillMe reads
		/// it from the CalcRingState column.
		/// </summary>
		protected bool _CalcRingState;
		public bool CalculateAgentRingState
		{ get { return _CalcRingState; } set { _CalcRingState = value; } }

		public PBXConnectionString TrafficComportSetting
		{ get { return _sTrafficComportSetting; } set { _sTrafficComportSetting = value; } }
		public PBXConnectionString SMDRComportSettings
		{ get { return _sSMDRComportSettings; } set { _sSMDRComportSettings = value; } }
		public bool DoCreditNonAnsOutboundCalls
		{ get { return _bDoCreditNonAnsOutboundCalls; } set { _bDoCreditNonAnsOutboundCalls = value; } }
		public bool Is24hourEnabled
		{ get { return _bIs24hourEnabled; } set { _bIs24hourEnabled = value; } }
		public bool IsMDREnabled
		{ get { return _bIsMDREnabled; } set { _bIsMDREnabled = value; } }
		public bool IsSMDRTraceEnabled
		{ get { return _bIsSMDRTraceEnabled; } set { _bIsSMDRTraceEnabled = value; } }
		public Guid SX200Pkey
		{ get { return _iExtendedPkey; } }
		public string ClusterID
		{ get { return _sClusterID; } set { _sClusterID = value; } }
		/// <summary>
		/// Typed as object, but the setter stores the value through Conversions.ToBoolean, so true,
		/// "True" or a nonzero number all give true; the getter returns the boxed bool.
		/// </summary>
		public object Is24HourClockFormat
		{ get { return _bIs24HourClockFormat; } set { _bIs24HourClockFormat = Conversions.ToBoolean(value); } }
		/// <summary>
		/// A null table is ignored entirely; otherwise base columns are filled first and only row 0
		/// is read for the extended settings.
		/// </summary>
		protected override void FillMe(DataTable vData)
		{
			
			if (vData is object)
			{
				base.FillMe(vData);
				if (vData.Rows.Count > 0)
				{
					// IIf turns a DBNull column into an empty string, so the traffic settings
					// object is still built for a missing value.
					_sTrafficComportSetting = new PBXConnectionString(Conversions.ToString(Interaction.IIf(vData.Rows[0]["TrafficComportSettings"] is DBNull, string.Empty, vData.Rows[0]["TrafficComportSettings"])));
					object vSX200Pkey;
					vSX200Pkey = vData.Rows[0]["SX200Pkey"];
				_iExtendedPkey = vSX200Pkey is null ? new Guid() : (Guid)vSX200Pkey;
					_bIsSMDRTraceEnabled = Conversions.ToBoolean(vData.Rows[0]["IsSMDRTraceEnabled"]);
					_bIsMDREnabled = Conversions.ToBoolean(vData.Rows[0]["IsMDREnabled"]);
					_bIs24hourEnabled = Conversions.ToBoolean(vData.Rows[0]["Is24hourEnabled"]);
					_bDoCreditNonAnsOutboundCalls = Conversions.ToBoolean(vData.Rows[0]["DoCreditNonAnsOutboundCalls"]);
					_sSMDRComportSettings = new PBXConnectionString(Conversions.ToString(vData.Rows[0]["SMDRComportSettings"]));
					_CalcRingState = Conversions.ToBoolean(vData.Rows[0]["CalcRingState"]);
					_sClusterID = Conversions.ToString(Interaction.IIf(vData.Rows[0]["ClusterID"] is DBNull, string.Empty, vData.Rows[0]["ClusterID"]));
					_bIs24HourClockFormat = Conversions.ToBoolean(vData.Rows[0]["Is24HourClockFormat"]);
				}
				else
				{
					// With no rows, the extended fields are cleared, but _sTrafficComportSetting
					// and _CalcRingState keep whatever values they already had.
					_iExtendedPkey = new Guid();
					_bIsSMDRTraceEnabled = false;
					_bIsMDREnabled = false;
					_bIs24hourEnabled = false;
					_bDoCreditNonAnsOutboundCalls = false;
					_sSMDRComportSettings = null;
					_sClusterID = null;
					_bIs24HourClockFormat = false;
				}
			}
		}

		/// <summary>
		/// base.AddNew runs first, then the extended row is written with _iPkey as its link; the
		/// method returns _iPkey, not the extended key stored in _iExtendedPkey.
		/// SMDRComportSettings and TrafficComportSetting must be set beforehand, since both are
		/// serialized here.
		/// </summary>
		public override Guid AddNew()
		{
			
			base.AddNew();
			_iExtendedPkey = _oSX200.AddNew(_bIsSMDRTraceEnabled, _bIs24hourEnabled, _bDoCreditNonAnsOutboundCalls, _bIsMDREnabled, _sSMDRComportSettings.ToDelimitedString(true), _iPkey, RunInSimMode, SimStartTime, SimEndTime, RunForThisManyPBXDays, RunSimAtThisMultiplier, _CalcRingState, _sTrafficComportSetting.ToDelimitedString(false), ClusterID, _bIs24HourClockFormat);
			return _iPkey;
		}

		/// <summary>
		/// Saves base fields first, then sends the same argument list as AddNew, so the two calls
		/// must be kept in step when a setting is added.
		/// </summary>
		public override void Update()
		{
			base.Update();
			_oSX200.Update(_bIsSMDRTraceEnabled, _bIs24hourEnabled, _bDoCreditNonAnsOutboundCalls, _bIsMDREnabled, _sSMDRComportSettings.ToDelimitedString(true), _iPkey, RunInSimMode, SimStartTime, SimEndTime, RunForThisManyPBXDays, RunSimAtThisMultiplier, _CalcRingState, _sTrafficComportSetting.ToDelimitedString(false), ClusterID, _bIs24HourClockFormat);
		}

		/// <summary>
		/// Does nothing for a node that has not been saved (empty PKey); otherwise it passes the
		/// current NodeTypeKey as the source type alongside the requested destination types.
		/// </summary>
		public override void ChangeTo(jaltaRen.Lookup.NodeTypes MediaServerType, int MediaControllerType)
		{
			
			
			if (PKey.Equals(Guid.Empty))
				return;

			string procedureName = "proc_ChangeMediaServerTo";
			var connection = new System.Data.SqlClient.SqlConnection(Conversions.ToString(_ConnectionString));
			Utility.ExecuteNonQuery(procedureName, ref connection, new System.Data.SqlClient.SqlParameter("@SourceID", PKey), new System.Data.SqlClient.SqlParameter("@SourceServerType", NodeTypeKey), new System.Data.SqlClient.SqlParameter("@DestinationType", MediaServerType), new System.Data.SqlClient.SqlParameter("@DestMediaControllerType", MediaControllerType));
		}
#endregion
	}
}
