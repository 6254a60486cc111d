/*
 * Business object for one route plan record, keeping its name, reporting text, node and site. Both
 * constructors register the data-layer RoutePlan as the base _DataLayer, and the ID constructor
 * loads the record via the base getIndividual.
 */
using System;
using jaltaRen.Configuration.Business;
using jaltaRen.Configuration.Data;
using System.Data;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace jaltaRen.Configuration.Business
{
	public class RoutePlan : BaseWithReportingDeviceBusiness
	{
		private jaltaRen.Configuration.Data.RoutePlan _routePlanData;
		private Guid _SiteId;
		public Guid SiteId
		{
			get { return _SiteId; }
		}
		private Guid _NodeId;
		public Guid NodeId
		{
			get { return _NodeId; }
			// NodeId is the only location setter; SiteId comes solely from the loaded row.
			set { _NodeId = value; }
		}
		private Guid _guidPkey;
		public Guid Pkey
		{
			get { return _guidPkey; }
		}
		public RoutePlan(string vstrConnString)
		{
			_ConnString = vstrConnString;
			_routePlanData = new jaltaRen.Configuration.Data.RoutePlan(_ConnString);
			_DataLayer = _routePlanData;
		}

		public RoutePlan(Guid routePlanID, string vstrConnString)
		{
			_ConnString = vstrConnString;
			_routePlanData = new jaltaRen.Configuration.Data.RoutePlan(_ConnString);
			_DataLayer = _routePlanData;
			getIndividual(routePlanID);
		}

		public override void AddNew()
		{
			_guidPkey = _routePlanData.AddNew(_strName, _strReporting, _NodeId);
		}

		public override void Update()
		{
			// Update targets the record by _guidPkey, so it needs a prior AddNew or a load by ID.
			_routePlanData.Update(_guidPkey, _strName, _strReporting, _NodeId);
		}

		public override bool Delete()
		{
			object[] args = new object[] { _guidPkey };
			bool[] copyBack = new bool[] { true };
			// Called by name at run time; with copyBack requested, any ByRef change to the key is
			// written back to _guidPkey.
			NewLateBinding.LateCall(_DataLayer, null, "Delete", args, null, null, copyBack, true);
			if (copyBack[0])
			{
				_guidPkey = (Guid)Conversions.ChangeType(args[0], typeof(Guid));
			}
			return true;
		}
		/// <summary>
		/// Nothing is released here; the data object is not disposed.
		/// </summary>
		public override void Dispose()
		{
		}

		protected override void FillMe(DataTable vData)
		{
			if (vData.Rows.Count > 0)
			{
				this.Reporting = Conversions.ToString(vData.Rows[0]["Reporting"]);
				this.Name = Conversions.ToString(vData.Rows[0]["Name"]);
				_guidPkey = (Guid)vData.Rows[0]["PKey"];
				this._dtLastModified = Conversions.ToDate(vData.Rows[0]["LastModified"]);
				_NodeId = (Guid)vData.Rows[0]["NodePkey"];
				_SiteId = (Guid)vData.Rows[0]["SitePkey"];
			}
		}
	}
}
