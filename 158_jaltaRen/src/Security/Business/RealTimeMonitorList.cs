/*
 * Loads, saves and deletes one real-time monitor list through the data access layer and keeps
 * three item collections for possible members, members and non-members. Save stores the list row
 * before the member items, so a newly inserted list already has its key when its members are
 * written.
 */
using System;
using System.Data;
using System.Security.Principal;
using Microsoft.VisualBasic.CompilerServices;
using jaltaRen.Security;

namespace jaltaRen.Security.Business
{

	public class RealTimeMonitorList : BaseList
	{

		#region "Constructors"
		public RealTimeMonitorList() : base()
		{
		}

		public RealTimeMonitorList(Guid iKey, string sDBConnectionString) : base(iKey, sDBConnectionString)
		{
			// The collections are built here and in the connection-string constructor, not in the
			// parameterless one.
			CreateAllItemCollections();
		}

		public RealTimeMonitorList(string sDBConnectionString) : base(sDBConnectionString)
		{
			CreateAllItemCollections();
		}
		#endregion

		#region "Overrides"

		protected override void CreateAllItemCollections()
		{
			// Possible and non-member collections are read-only (true); members are the only
			// editable set.
			_AllPossibleItems = new RealTimeMonitorListItems(this, true);
			_MemberItems = new RealTimeMonitorListItems(this, false);
			_NonMemberItems = new RealTimeMonitorListItems(this, true);

		}

		public override void Delete()
		{
			jaltaRen.Security.Data.DataAccess da = new jaltaRen.Security.Data.DataAccess(m_DBConnectionString);
			da.DeleteSecurityRealTimeMonitorList(_Key);
			// With the key reset to Guid.Empty, a following Save treats the list as new and
			// inserts it.
			_Key = Guid.Empty;
		}

		public override void Load()
		{
			DataTable dt;
			jaltaRen.Security.Data.DataAccess da = new jaltaRen.Security.Data.DataAccess(m_DBConnectionString);

			dt = da.GetIndividualRealTimeMonitorList(_Key);
			if (dt.Rows.Count > 0)
			{
				DataRow dr = dt.Rows[0];
				_Name = Conversions.ToString(dr["ListName"]);
				_Description = Conversions.ToString(dr["ListDescription"]);
				_Created = Conversions.ToDate(dr["Created"]);
				_LastModified = Conversions.ToDate(dr["LastModified"]);
				dr = null;
			}
			else
			{
				// A key with no row, Guid.Empty included, loads as "Not Restricted" with Created
				// and LastModified set to now.
				_Name = "Not Restricted";
				_Description = "Not Restricted";
				_Created = DateTime.Now;
				_LastModified = DateTime.Now;
			}
			dt = null;
		}

		public override void Save()
		{
			jaltaRen.Security.Data.DataAccess da = new jaltaRen.Security.Data.DataAccess(m_DBConnectionString);
			// Guid.Empty means the list was never stored, so the insert's returned key replaces it
			// before members are saved.
			if (_Key.Equals(Guid.Empty))
				_Key = da.AddSecurityRealTimeMonitorList(_Name, _Description, DateTime.Now, DateTime.Now);
			else
				da.UpdateSecurityRealTimeMonitorList(_Key, _Name, _Description, DateTime.Now);
			//Save child classes
			_MemberItems.Save();
		}

		public override void LoadAllPossibleMembers()
		{
			DataTable dt;
			jaltaRen.Security.Data.DataAccess da = new jaltaRen.Security.Data.DataAccess(m_DBConnectionString);
			dt = da.GetAllPossibleSecurityRealTimeMonitorListMembers(_Key);
			_AllPossibleItems.SetDataTable(dt);

		}

		public override void LoadNonMembers()
		{
		}

		public override void LoadMembers()
		{
		}
		#endregion

	}

}
