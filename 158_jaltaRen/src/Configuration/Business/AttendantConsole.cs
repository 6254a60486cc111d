/*
 * Loads and saves one attendant console row through a typed data-layer object that is also kept as
 * the base _DataLayer for the late-bound Delete and getAll. Its own key lives in _guidPkey, which
 * AddNew sets from the insert result and which Update and Delete send. NodeId is writable and
 * saved, while SiteId is only read from the database.
 */
using System.Data;
using Microsoft.VisualBasic.CompilerServices;


namespace jaltaRen.Configuration.Business
{

	public class AttendantConsole : BaseWithReportingDeviceBusiness
	{
		private System.Guid _SiteId;
		private jaltaRen.Configuration.Data.AttendantConsole _attendantConsoleData;
		private System.Guid _guidPkey;
		private System.Guid _NodeId;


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

		public System.Guid SiteId
		{
			get
			{
				return _SiteId;
			}
		}

		public System.Guid Pkey
		{
			get
			{
				return _guidPkey;
			}
		}

		public AttendantConsole(string vstrConnString)
		{
			_ConnString = vstrConnString;
			_attendantConsoleData = new jaltaRen.Configuration.Data.AttendantConsole(_ConnString);
			_DataLayer = _attendantConsoleData;
		}

		public AttendantConsole(System.Guid attendantConsoleID, string vstrConnString)
		{
			_ConnString = vstrConnString;
			_attendantConsoleData = new jaltaRen.Configuration.Data.AttendantConsole(_ConnString);
			_DataLayer = _attendantConsoleData;
			getIndividual(attendantConsoleID);
		}

		/// <summary>
		/// The key returned by the insert replaces _guidPkey. The modified time is not touched
		/// here.
		/// </summary>
		public override void AddNew()
		{
			_guidPkey = _attendantConsoleData.AddNew(_strName, _strReporting, _NodeId);
		}

		public override void Update()
		{
			_attendantConsoleData.Update(_guidPkey, _strName, _strReporting, _NodeId);
		}

		/// <summary>
		/// Sends _guidPkey, not the inherited _intID, to the data layer's Delete.
		/// </summary>
		public override bool Delete()
		{
			return Conversions.ToBoolean(NewLateBinding.LateGet(_DataLayer, null, "Delete", new object[] { _guidPkey }, null, null, null));
		}

		/// <summary>
		/// The "is System.Guid" test treats DBNull, or any value that is not a Guid, as absent and
		/// yields the empty Guid. Only the first row is read, and an empty table changes nothing.
		/// </summary>
		protected override void FillMe(DataTable vData)
		{
			if (vData.Rows.Count > 0)
			{
				Reporting = Conversions.ToString(vData.Rows[0]["Reporting"]);
				Name = Conversions.ToString(vData.Rows[0]["Name"]);
				_guidPkey = vData.Rows[0]["PKey"] is System.Guid ? (System.Guid)vData.Rows[0]["PKey"] : default(System.Guid);
				_dtLastModified = Conversions.ToDate(vData.Rows[0]["LastModified"]);
				_NodeId = vData.Rows[0]["NodePkey"] is System.Guid ? (System.Guid)vData.Rows[0]["NodePkey"] : default(System.Guid);
				_SiteId = vData.Rows[0]["SitePkey"] is System.Guid ? (System.Guid)vData.Rows[0]["SitePkey"] : default(System.Guid);
			}
		}

		public override void Dispose()
		{
		}
	}
}
