using System;
using System.Data.SqlClient;

namespace jaltaRen.Security.Business
{
    /// <summary>
    /// The base class to gather common calls and definitions for all object lists
    /// </summary>
    public abstract class BaseList 
    {
        #region "Object Declarations"

        //' Key name for the object generally used as the primary key referer
        protected Guid _Key;
        //' Name of the list
        protected string _Name;
        //' Description for the list
        protected string _Description;
        //' Date last modified
        protected DateTime _LastModified;
        //' Date created
        protected DateTime _Created;

        //' Members object
		protected BaseListItems _MemberItems;
		//' not members object
		protected BaseListItems _NonMemberItems;
		//'all possible objects
		protected BaseListItems _AllPossibleItems;

		#endregion

		// Member variables
        protected string m_DBConnectionString;
		// Abstract methods.
		public	abstract void LoadAllPossibleMembers();
		/// <summary>
		/// The card design list leaves this and LoadMembers empty, so callers cannot rely on them
		/// filling the item collections.
		/// </summary>
		public	abstract void LoadNonMembers();
		public	abstract void LoadMembers();
		public	abstract void Delete();
		public	abstract void Load();
		public	abstract void Save();
		/// <summary>
		/// Derived classes build their three item collections here; until then the item properties
		/// return null.
		/// </summary>
		protected abstract void CreateAllItemCollections();
		
        #region "Object Construction"
		
        /// <summary>
        /// This constructor sets no connection string and builds no collections, so an object made
        /// this way cannot load or save.
        /// </summary>
        public BaseList()
		{
        }

        protected void SetConnectionString(string sDBConnectionString)
        {
            m_DBConnectionString = sDBConnectionString;
        }

        internal string DatabaseConnectionString
        {
            get { return m_DBConnectionString; }
        }

        /// <summary>
        /// Load runs inside the base constructor, before the derived constructor creates the item
        /// collections, so Load must not use them.
        /// </summary>
        public BaseList(Guid iKey, string sDBConnectionString)
		{
            SetConnectionString(sDBConnectionString);
			_Key = iKey;
			Load();
        }

        public BaseList(string sDBConnectionString)
        {
            SetConnectionString(sDBConnectionString);
        }

        #endregion


		/// <summary>
		/// Setting the key does not reload the list; call Load afterwards to refresh the name and
		/// dates.
		/// </summary>
		public Guid Key
		{
			get
			{   
				return _Key;			
			}
			set 
			{	
				_Key = value;
			}
		}

		public BaseListItems AllPossibleItems
		{
			get 
			{
				return _AllPossibleItems;
			}
		}

		public BaseListItems MemberItems
		{
			get 
			{
				return _MemberItems;
			}
		}

		public BaseListItems NonMemberItems
		{
			get 
			{
				return _NonMemberItems;
			}
		}

		public string Name
		{
			get 
			{ 
				return _Name; 
			}
			set 
			{ 
				_Name = value; 
			}
		}
		public string Description
		{
			get 
			{ 
				return _Description; 
			}
			set 
			{ 	
				_Description = value; 
			}
		}
		/// <summary>
		/// The dates are only set by Load in the derived classes, so a list that was never loaded
		/// keeps DateTime.MinValue.
		/// </summary>
		public DateTime LastModified
		{
			get 
			{ 
				return _LastModified; 
			}
    	}

		public DateTime Created
		{
			get 
			{ 
				return _Created; 
			}
		}
    }
}
