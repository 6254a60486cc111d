/*
 * Loads, saves and deletes one report list through the data access layer and keeps three item
 * collections for possible members, members and non-members. Save writes the list row first, then
 * the member items, so an inserted list has its key before its members are stored.
 */
using System;
using System.Data;
using System.Security.Principal;
using Microsoft.VisualBasic.CompilerServices;
using jaltaRen.Security;
namespace jaltaRen.Security.Business
{

	public class ReportList : BaseList
	{

		#region "Constructors"
		public ReportList() : base()
		{
		}

		public ReportList(Guid iKey, string sDBConnectionString) : base(iKey, sDBConnectionString)
		{
			// Only the connection-string constructors create the item collections.
			CreateAllItemCollections();
		}

		public ReportList(string sDBConnectionString) : base(sDBConnectionString)
		{
			CreateAllItemCollections();
		}


		#endregion

		#region "Overrides"

		protected override void CreateAllItemCollections()
		{
			// Members are the only writable collection; the other two are read-only.
			_AllPossibleItems = new ReportListItems(this, true);
			_MemberItems = new ReportListItems(this, false);
			_NonMemberItems = new ReportListItems(this, true);

		}

		public override void Delete()
		{
			jaltaRen.Security.Data.DataAccess da = new jaltaRen.Security.Data.DataAccess(m_DBConnectionString);
			da.DeleteSecurityReportList(_Key);
			// The empty key left here makes a later Save insert the list again.
			_Key = Guid.Empty;
		}

		public override void Load()
		{
			DataRow dr;
			jaltaRen.Security.Data.DataAccess da = new jaltaRen.Security.Data.DataAccess(m_DBConnectionString);

			// No placeholder here: the first row is read directly, so a key with no matching row
			// makes Rows[0] throw.
			dr = da.GetIndividualReportList(_Key).Rows[0];
			_Name = Conversions.ToString(dr["ListName"]);
			_Description = Conversions.ToString(dr["ListDescription"]);
			_Created = Conversions.ToDate(dr["Created"]);
			_LastModified = Conversions.ToDate(dr["LastModified"]);
			dr = null;
		}

		public override void Save()
		{
			jaltaRen.Security.Data.DataAccess da = new jaltaRen.Security.Data.DataAccess(m_DBConnectionString);
			// An empty key means unsaved; the insert's returned key is assigned before the member
			// save uses it.
			if (_Key.Equals(Guid.Empty))
				_Key = da.AddSecurityReportList(_Name, _Description, DateTime.Now, DateTime.Now);
			else
				da.UpdateSecurityReportList(_Key, _Name, _Description, DateTime.Now);
			//Save child classes
			_MemberItems.Save();
		}

		public override void LoadAllPossibleMembers()
		{
			DataTable dt;
			jaltaRen.Security.Data.DataAccess da = new jaltaRen.Security.Data.DataAccess(m_DBConnectionString);
			dt = da.GetAllPossibleSecurityReportListMembers(_Key);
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
