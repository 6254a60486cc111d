/*
 * Keeps a WallSignService node: two integer refresh intervals stored with the base Node record.
 * The constructors put the data-layer object into _Data before loading. FillMe reads row 0 of a
 * loaded table, and AddNew and Update run the base operation first, then save both intervals keyed
 * by _iPkey. Requests to change this node to a media server type are rejected.
 */
using Microsoft.VisualBasic.CompilerServices;
using jaltaRen.Enterprise.Data;
using jaltaRen.Lookup;
using System;
using System.Data;

namespace jaltaRen.Enterprise.Business
{
    public class WallSignService : Node {

    /// <summary>
    /// Extended row key; AddNew returns the base key, not this one.
    /// </summary>
    private Guid _iExtendedPkey;
    private int _iRefreshCurrentMessageEveryXXSeconds;
    private int _iRefreshVariablesEveryXXSeconds;

    private jaltaRen.Enterprise.Data.WallSignService _oWall;
    public WallSignService(string vConnectionString)
        : base(vConnectionString)
    {
      _oWall = new jaltaRen.Enterprise.Data.WallSignService(vConnectionString);
      _Data = _oWall;
    }

    public WallSignService(Guid vBaseNodeKey, string vConnectionString) : base(vConnectionString)
    {
      _oWall = new jaltaRen.Enterprise.Data.WallSignService(vConnectionString);
      _Data = _oWall;
      GetIndividual(vBaseNodeKey);
    }

    public Guid WallSignServicePkey
    {
      get { return _iExtendedPkey; }
    }

    public int RefreshCurrentMessageEveryXXSeconds
    {
      get { return _iRefreshCurrentMessageEveryXXSeconds; }
      set { _iRefreshCurrentMessageEveryXXSeconds = value; }
    }

    public int RefreshVariablesEveryXXSeconds
    {
      get { return _iRefreshVariablesEveryXXSeconds; }
      set { _iRefreshVariablesEveryXXSeconds = value; }
    }

    protected override void FillMe(DataTable vData)
    {
      // A null table is ignored; an empty one resets the key to Guid.Empty and both intervals to
      // 0.
      if ((vData != null))
      {
        base.FillMe(vData);
        if (vData.Rows.Count > 0)
        {
          _iExtendedPkey = Conversions.ToGenericParameter<Guid>(vData.Rows[0]["WallSignServicePkey"]);
          // Conversions.ToInteger is applied with no DBNull check here.
          _iRefreshCurrentMessageEveryXXSeconds = Conversions.ToInteger(vData.Rows[0]["RefreshCurrentMessageEveryXXSeconds"]);
          _iRefreshVariablesEveryXXSeconds = Conversions.ToInteger(vData.Rows[0]["RefreshVariablesEveryXXSeconds"]);
        }
        else
        {
          _iExtendedPkey = new Guid();
          _iRefreshCurrentMessageEveryXXSeconds = 0;
          _iRefreshVariablesEveryXXSeconds = 0;
        }
      }
    }

    public override Guid AddNew()
    {
      base.AddNew();
      // The base insert runs first, so _iPkey can link the extended row.
      _iExtendedPkey = _oWall.AddNew(_iRefreshCurrentMessageEveryXXSeconds, _iRefreshVariablesEveryXXSeconds, _iPkey);
      return _iPkey;
    }

    public override void Update()
    {
      base.Update();
      _oWall.Update(_iRefreshCurrentMessageEveryXXSeconds, _iRefreshVariablesEveryXXSeconds, _iPkey);
    }
    public override void ChangeTo(NodeTypes MediaServerType)
    {
      // Every call throws, whatever type is requested.
      throw new Exception("Not valid for WallBoarder Service");
    }
  }

}
