/*
 * Holds the members of a SiteList and writes them to the database: Delete removes every member row
 * for the parent list's key, and SaveAll adds one row per entry in the new-member list.
 */
using System;
using jaltaRen.Security.Data;

namespace jaltaRen.Security.Business
{
    public class SiteListItems : BaseListItems
    {
        public SiteListItems(BaseList MyParentList, bool bIsReadOnly) : base(MyParentList, bIsReadOnly)
        {
            // A null parent also fails this check, so only a SiteList parent is accepted.
            if (MyParentList is SiteList == false)
            {
                throw(new ArgumentException("Object passed my be of type SiteList"));
            }

            this.m_ParentList = MyParentList;
        }

        protected override void Delete()
        {
            var MyAccess = new Data.DataAccess(this.m_ParentList.DatabaseConnectionString);

            MyAccess.DeleteAllSecuritySiteListMembers(this.m_ParentList.Key);
        }

        protected override void SaveAll()
        {
            var MyAccess = new Data.DataAccess(this.m_ParentList.DatabaseConnectionString);

            foreach (object oTempKey in this.m_NewMemberArrayList) 
            {
                // A null entry is stored as Guid.Empty; an entry that is not a boxed Guid throws
                // InvalidCastException.
                Guid iTempKey = oTempKey == null ? Guid.Empty : (Guid)oTempKey;
                MyAccess.AddSingleSecuritySiteListMember(this.m_ParentList.Key, iTempKey);
            }
        }
    }
}
