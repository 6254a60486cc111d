/*
 * Member collection of a real-time global profile list: it deletes all member rows of the parent
 * list, or inserts one row per new member, with member keys stored as Guids.
 */
using Microsoft.VisualBasic.CompilerServices;
using System;
namespace jaltaRen.Security.Business
{
	public class RealTimeGlobalProfileListItems : BaseListItems
	{
		#region "Constructors"
		public RealTimeGlobalProfileListItems(BaseList MyParentList, bool bIsReadOnly) : base(MyParentList, bIsReadOnly)
		{
			// This check runs after the base constructor, so a parent of any other list type fails
			// with ArgumentException.
			if (!(MyParentList is RealTimeGlobalProfileList))
				throw new System.ArgumentException("Object passed my be of type RealTimeGlobalProfileList");
			m_ParentList = MyParentList;
		}
		#endregion

		#region "Overrides"
		protected override void Delete()
		{
			jaltaRen.Security.Data.DataAccess da = new jaltaRen.Security.Data.DataAccess(m_ParentList.DatabaseConnectionString);
			da.DeleteAllSecurityRealTimeGlobalProfileListMembers(m_ParentList.Key);
		}

		protected override void SaveAll()
		{
			jaltaRen.Security.Data.DataAccess da = new jaltaRen.Security.Data.DataAccess(m_ParentList.DatabaseConnectionString);
            foreach (object key in m_NewMemberArrayList)
                da.AddSingleSecurityRealTimeGlobalProfileListMember(m_ParentList.Key, key == null ? Guid.Empty : (Guid)key);
		}
		#endregion
	}
}
