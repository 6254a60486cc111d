using System;
using System.Collections.Generic;
using Csla;
using jaltaRen.Configuration.BusinessObjects.Reusable;

namespace jaltaRen.Configuration.BusinessObjects
{
	/// <summary>
	/// Entity for one row of the region table. It satisfies INamedDigitPattern by giving its name
	/// as the qualified name and the code of its first country as the digit pattern.
	/// </summary>
	[Serializable]
    public class Region : Entity<Region>, INamedDigitPattern
	{
		#region Business Methods

		#region Static methods 

		/// <summary>
		/// Class constructor
		/// </summary>
		static Region()
		{
			// The table name must be set before Properties.Initialize, because the base class
			// reads it when building queries and constraint values.
			Region.SetTableName("tblConfig_Region");
            // This copies the Pkey and Name column names onto the base entity's property infos.
            // Without it, base lookups by ID or Name would use the base defaults.
            Properties.Initialize();
		}

		#endregion

        #region Constructors

		/// <summary>
		/// Empty constructor used by CSLA.NET 
		/// </summary>
		internal Region():base()
		{

        }

		/// <summary>
		/// Creates a region with a known key, without loading any fields from the database.
		/// </summary>
		internal Region(Guid id) : base(id)
		{

		}

		/// <summary>
		/// Builds the region from a query row. aIsChild marks it as a child in CSLA terms.
		/// </summary>
		public Region(IQueryResult aResult, bool aIsChild) : base(aResult, aIsChild)
		{
		}
		
		#endregion

        #region Instance Methods

        /// <summary>
        /// Runs a database query on every call, and nothing is cached. It returns null when no
        /// country refers to this region.
        /// </summary>
        public string GetDigitPattern()
        {
            CountryCollection theCountries = new CountryCollection().Where(Country.Properties.RegionRefId, ID).Load();
            
            // No ordering is applied to the query, so "first" is whatever order the store returns.
            // With several countries, the result is not stable unless the query is sorted.
            if(theCountries.Count > 0)
            {
                return theCountries[0].CountryCode;
            }
            return null;
        }

        /// <summary>
        /// The qualified name is just Name, with no parent prefix added.
        /// </summary>
        public string GetQualifiedName()
        {
            return this.Name;
        }

        #endregion
        #endregion

		#region BaseClass Overrides
        #region LoadFields Override

		/// <summary>
		/// Table name plus Name form the constraint key, so two regions with the same name clash
		/// under the base class's uniqueness check.
		/// </summary>
		protected override string[] ConstraintValues()
		{
			return new string[] { TableName, Name };
		}

		/// <summary>
		/// Used by multiple constructors to load the fields.
		/// </summary>
        protected override void LoadFields(IQueryResult aQueryResult)
        {
        }

		/// <summary>
		/// Region adds no columns beyond those the base class writes.
		/// </summary>
		protected override void AdditionalParams(IDictionary<string, object> aParams)
		{
		}

		#endregion
		#endregion

		#region Region Properties
        /// <summary>
        /// Hides the base Properties class. It holds the CSLA property registrations and the column
        /// names they map to.
        /// </summary>
        public static new class Properties
        {
            /// <summary>
            /// Cached <see cref="Region"/> instance.
            /// </summary>
            private static Region local;

            /// <summary>
            /// Local <see cref="Region"/>
            /// </summary>
            private static Region Local
            {
                // The null check runs outside the lock and is not repeated inside. Two threads may
                // each build an instance, and the last assignment wins.
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new Region();
                        }
                    }

                    return local;
                }
            }

            /// <summary>
            /// Property info for the <see cref="ID"/> property.
            /// </summary>
            public static PropertyInfo<Guid> ID = RegisterProperty<Guid>(typeof(Region), new PropertyInfo<Guid>("ID", "ID", Guid.Empty, RelationshipTypes.Child) { FieldName = "Pkey", FieldType = typeof(Guid) });
            /// <summary>
            /// Property info for the <see cref="Name"/> property.
            /// </summary>
            public static PropertyInfo<string> Name = RegisterProperty<string>(typeof(Region), new PropertyInfo<string>("Name", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Name, string.Empty, RelationshipTypes.Child) { FieldName = "Name", FieldType = typeof(string) });
            /// <summary>
            /// Property info for the <see cref="Created"/> property.
            /// </summary>
            public static PropertyInfo<DateTime> Created = RegisterProperty<DateTime>(typeof(Region), new PropertyInfo<DateTime>("Created", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Created, DateTime.MinValue, RelationshipTypes.Child) { FieldName = "CreatedOn", FieldType = typeof(DateTime) });
            /// <summary>
            /// Property info for the <see cref="LastModified"/> property.
            /// </summary>
            public static PropertyInfo<DateTime> LastModified = RegisterProperty<DateTime>(typeof(Region), new PropertyInfo<DateTime>("LastModified", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModified, DateTime.MinValue, RelationshipTypes.Child) { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });
            /// <summary>
            /// Property info for the <see cref="CreatedBy"/> property.
            /// </summary>
            public static PropertyInfo<string> CreatedBy = RegisterProperty<string>(typeof(Region), new PropertyInfo<string>("CreatedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.CreatedBy, string.Empty, RelationshipTypes.Child) { FieldName = "CreatedBy", FieldType = typeof(string) });
            /// <summary>
            /// Property info for the <see cref="LastModifiedBy"/> property.
            /// </summary>
            public static PropertyInfo<string> LastModifiedBy = RegisterProperty<string>(typeof(Region), new PropertyInfo<string>("LastModifiedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModifiedBy, string.Empty, RelationshipTypes.Child) { FieldName = "ModifiedBy", FieldType = typeof(string) });
            /// <summary>
            /// Property info for the <see cref="SiteRefId"/> property.
            /// </summary>
            public static PropertyInfo<Guid> SiteRefId = RegisterProperty<Guid>(typeof(Region), new PropertyInfo<Guid>("SiteRefId", jaltaRen.Configuration.BusinessObjects.Properties.Resources.SiteRefId, Guid.Empty, RelationshipTypes.Child) {FieldName = "", FieldType = typeof(Guid) });
            
            /// <summary>
            /// Initializes the class for use with CSLA.
            /// </summary>
            internal static void Initialize()
            {
                // Runs from the static constructor so the base mapping is fixed before any
                // instance loads or saves.
                Entity<Region>.Properties.Name.FieldName = Name.FieldName;
                Entity<Region>.Properties.ID.FieldName = ID.FieldName;
            }
            /// <summary>
            /// SyncRoot object.
            /// </summary>
            static object sync = new object();
            /// <summary>
            /// Static initializer.
            /// </summary>
            static Properties()
            {
                
            }
            /// <summary>
            /// Gets the property info registered under the given name.
            /// </summary>
            /// <param name="propertyName"></param>
            /// <returns>
            /// Csla.Core.IPropertyInfo
            /// </returns>
            public static Csla.Core.IPropertyInfo GetBy(string propertyName)
            {
                // Throws KeyNotFoundException for a name that was never registered.
                return GetAll()[propertyName];
            }
            
            /// <summary>
            /// Lookup for <see cref="IPropertyInfo"/>.
            /// </summary>
            /// <returns></returns>
            public static IDictionary<string, Csla.Core.IPropertyInfo> GetAll()
            {
                // Built once on first use, from the registrations of a throwaway instance. Later
                // registrations are not picked up.
                lock(lLookupSync)
                {
                    if(mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, Csla.Core.IPropertyInfo>();
                        Local.FieldManager.GetRegisteredProperties().ForEach(aInfo =>
                        {
                            // An indexer assignment is used rather than Add, so a duplicate name
                            // keeps the last registration instead of throwing.
                            mPropInfoLookup[aInfo.Name] = aInfo;
                        });
                    }
                }
                return mPropInfoLookup;
            }
            /// <summary>
            /// Lookup for IPropertyInfo.
            /// </summary>
            private static IDictionary<string,Csla.Core.IPropertyInfo> mPropInfoLookup;
            /// <summary>
            /// SyncRoot object for the lookup.
            /// </summary>
            private static object lLookupSync = new object();

        }
		#endregion
	}
}
