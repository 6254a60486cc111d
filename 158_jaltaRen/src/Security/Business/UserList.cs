/*
 * Keeps a security user list in step with the database through DataAccess: Load reads one row by
 * key, Save inserts when the key is empty or updates otherwise and then saves the member
 * collection, and Delete removes the list and clears the key. The constructors that take a
 * connection string build the three UserListItems collections; the parameterless one does not.
 */
using System;
using Microsoft.VisualBasic.CompilerServices;
using jaltaRen.Security.Data;

namespace jaltaRen.Security.Business
{
    public class UserList : BaseList
    {
        public UserList()
        {
        }

        public UserList(Guid iKey, string sDBConnectionString) : base(iKey, sDBConnectionString)
        {
            CreateAllItemCollections();
        }
        
        public UserList(string sDBConnectionString) : base(sDBConnectionString)
        {
            CreateAllItemCollections();
        }

        /// <summary>
        /// Only the member collection is writable; the all-possible and non-member collections are
        /// built read-only.
        /// </summary>
        protected override void CreateAllItemCollections()
        {
            this._AllPossibleItems = new UserListItems(this, true);
            this._MemberItems      = new UserListItems(this, false);
            this._NonMemberItems   = new UserListItems(this, true);
        }

        public override void Delete()
        {
            var MyAccess = new Data.DataAccess(this.m_DBConnectionString);
            MyAccess.DeleteSecurityUserList(this._Key);
            // With the key cleared, a later Save on this object takes the insert branch and
            // creates a new list row.
            this._Key = Guid.Empty;
        }

        public override void Load()
        {
            var MyAccess = new Data.DataAccess(this.m_DBConnectionString);
            // If no list has this key the table is empty and Rows[0] throws
            // IndexOutOfRangeException.
            var MyDataRow = MyAccess.GetIndividualUserList(this._Key).Rows[0];

            this._Name              = Conversions.ToString(MyDataRow["ListName"]);
            this._Description       = Conversions.ToString(MyDataRow["ListDescription"]);
            this._Created           = Conversions.ToDate(MyDataRow["Created"]);
            this._LastModified      = Conversions.ToDate(MyDataRow["LastModified"]);
            MyDataRow               = null;
        }

        public override void Save()
        {
            var MyAccess = new Data.DataAccess(this.m_DBConnectionString);

            if (this._Key.Equals(Guid.Empty))
            {
                // A new list gets the same current time as created and last-modified, and the
                // insert's return value becomes the key.
                this._Key = MyAccess.AddSecurityUserList(this._Name, this._Description, DateTime.Now, DateTime.Now);
            }
            else
            {
                MyAccess.UpdateSecurityUserList(this._Key, this._Name, this._Description, DateTime.Now);
            }

            // Runs after the key is assigned, so a new list's members are saved only once it has a
            // key.
            this._MemberItems.Save();
        }

        public override void LoadAllPossibleMembers()
        {
            var MyAccess    = new Data.DataAccess(this.m_DBConnectionString);
            var MyDataTable = MyAccess.GetAllPossibleSecurityUserListMembers(this._Key);

            this._AllPossibleItems.SetDataTable(MyDataTable);
        }

        public override void LoadNonMembers()
        {
        }

        public override void LoadMembers()
        {
        }
    }
}
