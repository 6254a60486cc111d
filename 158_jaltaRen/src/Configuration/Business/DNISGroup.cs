/*
 * Business object for a DNIS group that keeps a name, reporting text, ID and modification time,
 * and hands storage to a data-layer DNISGroup. Besides add, update and load, it can add or remove
 * DNIS members of the group automatically, either for the group as a whole or for one media
 * server.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.VisualBasic.CompilerServices;
using jaltaRen.Configuration.Data;

namespace jaltaRen.Configuration.Business
{
	public class DNISGroup : BaseGroupDeviceBusiness
	{
		private jaltaRen.Configuration.Data.DNISGroup _DNISGroupData;

		public DNISGroup(string vstrConnString)
		{
			base._ConnString = vstrConnString;
			this._DNISGroupData = new jaltaRen.Configuration.Data.DNISGroup(this._ConnString);
			base._DataLayer = this._DNISGroupData;
		}

		public DNISGroup(Guid vintDNISGroupID, string vstrConnString)
		{
			base._ConnString = vstrConnString;
			this._DNISGroupData = new jaltaRen.Configuration.Data.DNISGroup(this._ConnString);
			base._DataLayer = this._DNISGroupData;
			base.getIndividual(vintDNISGroupID);
		}

		public void AutoAddDNIS()
		{
			this._DNISGroupData.AutoAddDNIS(base.PKey);
		}

		/// <summary>
		/// Guid.Empty means no server was chosen, so the call falls back to the group-only
		/// overload; any other value is passed along with the group key.
		/// </summary>
		public void AutoAddDNIS(Guid MediaServerId)
		{
			if (MediaServerId.Equals(Guid.Empty))
			{
				this.AutoAddDNIS();
			}
			else
			{
				this._DNISGroupData.AutoAddDNIS(base.PKey, MediaServerId);
			}
		}

		public void AutoRemoveDNIS()
		{
			this._DNISGroupData.AutoRemoveDNIS(base.PKey);
		}

		public void AutoRemoveDNIS(Guid MediaServerId)
		{
			if (MediaServerId.Equals(Guid.Empty))
			{
				this.AutoRemoveDNIS();
			}
			else
			{
				this._DNISGroupData.AutoRemoveDNIS(base.PKey, MediaServerId);
			}
		}

		public override void AddNew()
		{
			base._intID = this._DNISGroupData.AddNew(base._strName, base._strReporting);
			base._dtLastModified = DateTime.Now;
		}

		/// <summary>
		/// Unlike the parameterless AddNew, this takes name and reporting as arguments and copies
		/// them into the fields only after the insert returns the new ID.
		/// </summary>
		public void AddNew(string vstrName, string vstrReporting)
		{
			base._intID = this._DNISGroupData.AddNew(vstrName, vstrReporting);
			base._strName = vstrName;
			base._strReporting = vstrReporting;
			base._dtLastModified = DateTime.Now;
		}

		public override void Update()
		{
			// The ID is passed last here, while DNIS.Update passes it first.
			this._DNISGroupData.Update(base._strName, base._strReporting, base._intID);
			base._dtLastModified = DateTime.Now;
		}

		protected override void FillMe(DataTable vData)
		{
			if (vData.Rows.Count > 0)
			{
				base._dtLastModified = Conversions.ToDate(vData.Rows[0]["Last_Modified"]);
				base._intID = ((vData.Rows[0]["PKey"] == null) ? new Guid() : ((Guid)vData.Rows[0]["PKey"]));
				base._strName = Conversions.ToString(vData.Rows[0]["Name"]);
				base._strReporting = Conversions.ToString(vData.Rows[0]["Reporting"]);
			}
			else
			{
				// With no rows every field is reset, so a missing record leaves an empty object
				// whose modification time is DateTime.MinValue.
				base._dtLastModified = DateTime.MinValue;
				base._intID = default(Guid);
				base._strName = null;
				base._strReporting = null;
			}
		}

		public override void Dispose()
		{
			// The base reference is cleared before the data object is disposed.
			base._DataLayer = null;
			this._DNISGroupData.Dispose();
		}
	}
}
