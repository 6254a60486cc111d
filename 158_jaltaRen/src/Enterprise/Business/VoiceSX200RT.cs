/*
 * Keeps the extended settings of a VoiceSX200RT node on top of SupportSimulation: trace and MDR
 * flags, SMDR, ACD and traffic port settings, ACD stream flags, a cluster ID, a 24-hour clock flag
 * and its own ring-state flag. The constructors hand the data-layer object to the inherited _Data
 * before any load. FillMe copies row 0 of a loaded table into the fields. AddNew and Update run
 * the base operation first, then pass the extended values and the inherited simulation settings to
 * the data object keyed by _iPkey. ChangeTo converts the saved node to another media server type
 * through a stored procedure.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using jaltaRen.Enterprise.Data;
using jaltaRen.Lookup;
using System;
using System.Data;
using System.Data.SqlClient;

namespace jaltaRen.Enterprise.Business
{
    public class VoiceSX200RT : SupportSimulation
  {

    /// <summary>
    /// Extended row key from the data layer's AddNew or the SX200RTPkey column; AddNew returns the
    /// base key instead.
    /// </summary>
    private Guid _iExtendedPkey;
    private bool _bIsSMDRTraceEnabled;
    private bool _bIsMDREnabled;
    private bool _bIs24HourEnabled;
    private bool _bDoCreditNonAnsOutboundCalls;
    /// <summary>
    /// SMDR and ACD settings are serialized without null checks on both AddNew and Update.
    /// </summary>
    private PBXConnectionString _sSMDRComportSettings;
    private PBXConnectionString _sACDComportSettings;
    private PBXConnectionString _sTrafficComportSetting;
    private bool _bFileAllACDStreamRedundantEvents;
    private bool _bIgnoreACDRTSeqErrorsAsRecordErrors;

    private jaltaRen.Enterprise.Data.VoiceSX200RT _oSX200RT;
    /// <summary>
    /// Null until set or loaded; AddNew and Update read it through the ClusterID property.
    /// </summary>
    private string _sClusterID;
    /// <summary>
    /// Separate from _bIs24HourEnabled; read from the Is24HourClockFormat column and sent as the
    /// last data-layer argument.
    /// </summary>
    private bool _bIs24HourClockFormat;
    /// <summary>
    /// Declared in this class and exposed as CalculateAgentRingState; being protected, derived
    /// types can also read and set it.
    /// </summary>
    protected bool _CalcRingState;
    public VoiceSX200RT(string vConnectionString)
        : base(vConnectionString)
    {
      _oSX200RT = new jaltaRen.Enterprise.Data.VoiceSX200RT(vConnectionString);
      _Data = _oSX200RT;
    }

    public VoiceSX200RT(Guid vBaseNodeKey, string vConnectionString) : base(vConnectionString)
    {
      _oSX200RT = new jaltaRen.Enterprise.Data.VoiceSX200RT(vConnectionString);
      _Data = _oSX200RT;
      // Called after _Data is assigned, so loading uses the extended data object.
      GetIndividual(vBaseNodeKey);
    }

    public bool CalculateAgentRingState
    {
        get { return _CalcRingState; }
        set { _CalcRingState = value; }
    }

    public Guid VoiceSX200RTPkey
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
    public bool Is24HourClockFormat
    {
      get { return _bIs24HourClockFormat; }
      set { _bIs24HourClockFormat = value; }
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
    public string ClusterID
    {
      get { return _sClusterID; }
      set { _sClusterID = value; }
    }

    protected override void FillMe(DataTable vData)
    {
      // A null table is ignored, including the base fields.
      if (vData != null)
      {
        base.FillMe(vData);
        // There is no else branch: an empty table leaves every extended field as it was.
        if (vData.Rows.Count > 0)
        {
            // Only row 0 is read; Traffic and ClusterID map DBNull to an empty string, while the
            // remaining columns, Is24HourClockFormat included, are converted with no DBNull check.
            _sTrafficComportSetting = new PBXConnectionString(Conversions.ToString(Interaction.IIf(vData.Rows[0]["TrafficComportSettings"] == DBNull.Value, string.Empty, vData.Rows[0]["TrafficComportSettings"])));
            _iExtendedPkey = Conversions.ToGenericParameter<Guid>(vData.Rows[0]["SX200RTPkey"]);
          _bIsSMDRTraceEnabled = Conversions.ToBoolean(vData.Rows[0]["IsSMDRTraceEnabled"]);
          _bIsMDREnabled = Conversions.ToBoolean(vData.Rows[0]["IsMDREnabled"]);
          _bIs24HourEnabled = Conversions.ToBoolean(vData.Rows[0]["Is24HourEnabled"]);
          _bDoCreditNonAnsOutboundCalls = Conversions.ToBoolean(vData.Rows[0]["DoCreditNonAnsOutboundCalls"]);
          _sSMDRComportSettings = new PBXConnectionString(Conversions.ToString(vData.Rows[0]["SMDRComportSettings"]));
          _sACDComportSettings = new PBXConnectionString(Conversions.ToString(vData.Rows[0]["ACDComportSettings"]));
          _bFileAllACDStreamRedundantEvents = Conversions.ToBoolean(vData.Rows[0]["FileAllACDStreamRedundantEvents"]);
          _bIgnoreACDRTSeqErrorsAsRecordErrors = Conversions.ToBoolean(vData.Rows[0]["IgnoreACDRTSeqErrorsAsRecordErrors"]);
              _CalcRingState = Conversions.ToBoolean(vData.Rows[0]["CalcRingState"]);
              _sClusterID = Conversions.ToString(Interaction.IIf(vData.Rows[0]["ClusterID"] == DBNull.Value, string.Empty, vData.Rows[0]["ClusterID"]));
              _bIs24HourClockFormat = Conversions.ToBoolean(vData.Rows[0]["Is24HourClockFormat"]);
          }
      }
    }

    public override Guid AddNew()
    {
      base.AddNew();
      // The traffic setting is passed on insert when set, otherwise an empty string. The base
      // insert runs first to provide _iPkey.
      _iExtendedPkey = _oSX200RT.AddNew(_bIsSMDRTraceEnabled, _bIsMDREnabled, _bIs24HourEnabled, _bDoCreditNonAnsOutboundCalls, _sSMDRComportSettings.ToDelimitedString(true), _sACDComportSettings.ToDelimitedString(true), _bFileAllACDStreamRedundantEvents, _bIgnoreACDRTSeqErrorsAsRecordErrors, _iPkey, RunInSimMode, SimStartTime, SimEndTime, RunForThisManyPBXDays, RunSimAtThisMultiplier, _CalcRingState, _sTrafficComportSetting == null ? string.Empty : _sTrafficComportSetting.ToDelimitedString(false), ClusterID, _bIs24HourClockFormat);
      // Returns the base key; the extended key is available through VoiceSX200RTPkey.
      return _iPkey;
    }

    public override void Update()
    {
      base.Update();
      // Unlike AddNew, this passes the traffic setting without a null check, so it must be
      // non-null here along with SMDR and ACD.
      _oSX200RT.Update(_bIsSMDRTraceEnabled, _bIsMDREnabled, _bIs24HourEnabled, _bDoCreditNonAnsOutboundCalls, _sSMDRComportSettings.ToDelimitedString(true), _sACDComportSettings.ToDelimitedString(true), _bFileAllACDStreamRedundantEvents, _bIgnoreACDRTSeqErrorsAsRecordErrors, _iPkey, RunInSimMode, SimStartTime, SimEndTime, RunForThisManyPBXDays, RunSimAtThisMultiplier, _CalcRingState, _sTrafficComportSetting.ToDelimitedString(false), ClusterID, _bIs24HourClockFormat);
    }
    public override void ChangeTo(NodeTypes MediaServerType, int MediaControllerType)
    {

      // Skipped when the node has no saved key.
      if (!PKey.Equals(Guid.Empty))
      {
        string sql = "proc_ChangeMediaServerTo";
        // A fresh connection is built per call and passed by reference; the procedure gets this
        // node's key and current type plus the target type and controller, and no field here is
        // changed.
        var cnn = new SqlConnection(Conversions.ToString(_ConnectionString));
        Utility.ExecuteNonQuery(sql, ref cnn, new SqlParameter("@SourceID", PKey), new SqlParameter("@SourceServerType", NodeTypeKey), new SqlParameter("@DestinationType", MediaServerType), new SqlParameter("@DestMediaControllerType", MediaControllerType));
      }
    }
  }


}
