/*
 * Member collection of a real-time monitor list: it removes every member row of the parent list or
 * adds one row per new member, with member ids as integers.
 */
using Microsoft.VisualBasic.CompilerServices;
using System;
namespace jaltaRen.Security.Business
{
	public class RealTimeMonitorListItems : BaseListItems
	{
		#region "Constructors"
		public RealTimeMonitorListItems(BaseList MyParentList, bool bIsReadOnly) : base(MyParentList, bIsReadOnly)
		{
			// Runs after the base constructor; any parent that is not a RealTimeMonitorList raises
			// ArgumentException.
			if (!(MyParentList is RealTimeMonitorList))
				throw new System.ArgumentException("Object passed my be of type RealTimeMonitorList");
			m_ParentList = MyParentList;
		}
		#endregion

		#region "Overrides"
		protected override void Delete()
		{
			jaltaRen.Security.Data.DataAccess da = new jaltaRen.Security.Data.DataAccess(m_ParentList.DatabaseConnectionString);
			da.DeleteAllSecurityRealTimeMonitorListMembers(m_ParentList.Key);
		}

		protected override void SaveAll()
		{
			jaltaRen.Security.Data.DataAccess da = new jaltaRen.Security.Data.DataAccess(m_ParentList.DatabaseConnectionString);
            foreach (object i in m_NewMemberArrayList)
                da.AddSingleSecurityRealTimeMonitorListMember(m_ParentList.Key, Conversions.ToInteger(i));
		}
		#endregion
	}
}
