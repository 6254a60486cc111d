/*
 * Member collection of a report list: it deletes all member rows of the parent list or inserts one
 * row per new member, with member ids as integers.
 */
using Microsoft.VisualBasic.CompilerServices;
using System;
namespace jaltaRen.Security.Business
{
	public class ReportListItems : BaseListItems
	{
		#region "Constructors"
		public ReportListItems(BaseList MyParentList, bool bIsReadOnly) : base(MyParentList, bIsReadOnly)
		{
			// Checked after the base constructor runs; a parent that is not a ReportList throws
			// ArgumentException.
			if (!(MyParentList is ReportList))
				throw new System.ArgumentException("Object passed my be of type ReportList");
			m_ParentList = MyParentList;
		}
		#endregion

		#region "Overrides"
		protected override void Delete()
		{
			jaltaRen.Security.Data.DataAccess da = new jaltaRen.Security.Data.DataAccess(m_ParentList.DatabaseConnectionString);
			da.DeleteAllSecurityReportListMembers(m_ParentList.Key);
		}

		protected override void SaveAll()
		{
			jaltaRen.Security.Data.DataAccess da = new jaltaRen.Security.Data.DataAccess(m_ParentList.DatabaseConnectionString);
            foreach (object i in m_NewMemberArrayList)
                da.AddSingleSecurityReportListMember(m_ParentList.Key, Conversions.ToInteger(i));
		}
		#endregion
	}
}
