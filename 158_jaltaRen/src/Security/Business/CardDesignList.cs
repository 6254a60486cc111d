using System;
using System.Data;
using System.Data.SqlClient;

using jaltaRen.Security.Data;

namespace jaltaRen.Security.Business
{
	/// <summary>
	/// Security list of card designs.
	/// </summary>
	public class CardDesignList:BaseList
	{
		public CardDesignList():base()
		{

		}

		public CardDesignList(Guid iKey, string sDBConnectionString):base(iKey, sDBConnectionString)
		{
			// The collections are created after the base constructor has already run Load.
			CreateAllItemCollections();
		}

		public CardDesignList(string sDBConnectionString):base(sDBConnectionString)
		{
			CreateAllItemCollections();
		}

		protected override void CreateAllItemCollections()
		{
			// Only the members collection is writable; the all-possible and non-member collections
			// are for display only.
			_AllPossibleItems = new CardDesignListItems(this, true);
			_MemberItems = new CardDesignListItems(this, false);
			_NonMemberItems = new CardDesignListItems(this, true);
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
			objData.DeleteSecurityCardDesignList(_Key);
			// Clearing the key means a later Save inserts a fresh list instead of updating the
			// deleted one.
			_Key = Guid.Empty;
		}


		/// <summary>
		/// load a single security list with the key in memory at the time of the call.
		/// </summary>
		public override void Load()
		{
			Data.DataAccess objData = new Data.DataAccess(this.m_DBConnectionString);
			DataRow dr;
			// Rows[0] throws if no list has this key, unlike the device list, which falls back to
			// defaults.
			dr = objData.GetIndividualCardDesignList(_Key).Rows[0];
			this._Name = System.Convert.ToString(dr["ListName"]);
			this._Description = System.Convert.ToString(dr["ListDescription"]);
			this._Created = System.Convert.ToDateTime(dr["Created"]);
			this._LastModified = System.Convert.ToDateTime(dr["LastModified"]);
		}


		public override void Save()
		{
			Data.DataAccess objData;
			objData = new Data.DataAccess(this.m_DBConnectionString);

			// An empty key marks a list not yet stored, so Save inserts it and keeps the key the
			// database returns.
			if (_Key.Equals(Guid.Empty)){
				_Key = objData.AddSecurityCardDesignList(_Name, _Description, DateTime.Now, DateTime.Now);
			} 
			else 
			{
				objData.UpdateSecurityCardDesignList(_Key, _Name, _Description, DateTime.Now);
			}
			// Members are saved only after the list row exists, so a new list already has its key
			// when its members are written.
			_MemberItems.Save();
		}


		public override	void LoadAllPossibleMembers()
		{
				Data.DataAccess  objData;
				objData = new  Data.DataAccess(this.m_DBConnectionString);
				
				DataTable tblMembers = objData.GetAllPossibleSecurityCardDesignListMembers(_Key);
				_AllPossibleItems.SetDataTable(tblMembers);
		}

		public override	void LoadNonMembers()
		{
		}

		public override	void LoadMembers()
		{
		}

	}
}
