using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;

namespace jaltaRen.Security.Business
{
    /// <summary>
    /// The base class for the item collections of object lists.
    /// </summary>
    public abstract class BaseListItems
    {

        /// <summary>
        /// The parent list object
        /// </summary>
        protected BaseList m_ParentList;

        /// <summary>
		/// DataTable of items if successfully retrieved
        /// </summary>
        protected DataTable _DataTable_Items;

        /// <summary>
        /// Arraylist for storing objects added to the collection which should persist when saved
        /// </summary>
        protected ArrayList m_NewMemberArrayList;

        /// <summary>
        /// indicates if the object is read-only
        /// </summary>
        protected bool _ReadOnly;

        /// <summary>
        /// error message used when a set operation is performed on a read-only object
        /// </summary>
        protected const string S_ERR_LIST_IS_READONLY = "The list items object is readonly.";

		/// <summary>
		/// just a check for the read only items allowed
		/// </summary>
		public bool ReadOnly
		{
			
			// The flag is fixed at construction and cannot change afterwards.
			get
			{
				bool tempReadOnly = this._ReadOnly;
				return tempReadOnly;
			}
		}

		//abstract methods
		protected	abstract void Delete();
		protected	abstract void SaveAll();			

		/// <summary>
		/// allow other objects to manipulate this objects settings
		/// </summary>
		protected internal void SetDataTable(DataTable MyDataTable)
		{
				 // Loaders use this to set the items even when the collection is read-only,
				 // because it skips the read-only check.
				 _DataTable_Items = MyDataTable;
		}

		/// <summary>
        /// Exposes retrieved items datatable publically, primarly used for binding
        /// </summary>
        public DataTable DataTable_Items
        {
            get { return _DataTable_Items; }
        }

		#region "Object Construction"

        /// <summary>
        /// Object constructor
        /// </summary>
        /// <param name="MyParentList">Base list object</param>
        /// <param name="bIsReadOnly">Indicates whether object is readonly</param>
        public BaseListItems(BaseList MyParentList, bool bIsReadOnly)
        {
			// Keys added through Add collect here until Save writes them; the list is never
			// cleared after saving.
			m_NewMemberArrayList = new ArrayList();
			m_ParentList = MyParentList;
			_ReadOnly = bIsReadOnly;
        }
        #endregion
        #region "Instance Methods"
	
        /// <summary>
		/// Method to call by an end user to add an item to a collection for later saving
        /// </summary>
        /// <param name="iKey">Key value of object to be added to collection</param>
		public virtual void Add(object iKey)
        {
            // Only a members collection is writable; read-only collections reject additions at
            // once.
            if (_ReadOnly)
            {
                throw new InvalidOperationException(S_ERR_LIST_IS_READONLY);
            }
			// Duplicates are not filtered, so a key added twice is written twice on save.
			m_NewMemberArrayList.Add(iKey);
        }

        /// <summary>
        /// Method to call on the list item objects to save any added objects
        /// </summary>
        internal void Save()
        {
            if (_ReadOnly)
            {
                throw new InvalidOperationException(S_ERR_LIST_IS_READONLY);
            }
            // Save replaces membership wholesale: existing members are deleted first, then only
            // the pending additions are written back.
            Delete();
            // The delete and inserts run as separate calls, so a failure part-way leaves the list
            // with fewer members than before.
            SaveAll();
        }
		#endregion
    }
}
