/*
 * Business object for a DTMF group that keeps its own primary key in _guidPkey, along with node
 * and site keys, and uses a data-layer DTMFGroup for storage. AddNew stores the key that the
 * insert returns, and Update and Delete send that key back. Update and Delete therefore act on the
 * record set by an earlier AddNew or load.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.VisualBasic.CompilerServices;

namespace jaltaRen.Configuration.Business
{
	public class DTMFGroup : BaseWithReportingDeviceBusiness
	{
		private Guid _SiteId;

		private jaltaRen.Configuration.Data.DTMFGroup _DTMFGroupData;

		/// <summary>
		/// Kept apart from the base ID; only this key is read or written by the methods in this
		/// class.
		/// </summary>
		private Guid _guidPkey;

		private Guid _NodeId;

		public Guid SiteId
		{
			get
			{
				return this._SiteId;
			}
		}

		public Guid NodeId
		{
			get
			{
				return this._NodeId;
			}
			set
			{
				this._NodeId = value;
			}
		}

		public Guid Pkey
		{
			get
			{
				return this._guidPkey;
			}
		}

		public DTMFGroup(string vstrConnString)
		{
			base._ConnString = vstrConnString;
			this._DTMFGroupData = new jaltaRen.Configuration.Data.DTMFGroup(this._ConnString);
			base._DataLayer = this._DTMFGroupData;
		}

		public DTMFGroup(Guid DTMFGroupID, string vstrConnString)
		{
			base._ConnString = vstrConnString;
			this._DTMFGroupData = new jaltaRen.Configuration.Data.DTMFGroup(this._ConnString);
			base._DataLayer = this._DTMFGroupData;
			base.getIndividual(DTMFGroupID);
		}

		public override void AddNew()
		{
			this._guidPkey = this._DTMFGroupData.AddNew(this._strName, this._strReporting, this._NodeId);
		}

		public override void Update()
		{
			this._DTMFGroupData.Update(this._guidPkey, this._strName, this._strReporting, this._NodeId);
		}

		public override bool Delete()
		{
			bool result = false;
			object[] arguments = new object[] { this._guidPkey };
			bool[] copyBack = new bool[] { true };
			// The call is resolved at run time on whatever object _DataLayer holds; the final true
			// discards any return value.
			NewLateBinding.LateCall(base._DataLayer, null, "Delete", arguments, null, null, copyBack, true);
			// Delete returns nothing and throws on failure, so getting here means it succeeded.
			result = true;
			// If the resolved Delete takes its argument by reference, the value it wrote back is
			// copied into the key here.
			if (copyBack[0])
			{
				this._guidPkey = (Guid)Conversions.ChangeType(arguments[0], typeof(Guid));
			}
			return result;
		}

		public override void Dispose()
		{
		}

		protected override void FillMe(DataTable vData)
		{
			// An empty table leaves every field as it was. The column names here differ from the
			// DNIS tables: LastModified, NodePkey and SitePkey.
			if (vData.Rows.Count > 0)
			{
				base.Reporting = Conversions.ToString(vData.Rows[0]["Reporting"]);
				base.Name = Conversions.ToString(vData.Rows[0]["Name"]);
				this._guidPkey = ((vData.Rows[0]["PKey"] == null) ? new Guid() : ((Guid)vData.Rows[0]["PKey"]));
				base._dtLastModified = Conversions.ToDate(vData.Rows[0]["LastModified"]);
				this._NodeId = ((vData.Rows[0]["NodePkey"] == DBNull.Value) ? new Guid() : ((Guid)vData.Rows[0]["NodePkey"]));
				this._SiteId = ((vData.Rows[0]["SitePkey"] == DBNull.Value) ? new Guid() : ((Guid)vData.Rows[0]["SitePkey"]));
			}
		}
	}
}
