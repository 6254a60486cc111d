/*
 * Maps fax provider types to rows in a fax-provider table. The static constructor first sets the
 * table name. It then runs Properties.Initialize, which also triggers the Properties static
 * constructor that registers each CSLA property with its column name. Last, it registers a
 * converter between the enum and int. Setting OpenMediaProviderType also overwrites Name with the
 * enum's text, so a provider's name always follows its type unless Name is set afterwards.
 * FaxProviderCollection wraps these entities, loads them from a data reader and checks names
 * without regard to case.
 */
using System;
using Csla;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;

namespace jaltaRen.Configuration.BusinessObjects.SupportedDevices
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    /// <summary>
    /// No values are given, so these are 0, 1 and 2 in declaration order; the stored int depends on
    /// that order.
    /// </summary>
    public enum OpenMediaProviderType
    {
        SelectFaxProvider,
        Biscom,
        XMedius
    }

    [Serializable]
    public class OpenMediaProvider : Entity<OpenMediaProvider>
    {
        /// <summary>
        /// Properties.Initialize copies the Properties column names ("FaxProviderTypeName" for Name
        /// and "Pkey" for ID) onto the base entity's Name and ID properties, so base code reads and
        /// writes these columns.
        /// </summary>
        static OpenMediaProvider()
        {
            SetTableName("tblEnterpriseConfig_Node_MCCMediaServer_FaxMediaServer_FaxProvider");
            Properties.Initialize();
            PropertyConverter.GetInstance().Register<OpenMediaProviderType, int>(OpenMediaProvider.Properties.FAXProviderType,
                 aType => (int)aType,
                 aInt => (OpenMediaProviderType)aInt);
        }



     
        /// <summary>
        /// Creates a new instance on each call, so callers never share or change a common empty
        /// provider.
        /// </summary>
        public static OpenMediaProvider EmptyOpenMediaProvider
        {
            get
            {
                return new OpenMediaProvider();
            }
        }

        private OpenMediaProvider(): base () { }

		internal OpenMediaProvider(Guid id) : base(id)
		{ }
		
		public OpenMediaProvider(IQueryResult aResult, bool aIsChild) : base(aResult, aIsChild)
		{ }

		/// <summary>
		/// Returns the table name and the current Name as the constraint values; because Name
		/// follows the type, two providers of the same type give the same values.
		/// </summary>
		protected override string[] ConstraintValues()
		{
			return new[] { TableName, Name };
		}

		/// <summary>
		/// Adds the type under FAXProviderType, whose FieldType is int; the registered converter
		/// maps the enum to an int, for example XMedius to 2.
		/// </summary>
		protected override void AdditionalParams(IDictionary<string, object> aParams)
		{
            AddParamTo(aParams, OpenMediaProvider.Properties.FAXProviderType, OpenMediaProviderType);
		}

        private OpenMediaProviderType mOpenMediaProviderType;

        [PropertyMetadata("FaxProviderType", FieldType = typeof(int))]
		public OpenMediaProviderType OpenMediaProviderType
		{
			get
            {
				return mOpenMediaProviderType;
			}
			set
            {
				// The type is set first, then Name becomes the enum's text (for example Biscom
				// gives "Biscom"), and both changes go through SetPropertyValue.
				SetPropertyValue(ref mOpenMediaProviderType, value, Properties.FAXProviderType);
                Name = TypeDescriptor.GetConverter(typeof(OpenMediaProviderType)).ConvertToString(value);
			}
		}


        private string m_FaxProviderTypeName; 

        [PropertyMetadata("FaxProviderTypeName", "Name")]
		public override string Name
		{
			get
            {
				return m_FaxProviderTypeName;
			}
			set
            {
				SetPropertyValue(ref m_FaxProviderTypeName, value, Properties.Name);
			}
		}
		
		/// <summary>
		/// Writes the backing fields directly, so loading skips the setters and does not rebuild
		/// Name from the type; the stored name is kept as it was read.
		/// </summary>
		protected override void LoadFields(IQueryResult aQueryResult)
		{
			mOpenMediaProviderType = aQueryResult.GetField<OpenMediaProviderType>(OpenMediaProvider.Properties.FAXProviderType);
            m_FaxProviderTypeName = aQueryResult.GetField<string>(OpenMediaProvider.Properties.Name);
		}
        
		protected override void AddBusinessRules()
		{
		}
        
        #region Properties wrapper
        
        /// <summary>
        /// Holds the registered CSLA property infos for this entity and a lookup of them by name.
        /// </summary>
        public static class Properties 
        {
            /// <summary>
            /// A lazily created instance, used only to reach FieldManager's list of registered
            /// properties.
            /// </summary>
            static OpenMediaProvider Local
            {
            	get 
	            { 
			        if (local == null)
                    {
                        lock (sync)
                        {
                            local = new OpenMediaProvider();
                        }
                    }
                    return local;
                }
            }

            internal static void Initialize()
            {
                Entity<OpenMediaProvider>.Properties.Name.FieldName = Name.FieldName;
                Entity<OpenMediaProvider>.Properties.ID.FieldName = ID.FieldName;
            }

            /// <summary>
            /// Each FieldName gives the column a property maps to, for example Created to
            /// "CreatedOn" and ID to "Pkey"; the provider type defaults to SelectFaxProvider.
            /// </summary>
            static Properties() 
            {
                Name = RegisterProperty<string>(typeof(OpenMediaProvider), new PropertyInfo<string>("Name", Resources.Name, string.Empty) { FieldName = "FaxProviderTypeName", FieldType = typeof(string) });
                FAXProviderType =  RegisterProperty<OpenMediaProviderType>(typeof(OpenMediaProvider), new PropertyInfo<OpenMediaProviderType>("FAXProviderType", "OpenMediaProviderType", OpenMediaProviderType.SelectFaxProvider)
                                                              { FieldName = "FaxProviderType", FieldType = typeof(int) });
                Created = RegisterProperty<System.DateTime>(typeof(OpenMediaProvider), new PropertyInfo<System.DateTime>("Created", Resources.Created, default(System.DateTime)) { FieldName = "CreatedOn", FieldType = typeof(System.DateTime) });
                LastModified = RegisterProperty<System.DateTime>(typeof(OpenMediaProvider), new PropertyInfo<System.DateTime>("LastModified", Resources.LastModified, default(System.DateTime)) { FieldName = "ModifiedOn", FieldType = typeof(System.DateTime) });
                CreatedBy = RegisterProperty<string>(typeof(OpenMediaProvider), new PropertyInfo<string>("CreatedBy", Resources.CreatedBy, string.Empty) { FieldName = "CreatedBy", FieldType = typeof(string) });
                LastModifiedBy = RegisterProperty<string>(typeof(OpenMediaProvider), new PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, string.Empty) { FieldName = "ModifiedBy", FieldType = typeof(string) });
                ID = RegisterProperty<System.Guid>(typeof(OpenMediaProvider), new PropertyInfo<System.Guid>("ID", "ID", default(Guid)) { FieldName = "Pkey", FieldType = typeof(Guid) });
            }

            /// <summary>
            /// Uses the Dictionary indexer, so an unregistered name throws KeyNotFoundException.
            /// </summary>
            public static Csla.Core.IPropertyInfo GetBy(string propertyName)
            {
                return GetAll()[propertyName];
            }
            
            /// <summary>
            /// Builds the lookup once, under lLookupSync, keyed by property name; later calls
            /// return the same dictionary.
            /// </summary>
            public static IDictionary<string, Csla.Core.IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, Csla.Core.IPropertyInfo>();
                        Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => { mPropInfoLookup[aInfo.Name] = aInfo;});
                    }
                }
                return mPropInfoLookup;
            }

            static OpenMediaProvider local;
            static IDictionary<string, Csla.Core.IPropertyInfo> mPropInfoLookup;
            static readonly object sync = new object();
            static readonly object lLookupSync = new object();
			public static PropertyInfo<string> Name;
			public static PropertyInfo<OpenMediaProviderType> FAXProviderType;
			public static PropertyInfo<System.DateTime> Created;
			public static PropertyInfo<System.DateTime> LastModified;
			public static PropertyInfo<string> CreatedBy;
			public static PropertyInfo<string> LastModifiedBy;
			public static PropertyInfo<System.Guid> ID;
		}

        #endregion
    }

    [Serializable]
    public class FaxProviderCollection : EntityCollection<FaxProviderCollection, OpenMediaProvider>
    {
        internal static FaxProviderCollection Get(IDataReader aDataReader)
        {
            return new FaxProviderCollection(aDataReader);
        }

        public FaxProviderCollection() { }
        private FaxProviderCollection(IDataReader aDataReader) : base(aDataReader) { }

        protected override string TableName
		{ get { return Entity<OpenMediaProvider>.TableName; } }

        /// <summary>
        /// Compares upper-cased names, so "xmedius" matches "XMedius". When the collection has
        /// items, faxProvider must not be null, because ToUpper is called on it.
        /// </summary>
        public bool Contains(string faxProvider)
        {
            return Find(delegate(OpenMediaProvider type)
            {
                return type.Name.ToUpper() == faxProvider.ToUpper();
            }) != null;
        }
    }
}
