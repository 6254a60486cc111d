/*
 * Loads, saves and deletes one real-time global profile list through the data access layer, and
 * gives it three item collections for its possible members, its members and its non-members. Save
 * writes the list row first and the member items after, so a new list has its key before its
 * member rows are written.
 */
using System;
using System.Data;
using System.Security.Principal;
using Microsoft.VisualBasic.CompilerServices;
using jaltaRen.Security;
namespace jaltaRen.Security.Business
{

	public class RealTimeGlobalProfileList : BaseList
	{

		#region "Constructors"
		public RealTimeGlobalProfileList() : base()
		{
		}

		public RealTimeGlobalProfileList(Guid iKey, string sDBConnectionString) : base(iKey, sDBConnectionString)
		{
			// Only the constructors that take a connection string build the item collections; the
			// parameterless one never calls CreateAllItemCollections.
			CreateAllItemCollections();
		}

		public RealTimeGlobalProfileList(string sDBConnectionString) : base(sDBConnectionString)
		{
			CreateAllItemCollections();
		}


		#endregion

		#region "Overrides"

		protected override void CreateAllItemCollections()
		{
			// Only the member collection is writable (false); the possible and non-member
			// collections are created read-only.
			_AllPossibleItems = new RealTimeGlobalProfileListItems(this, true);
			_MemberItems = new RealTimeGlobalProfileListItems(this, false);
			_NonMemberItems = new RealTimeGlobalProfileListItems(this, true);

		}

		public override void Delete()
		{
			jaltaRen.Security.Data.DataAccess da = new jaltaRen.Security.Data.DataAccess(m_DBConnectionString);
			da.DeleteSecurityRealTimeGlobalProfileList(_Key);
			// Clearing the key makes a later Save insert the list as a new row rather than update.
			_Key = Guid.Empty;
		}

		public override void Load()
		{
			DataTable dt;
			jaltaRen.Security.Data.DataAccess da = new jaltaRen.Security.Data.DataAccess(m_DBConnectionString);

			dt = da.GetIndividualRealTimeGlobalProfileList(_Key);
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
				// When no row matches the key, the list gets placeholder text stamped with the
				// current time instead of failing.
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
			// An empty key marks an unsaved list: the insert returns the new key, which the member
			// items then read through this list.
			if (_Key.Equals(Guid.Empty))
				_Key = da.AddSecurityRealTimeGlobalProfileList(_Name, _Description, DateTime.Now, DateTime.Now);
			else
				da.UpdateSecurityRealTimeGlobalProfileList(_Key, _Name, _Description, DateTime.Now);
			//Save child classes
			_MemberItems.Save();
		}

		public override void LoadAllPossibleMembers()
		{
			DataTable dt;
			jaltaRen.Security.Data.DataAccess da = new jaltaRen.Security.Data.DataAccess(m_DBConnectionString);
			dt = da.GetAllPossibleSecurityRealTimeGlobalProfileListMembers(_Key);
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
