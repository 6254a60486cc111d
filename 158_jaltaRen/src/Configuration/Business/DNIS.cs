/*
 * Wraps one DNIS configuration record: name, reporting text, service level, short-abandon, node
 * and site keys, with a data-layer DNIS object doing the database work. The constructors wire that
 * object into the base class, and the ID constructor then loads a record through getIndividual.
 * FillMe copies the first row of a table into the fields. AddNew and Update push the fields back
 * and stamp the modification time locally.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.VisualBasic.CompilerServices;
using jaltaRen.Configuration.Data;

namespace jaltaRen.Configuration.Business
{
	public class DNIS : BaseBelongsToGroup
	{
		private jaltaRen.Configuration.Data.DNIS _DNISData;

		public const int DEFAULT_SHORT_ABANDON_SECONDS = 6;

		public const int DEFAULT_SHORT_TALK_SECONDS = 20;

		private int _intService_Level;

		private int _intShort_Abd;

		private Guid _intNodeID;

		private Guid _intSiteID;

		/// <summary>
		/// Read-only here; only FillMe sets it, from the FKSite column.
		/// </summary>
		public Guid SiteKey
		{
			get
			{
				return this._intSiteID;
			}
		}

		public Guid NodeKey
		{
			get
			{
				return this._intNodeID;
			}
			set
			{
				this._intNodeID = value;
			}
		}

		public int ServiceLevel
		{
			get
			{
				return this._intService_Level;
			}
			set
			{
				this._intService_Level = value;
			}
		}

		public int ShortAbandon
		{
			get
			{
				return this._intShort_Abd;
			}
			set
			{
				this._intShort_Abd = value;
			}
		}

		public DNIS(string vstrConnString)
		{
			// The connection string goes into the base field first because the data object on the
			// next line is built from it.
			base._ConnString = vstrConnString;
			this._DNISData = new jaltaRen.Configuration.Data.DNIS(this._ConnString);
			base._DataLayer = this._DNISData;
		}

		public DNIS(int vintDNISID, string vstrConnString)
		{
			base._ConnString = vstrConnString;
			this._DNISData = new jaltaRen.Configuration.Data.DNIS(this._ConnString);
			base._DataLayer = this._DNISData;
			// Runs after _DataLayer is set, so the base class already holds the data object when
			// the load starts.
			base.getIndividual(vintDNISID);
		}

		public override void AddNew()
		{
			base._intID = this._DNISData.AddNew(base._strName, base._strReporting, this._intService_Level, this._intShort_Abd, this._intNodeID);
			base._dtLastModified = DateTime.Now;
		}

		public override void Update()
		{
			// The argument order differs from AddNew: node comes before short abandon here, so
			// keep it matching the data-layer signature.
			this._DNISData.Update(base._intID, base._strName, base._strReporting, this._intService_Level, this._intNodeID, this._intShort_Abd);
			base._dtLastModified = DateTime.Now;
		}

		protected override void FillMe(DataTable vData)
		{
			if (vData.Rows.Count > 0)
			{
				base._dtLastModified = Conversions.ToDate(vData.Rows[0]["Last_Modified"]);
				base._intID = ((vData.Rows[0]["PKey"] == null) ? new Guid() : ((Guid)vData.Rows[0]["PKey"]));
				base._strName = Conversions.ToString(vData.Rows[0]["Name"]);
				this._intService_Level = Conversions.ToInteger(vData.Rows[0]["Service_Level"]);
				this._intShort_Abd = Conversions.ToInteger(vData.Rows[0]["Short_Abd"]);
				base._strReporting = Conversions.ToString(vData.Rows[0]["Reporting"]);
				// A DBNull foreign key becomes Guid.Empty instead of failing the cast.
				this._intNodeID = ((vData.Rows[0]["FKNode"] == DBNull.Value) ? new Guid() : ((Guid)vData.Rows[0]["FKNode"]));
				this._intSiteID = ((vData.Rows[0]["FKSite"] == DBNull.Value) ? new Guid() : ((Guid)vData.Rows[0]["FKSite"]));
			}
			else
			{
				// With no rows the record fields are reset, but the node and site keys keep
				// whatever they held before.
				base._dtLastModified = DateTime.MinValue;
				base._intID = default(Guid);
				base._strName = null;
				this._intService_Level = 0;
				this._intShort_Abd = 0;
				base._strReporting = null;
			}
		}

		public override void Dispose()
		{
			base._DataLayer = null;
			this._DNISData.Dispose();
		}
	}
}
