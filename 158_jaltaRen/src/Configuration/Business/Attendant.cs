/*
 * Loads and saves one attendant row through a typed data-layer object that is also stored as the
 * base _DataLayer. The key that AddNew returns and FillMe reads is kept in _guidPkey, which the
 * Pkey property exposes and which Update and Delete send. The node key is the only foreign key
 * written back; the site key is filled on load and is never saved.
 */
using System.Data;
using Microsoft.VisualBasic.CompilerServices;

namespace jaltaRen.Configuration.Business
{

	public class Attendant : BaseWithReportingDeviceBusiness
	{
		private jaltaRen.Configuration.Data.Attendant _attendantData;
		private System.Guid _NodeId;
		private System.Guid _SiteId;
		private System.Guid _guidPkey;

		public System.Guid SiteId
		{
			get
			{
				return _SiteId;
			}
		}

		public System.Guid NodeID
		{
			get
			{
				return _NodeId;
			}
			set
			{
				_NodeId = value;
			}
		}

		public System.Guid Pkey
		{
			get
			{
				return _guidPkey;
			}
		}

		public Attendant(string vstrConnString)
		{
			_ConnString = vstrConnString;
			_attendantData = new jaltaRen.Configuration.Data.Attendant(_ConnString);
			_DataLayer = _attendantData;
		}

		public Attendant(System.Guid AttendantId, string vstrConnString)
		{
			_ConnString = vstrConnString;
			_attendantData = new jaltaRen.Configuration.Data.Attendant(_ConnString);
			_DataLayer = _attendantData;
			getIndividual(AttendantId);
		}

		/// <summary>
		/// Unlike ANI and Division, this does not stamp _dtLastModified, so LastModified keeps the
		/// value FillMe last read.
		/// </summary>
		public override void AddNew()
		{
			_guidPkey = _attendantData.AddNew(_strName, _strReporting, _NodeId);
		}

		public override void Update()
		{
			_attendantData.Update(_guidPkey, _strName, _strReporting, _NodeId);
		}

		public override void Dispose()
		{
		}

		/// <summary>
		/// Overrides the base Delete so the call carries _guidPkey rather than the inherited
		/// _intID. The data layer's result is converted to a bool.
		/// </summary>
		public override bool Delete()
		{
			return Conversions.ToBoolean(NewLateBinding.LateGet(_DataLayer, null, "Delete", new object[] { _guidPkey }, null, null, null));
		}

		/// <summary>
		/// Sets name and reporting through the inherited properties and maps DBNull in any key
		/// column to the empty Guid. An empty table leaves every field unchanged.
		/// </summary>
		protected override void FillMe(DataTable vData)
		{
			if (vData.Rows.Count > 0)
			{
				Reporting = Conversions.ToString(vData.Rows[0]["Reporting"]);
				Name = Conversions.ToString(vData.Rows[0]["Name"]);
				_dtLastModified = Conversions.ToDate(vData.Rows[0]["LastModified"]);
				_guidPkey = vData.Rows[0]["PKey"] != System.DBNull.Value ? (System.Guid)vData.Rows[0]["PKey"] : default(System.Guid);
				_NodeId = vData.Rows[0]["NodePkey"] != System.DBNull.Value ? (System.Guid)vData.Rows[0]["NodePkey"] : default(System.Guid);
				_SiteId = vData.Rows[0]["SitePkey"] != System.DBNull.Value ? (System.Guid)vData.Rows[0]["SitePkey"] : default(System.Guid);
			}
		}
	}
}
