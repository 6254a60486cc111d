/*
 * Models one security device list and the device collections around it. The keyed constructor
 * stores the connection string and loads the list header through the base class, then builds three
 * DeviceListItems collections: all possible items and non-members are read-only, and members are
 * editable. Save writes the header first, inserting when Key is Guid.Empty and updating otherwise,
 * then saves the member collection, which deletes the stored members for Key and re-adds the
 * queued DeviceItems. LoadAllPossibleMembers narrows candidates to the client's associated site
 * when one is set.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using jaltaRen.Security.Data;
using jaltaRen.Configuration.BusinessObjects;

namespace jaltaRen.Security.Business
{
    /// <summary>
    /// Business Layer Object: DeviceList
    /// 
    /// This object defines a group of resource objects.
    /// </summary>
	public class DeviceList:BaseList
	{
        /// <summary>
        /// Sets no connection string and creates no item collections, so Save or any Load method on
        /// an instance built this way has no collections or connection to use.
        /// </summary>
        public DeviceList()
            : base()
        {
        }

        /// <summary>
        /// The base constructor calls Load before this body runs, so Load must not touch the item
        /// collections, which are still null at that point.
        /// </summary>
        public DeviceList(Guid iKey, string sDBConnectionString)
            : base(iKey, sDBConnectionString)
        {
            CreateAllItemCollections();
        }

        public DeviceList(string sDBConnectionString)
            : base(sDBConnectionString)
        {
            CreateAllItemCollections();
        }

		protected override void CreateAllItemCollections()
		{
			// The DeviceListItems constructor throws ArgumentException unless its parent is a
			// DeviceList; read-only collections throw on Add and on Save.
			_AllPossibleItems = new DeviceListItems(this, true);
			_MemberItems = new DeviceListItems(this, false);
			_NonMemberItems = new DeviceListItems(this, true);
		}


		/// <summary>
		/// called by the user to delete a previously retrieved security list.
		/// </summary>
		/// <remarks>
		/// the key must have been in memory to call thie method.
		/// </remarks>
		public override void Delete()
		{
			Data.DataAccess objData;
			objData = new Data.DataAccess(this.m_DBConnectionString);
			objData.DeleteSecurityDeviceList(_Key);
			// Resetting Key to Guid.Empty makes a later Save insert a new list instead of updating
			// the deleted one.
			_Key = Guid.Empty;
		}


		/// <summary>
		/// load a single security list with the key in memory at the time of the call.
		/// </summary>
		public override void Load()
		{
			Data.DataAccess objData = new Data.DataAccess(this.m_DBConnectionString);
			DataTable dt =  objData.GetIndividualDeviceList(_Key);
			if (dt.Rows.Count > 0)
			{
				DataRow dr = dt.Rows[0];			
				this._Name = System.Convert.ToString(dr["ListName"]);
				this._Description = System.Convert.ToString(dr["ListDescription"]);
				this._Created = System.Convert.ToDateTime(dr["Created"]);
				this._LastModified = System.Convert.ToDateTime(dr["LastModified"]);
				dr = null;
			} 
			else 
			{
				// When no row matches, for example when Key is Guid.Empty, the list is shown as
				// unrestricted and both timestamps are set to now.
				this._Name = "Not Restricted";
				this._Description = "Not Restricted";
				this._Created = System.DateTime.Now;
				this._LastModified = System.DateTime.Now;
			}
			dt = null;
		}


		public override void Save()
		{
			Data.DataAccess objData;
			objData = new Data.DataAccess(this.m_DBConnectionString);

			if (_Key.Equals(Guid.Empty)){
				// The new key is stored before the members are saved, because member rows are
				// written against Key.
				_Key = objData.AddSecurityDeviceList(_Name, _Description, DateTime.Now, DateTime.Now);
			} 
			else 
			{
				objData.UpdateSecurityDeviceList(_Key, _Name, _Description, DateTime.Now);
			}
			// Throws a NullReferenceException when the parameterless constructor was used, since
			// _MemberItems is then null.
			_MemberItems.Save();
		}


		public override	void LoadAllPossibleMembers()
		{
				Data.DataAccess  objData;
				objData = new  Data.DataAccess(this.m_DBConnectionString);
				DataTable dt = objData.GetAllPossibleSecurityDeviceListMembers(_Key);
				string strAssociatedSite = ClientContext.AssociatedSite.ToString();
				Guid GUIDEmpty = Guid.Empty;
				// The site is compared as text, ignoring case, with Guid.Empty. If no site is set,
				// the full table is kept; otherwise rows for other sites are removed.
				if(string.Compare(strAssociatedSite,GUIDEmpty.ToString(), true) != 0)
				{
					dt = global::jaltaRen.Utility.DeleteAllNonAssoicatedSiteRows(ClientContext.AssociatedSite, dt);
				}
				_AllPossibleItems.SetDataTable(dt);
		}

		/// <summary>
		/// Does nothing, so NonMemberItems.DataTable_Items stays null.
		/// </summary>
		public override	void LoadNonMembers()
		{
		}

		public override	void LoadMembers()
		{
				Data.DataAccess objData;
				objData = new Data.DataAccess(this.m_DBConnectionString);

				DataTable dt = objData.GetAllPossibleSecurityDeviceListMembersMembers(_Key);
				// Only replaces the bound table; devices already queued with Add stay queued for
				// the next Save.
				_MemberItems.SetDataTable(dt);
		}
	}
}
