/*
 * Loads and saves one attendant group row through a typed data-layer object that doubles as the
 * base _DataLayer. The record key is held in _guidPkey, set by AddNew or FillMe and sent by Update
 * and Delete. The node key is saved with the name and reporting string, while the site key is only
 * loaded.
 */
using System.Data;
using Microsoft.VisualBasic.CompilerServices;

namespace jaltaRen.Configuration.Business
{

	public class AttendantGroup : BaseWithReportingDeviceBusiness
	{
		private System.Guid _SiteId;
		private jaltaRen.Configuration.Data.AttendantGroup _attendantGroupData;
		private System.Guid _guidPkey;
		private System.Guid _NodeId;

		public System.Guid SiteId
		{
			get
			{
				return _SiteId;
			}
		}

		public System.Guid NodeId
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


		public AttendantGroup(string vstrConnString)
		{
			_ConnString = vstrConnString;
			_attendantGroupData = new jaltaRen.Configuration.Data.AttendantGroup(_ConnString);
			_DataLayer = _attendantGroupData;
		}

		public AttendantGroup(System.Guid attendantGroupID, string vstrConnString)
		{
			_ConnString = vstrConnString;
			_attendantGroupData = new jaltaRen.Configuration.Data.AttendantGroup(_ConnString);
			_DataLayer = _attendantGroupData;
			getIndividual(attendantGroupID);
		}

		/// <summary>
		/// Does not stamp _dtLastModified, so LastModified reflects only the last load.
		/// </summary>
		public override void AddNew()
		{
			_guidPkey = _attendantGroupData.AddNew(_strName, _strReporting, _NodeId);
		}

		public override void Update()
		{
			_attendantGroupData.Update(_guidPkey, _strName, _strReporting, _NodeId);
		}

		/// <summary>
		/// Passes _guidPkey so the delete targets this class's own key field.
		/// </summary>
		public override bool Delete()
		{
			return Conversions.ToBoolean(NewLateBinding.LateGet(_DataLayer, null, "Delete", new object[] { _guidPkey }, null, null, null));
		}

		public override void Dispose()
		{
		}

		/// <summary>
		/// Only the first row is used. An empty table leaves all fields as they were.
		/// </summary>
		protected override void FillMe(DataTable vData)
		{
			if (vData.Rows.Count > 0)
			{
				Reporting = Conversions.ToString(vData.Rows[0]["Reporting"]);
				Name = Conversions.ToString(vData.Rows[0]["Name"]);
				// IsNull checks the named column for DBNull before the cast, since unboxing DBNull
				// to Guid would throw.
				_guidPkey = !vData.Rows[0].IsNull("PKey") ? (System.Guid)vData.Rows[0]["PKey"] : default(System.Guid);
				_dtLastModified = Conversions.ToDate(vData.Rows[0]["LastModified"]);
				_NodeId = !vData.Rows[0].IsNull("NodePkey") ? (System.Guid)vData.Rows[0]["NodePkey"] : default(System.Guid);
				_SiteId = !vData.Rows[0].IsNull("SitePkey") ? (System.Guid)vData.Rows[0]["SitePkey"] : default(System.Guid);
			}
		}
	}
}
