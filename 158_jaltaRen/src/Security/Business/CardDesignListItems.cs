using System;
using System.Data.SqlClient;

using jaltaRen.Security.Data;
namespace jaltaRen.Security.Business
{
    /// <summary>
    /// Business Layer Object: CardDesignListItems
    /// 
    /// This object is a collection object for card design keys.
    /// </summary>
    public class CardDesignListItems : BaseListItems
    {
        /// <summary>
        /// Object Constructor
        /// </summary>
        /// <param name="MyParentList">Base class reference to calling object</param>
        /// <param name="bIsReadOnly">Indicates whether object is readonly</param>
        public CardDesignListItems(BaseList MyParentList, bool bIsReadOnly)
            : base(MyParentList, bIsReadOnly)
        {
            // The type check runs only after the base constructor has already stored the parent.
            if (!(MyParentList is CardDesignList))
            {
                throw new ArgumentException("Object passed my be of type CardDesignList");
            }
            m_ParentList = MyParentList;
        }


        /// <summary>
        /// Deletes all occurrences of a group member from the table of group membership.
        /// </summary>
        protected override void Delete()
        {
            Data.DataAccess objData;
            objData = new Data.DataAccess(this.m_ParentList.DatabaseConnectionString);
            objData.DeleteAllSecurityCardDesignListMembers(m_ParentList.Key);
        }

        // Saves objects stored in the parent card design list object to the database.
        protected override void SaveAll()
        {
            Guid objGuid;
            Data.DataAccess objData;
            objData = new Data.DataAccess(this.m_ParentList.DatabaseConnectionString);

            foreach (object objTempGuid in m_NewMemberArrayList)
            {
                // A null entry is stored as Guid.Empty; any other non-Guid value fails the cast.
                objGuid = objTempGuid == null ? Guid.Empty : (Guid)objTempGuid;
                // Each member is inserted separately, with no shared transaction.
                objData.AddSingleSecurityCardDesignListMember(m_ParentList.Key, objGuid);
            }
        }
    }
}
