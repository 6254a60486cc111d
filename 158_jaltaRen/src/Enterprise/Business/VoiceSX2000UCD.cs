/*
 * Keeps the extended settings of a VoiceSX2000UCD node on top of BaseSX2000: trace and MDR flags,
 * SMDR and traffic port settings, a cluster ID, a VT100 connection and a MiTAI address. The
 * constructors hand a matching data-layer object to the inherited _Data before any load. FillMe
 * copies row 0 of a loaded table into the fields, and AddNew and Update run the base operation
 * first, then send the extended values with inherited simulation, redundancy and ring-state
 * values, keyed by _iPkey. ChangeTo asks a stored procedure to convert the saved node to another
 * media server type.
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
    public class VoiceSX2000UCD : BaseSX2000
  {

    /// <summary>
    /// Extended row key, set by the data layer's AddNew or the SX2000UCDPkey column; AddNew itself
    /// returns the base key.
    /// </summary>
    private Guid _iExtendedPkey;
    private bool _bIsSMDRTraceEnabled;
    private bool _bIsMDREnabled;
    private bool _bIs24HourEnabled;
    private bool _bDoCreditNonAnsOutboundCalls;
    /// <summary>
    /// SMDR, traffic and the VT100 connection (_VT100Cnx) are serialized on AddNew and Update
    /// without null checks, so each must be set first.
    /// </summary>
    private PBXConnectionString _sSMDRComportSettings;
    private PBXConnectionString _sTrafficComportSetting;
    /// <summary>
    /// Not initialized in the constructors, so it stays null until assigned or loaded and is passed
    /// to the data layer as it stands.
    /// </summary>
    private string _sClusterID;

    private jaltaRen.Enterprise.Data.VoiceSX2000UCD _oSX2000UCD;
    public VoiceSX2000UCD(string vConnectionString)
        : base(vConnectionString)
    {
      // Starts as an empty string rather than null.
      _MiTAIIP = string.Empty;
      _oSX2000UCD = new jaltaRen.Enterprise.Data.VoiceSX2000UCD(vConnectionString);
      _Data = _oSX2000UCD;
    }

    public VoiceSX2000UCD(Guid vBaseNodeKey, string vConnectionString) : base(vConnectionString)
    {
      _MiTAIIP = string.Empty;
      _oSX2000UCD = new jaltaRen.Enterprise.Data.VoiceSX2000UCD(vConnectionString);
      _Data = _oSX2000UCD;
      // Called after _Data is assigned, so loading begins with the extended data object.
      GetIndividual(vBaseNodeKey);
    }

    public Guid VoiceSX2000UCDPkey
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
    public PBXConnectionString TrafficComportSetting
    {
      get { return _sTrafficComportSetting; }
      set { _sTrafficComportSetting = value; }
    }
    public PBXConnectionString SMDRComportSettings
    {
      get { return _sSMDRComportSettings; }
      set { _sSMDRComportSettings = value; }
    }
    public string ClusterID
    {
      get { return _sClusterID; }
      set { _sClusterID = value; }
    }

    private PBXConnectionString _VT100Cnx;
    public PBXConnectionString VT100Connection
    {
        get { return _VT100Cnx; }
        set { _VT100Cnx = value; }
    }
    private string _MiTAIIP;

    public string MitAI_IP
    {
        get { return _MiTAIIP; }
        set { _MiTAIIP = value; }
    }
    protected override void FillMe(DataTable vData)
    {
      // A null table is ignored entirely.
      if (vData != null)
      {
        base.FillMe(vData);
        // There is no else branch: an empty table leaves every extended field with its previous
        // value.
        if (vData.Rows.Count > 0)
        {

            // Only row 0 is read; Traffic, ClusterID, RedundantIP and VT100Connection turn DBNull
            // into an empty string, while the key, flags and SMDR column have no DBNull check.
            _sTrafficComportSetting = new PBXConnectionString(Conversions.ToString(Interaction.IIf(vData.Rows[0]["TrafficComportSettings"] == DBNull.Value, string.Empty, vData.Rows[0]["TrafficComportSettings"])));
            _iExtendedPkey = Conversions.ToGenericParameter<Guid>(vData.Rows[0]["SX2000UCDPkey"]);
          _bIsSMDRTraceEnabled = Conversions.ToBoolean(vData.Rows[0]["IsSMDRTraceEnabled"]);
          _bIsMDREnabled = Conversions.ToBoolean(vData.Rows[0]["IsMDREnabled"]);
          _bIs24HourEnabled = Conversions.ToBoolean(vData.Rows[0]["Is24HourEnabled"]);
          _bDoCreditNonAnsOutboundCalls = Conversions.ToBoolean(vData.Rows[0]["DoCreditNonAnsOutboundCalls"]);
          _sSMDRComportSettings = new PBXConnectionString(Conversions.ToString(vData.Rows[0]["SMDRComportSettings"]));
              _sClusterID = Conversions.ToString(Interaction.IIf(vData.Rows[0]["ClusterID"] == DBNull.Value, string.Empty, vData.Rows[0]["ClusterID"]));
              _IsRedundant = Conversions.ToBoolean(vData.Rows[0]["IsRedundencyEnabled"]);
              _RedundantIP = Conversions.ToString(Interaction.IIf(vData.Rows[0]["RedundantIP"] == DBNull.Value, string.Empty, vData.Rows[0]["RedundantIP"]));
              _CalcRingState = Conversions.ToBoolean(vData.Rows[0]["CalcRingState"]);
              _VT100Cnx = new PBXConnectionString(Conversions.ToString(Interaction.IIf(vData.Rows[0]["VT100Connection"] == DBNull.Value, string.Empty, vData.Rows[0]["VT100Connection"])));
          }
      }
    }

    public override Guid AddNew()
    {
      // The base operation runs first; _iPkey then links the extended row and is the value
      // returned.
      base.AddNew();
      // Traffic uses ToDelimitedString(false), SMDR and VT100 use true; the argument order must
      // match the data layer's AddNew.
      _iExtendedPkey = _oSX2000UCD.AddNew(_bIsSMDRTraceEnabled, _bIsMDREnabled, _bIs24HourEnabled, _bDoCreditNonAnsOutboundCalls, _sSMDRComportSettings.ToDelimitedString(true), _sClusterID, _iPkey, RunInSimMode, SimStartTime, SimEndTime, RunForThisManyPBXDays, RunSimAtThisMultiplier, _IsRedundant, _RedundantIP, _CalcRingState, _sTrafficComportSetting.ToDelimitedString(false), _VT100Cnx.ToDelimitedString(true));
      return _iPkey;
    }

    public override void Update()
    {
      base.Update();
        // Same arguments as AddNew, sent after the base update.
        _oSX2000UCD.Update(_bIsSMDRTraceEnabled, _bIsMDREnabled, _bIs24HourEnabled, _bDoCreditNonAnsOutboundCalls, _sSMDRComportSettings.ToDelimitedString(true), _sClusterID, _iPkey, RunInSimMode, SimStartTime, SimEndTime, RunForThisManyPBXDays, RunSimAtThisMultiplier, _IsRedundant, _RedundantIP, _CalcRingState, _sTrafficComportSetting.ToDelimitedString(false), _VT100Cnx.ToDelimitedString(true));
    }
    public override void ChangeTo(NodeTypes MediaServerType, int MediaControllerType)
    {

      // Does nothing when the node has no saved key.
      if (!PKey.Equals(Guid.Empty))
      {
        string sql = "proc_ChangeMediaServerTo";
        // A new connection is built per call and passed by reference to Utility.ExecuteNonQuery
        // with the node key, its current type, and the target type and controller.
        var cnn = new SqlConnection(Conversions.ToString(_ConnectionString));
        Utility.ExecuteNonQuery(sql, ref cnn, new SqlParameter("@SourceID", PKey), new SqlParameter("@SourceServerType", NodeTypeKey), new SqlParameter("@DestinationType", MediaServerType), new SqlParameter("@DestMediaControllerType", MediaControllerType));
      }
    }
  }

}
