using System;
using System.Data.SqlClient;

using jaltaRen.Security.Data;

namespace jaltaRen.Security.Business
{
    /// <summary>
    /// Business Layer Object: DeviceListItems
    /// 
    /// This object is a collection object for DeviceItem objects.
    /// </summary>
	public class DeviceListItems:BaseListItems
	{
        /// <summary>
        /// Object Constructor
        /// </summary>
        /// <param name="MyParentList">Base class reference to calling object</param>
        /// <param name="bIsReadOnly">Indicates whether object is readonly</param>
        public DeviceListItems(BaseList MyParentList, bool bIsReadOnly)
            : base(MyParentList, bIsReadOnly)
        {
			// The parent must be a DeviceList, because saving needs that list's key and
			// connection.
			if (!(MyParentList is DeviceList)) 
			{
				throw new ArgumentException("Object passed my be of type DeviceList");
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
			objData.DeleteAllSecurityDeviceListMembers(m_ParentList.Key);
		}

        //' Saves objects stored in the parent devicelist object to the database.
		protected override void SaveAll()
		{
			DeviceItem objDeviceItem;
			Data.DataAccess objData;
			objData = new Data.DataAccess(this.m_ParentList.DatabaseConnectionString);

			// Each element is cast to DeviceItem; anything else added to the list would throw
			// here.
			foreach (DeviceItem objTempItem in m_NewMemberArrayList)
			{
				objDeviceItem = objTempItem;
				objData.AddSingleSecurityDeviceListMember(m_ParentList.Key, objDeviceItem.DeviceID, objDeviceItem.DeviceType);
			}
		}


        /// <summary>
        /// Overloaded Add method used override integer type method which has no implementation in this object only
        /// </summary>
        public override void Add(object ikey)
        {
            // Overriding the object overload stops bare keys getting in, because every member
            // needs a device type as well.
            throw new InvalidOperationException("Add method with integer not support, call Add with DeviceItem.");
        }


        /// <summary>
        /// Method to call by an end user to add a device item to the collection
        /// </summary>
        /// <param name="MyDeviceItem"> DeviceItem type param object whidch provides the necessary information to insert the device into the collection.</param>
        public void Add(DeviceItem MyDeviceItem)
        {
            // The read-only check from the base Add is repeated because this overload bypasses it.
            if (_ReadOnly)
            {
                throw new InvalidOperationException(S_ERR_LIST_IS_READONLY);
            }
            m_NewMemberArrayList.Add(MyDeviceItem);
        }
	}
}
