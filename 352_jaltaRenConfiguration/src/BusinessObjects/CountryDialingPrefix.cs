/*
 * Models one dialing prefix row in tblConfig_CountryPrefix, tying a prefix string to a country
 * through FKCountry and marking it national or international. Country.LoadFields queries these
 * rows through CountryDialingPrefixCollection, filtered on CountryRefId, and sorts them into its
 * two prefix lists. Property registration, the static lookup and static initialization follow the
 * same pattern as Country. Two prefixes count as equal when they share a country and prefix text;
 * the same pair forms the constraint value used on save.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Csla;
using Csla.Core;

using jaltaRen.Configuration.BusinessObjects.Reusable;

namespace jaltaRen.Configuration.BusinessObjects
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    [Serializable]
    public class CountryDialingPrefix : Entity<CountryDialingPrefix>
    {
        #region Static members

        #region PropertyInfo Subclass

        /// <summary>
        /// Holds the CSLA PropertyInfo registrations; FieldName pairs each property with its column
        /// (CountryRefId with FKCountry, for example), and LoadFields and AdditionalParams read and
        /// write through these objects.
        /// </summary>
        public static class Properties
        {
            private static CountryDialingPrefix local;
            private static IDictionary<string, IPropertyInfo> mPropInfoLookup;

            #region Definitions

            #region PropertyInfo

            /// <summary>
            /// ID and Name are registered here so that Initialize can copy their column names onto
            /// the base Entity properties.
            /// </summary>
            public static readonly PropertyInfo<Guid> ID = RegisterProperty<Guid>(typeof(CountryDialingPrefix), new PropertyInfo<Guid>("ID", "", Guid.Empty, RelationshipTypes.Child)
            {
                FieldName = @"",
                FieldType = typeof(Guid)
            });

            public static readonly PropertyInfo<string> Name = RegisterProperty<string>(typeof(CountryDialingPrefix), new PropertyInfo<string>("Name", Resources.Name, string.Empty, RelationshipTypes.Child)
            {
                FieldName = @"",
                FieldType = typeof(string)
            });

            public static readonly PropertyInfo<Guid> CountryRefId = RegisterProperty<Guid>(typeof(CountryDialingPrefix), new PropertyInfo<Guid>("CountryRefId", "CountryRefId", Guid.Empty, RelationshipTypes.Child)
            {
                FieldName = @"FKCountry",
                FieldType = typeof(Guid)
            });

            public static readonly PropertyInfo<string> Prefix = RegisterProperty<string>(typeof(CountryDialingPrefix), new PropertyInfo<string>("Prefix", "Prefix", string.Empty, RelationshipTypes.Child)
            {
                FieldName = @"Prefix",
                FieldType = typeof(string)
            });

            /// <summary>
            /// A new prefix starts with IsNational false, so Country's load would place it in the
            /// international list until it is set.
            /// </summary>
            public static readonly PropertyInfo<bool> IsNational = RegisterProperty<bool>(typeof(CountryDialingPrefix), new PropertyInfo<bool>("IsNational", "IsNational", false, RelationshipTypes.Child)
            {
                FieldName = @"IsNational",
                FieldType = typeof(bool)
            });

            public static readonly PropertyInfo<DateTime> Created = RegisterProperty<DateTime>(typeof(CountryDialingPrefix), new PropertyInfo<DateTime>("Created", Resources.Created, new DateTime(), RelationshipTypes.Child)
            {
                FieldName = @"CreatedOn",
                FieldType = typeof(DateTime)
            });

            public static readonly PropertyInfo<DateTime> LastModified = RegisterProperty<DateTime>(typeof(CountryDialingPrefix), new PropertyInfo<DateTime>("LastModified", Resources.LastModified, new DateTime(), RelationshipTypes.Child)
            {
                FieldName = @"ModifiedOn",
                FieldType = typeof(DateTime)
            });

            public static readonly PropertyInfo<string> CreatedBy = RegisterProperty<string>(typeof(CountryDialingPrefix), new PropertyInfo<string>("CreatedBy", Resources.CreatedBy, string.Empty, RelationshipTypes.Child)
            {
                FieldName = @"CreatedBy",
                FieldType = typeof(string)
            });

            public static readonly PropertyInfo<string> LastModifiedBy = RegisterProperty<string>(typeof(CountryDialingPrefix), new PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, string.Empty, RelationshipTypes.Child)
            {
                FieldName = @"ModifiedBy",
                FieldType = typeof(string)
            });

            public static readonly PropertyInfo<Guid> SiteRefId = RegisterProperty<Guid>(typeof(CountryDialingPrefix), new PropertyInfo<Guid>("SiteRefId", Resources.SiteRefId, Guid.Empty, RelationshipTypes.Child)
            {
                FieldName = @"",
                FieldType = typeof(Guid)
            });

            #endregion

            #endregion

            #region Essentials

            #region Local

            /// <summary>
            /// Instance built only to reach FieldManager's registered properties for GetAll.
            /// </summary>
            private static CountryDialingPrefix Local
            {
                get
                {
                    // Ask for not having to check for null every time
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new CountryDialingPrefix();
                        }
                    }

                    return local;
                }
            }

            #endregion

            /// <summary>
            /// Called from the static constructor after SetTableName; copies this type's ID and
            /// Name column names onto Entity&lt;CountryDialingPrefix&gt;.Properties.
            /// </summary>
            internal static void Initialize()
            {
                // Subclass mappings from superclass
                Entity<CountryDialingPrefix>.Properties.Name.FieldName = CountryDialingPrefix.Properties.Name.FieldName;
                Entity<CountryDialingPrefix>.Properties.ID.FieldName = CountryDialingPrefix.Properties.ID.FieldName;
            }

            #endregion

            #region Lookup

            /// <summary>
            /// Retrieve the given propertyInfo (from the CountryDialingPrefixProperties subclass)
            /// by the name found in the database association schemas
            /// </summary>
            /// <param name="propertyName"> the propertyname to retrieve </param>
            /// <returns> IPropertyInfo if found the entity wrapping the given propertyname</returns>
            public static IPropertyInfo GetBy(string propertyName)
            {
                // Throws KeyNotFoundException for an unregistered name; keys are property names
                // such as CountryRefId, not columns such as FKCountry.
                return GetAll()[propertyName];
            }

            /// <summary>
            /// Returns the lookup of all CountryDialingPrefix-related propertyInfos, containing
            /// the names as they are found in the database association schemas
            /// </summary>
            /// <returns>dictionary of <name, propertyInfo> pairs </returns>
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                // Builds the lookup once under lLookupSync; every later call returns the same
                // dictionary instance, and a duplicate Name would overwrite the earlier entry.
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                        Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => mPropInfoLookup[aInfo.Name] = aInfo);
                    }
                }

                return mPropInfoLookup;
            }

            #endregion
        }

        #endregion

        #region Lock Object

        /// <summary>
        /// Declared on the outer class and used by the nested Properties class to guard Local and
        /// the lookup.
        /// </summary>
        private static object sync = new object();
        private static object lLookupSync = new object();

        #endregion

        #endregion

        #region Instance members

        #region Fields

        private Guid mCountryRefId;
        /// <summary>
        /// Starts as null, not string.Empty, until assigned or loaded; Equals and GetHashCode both
        /// handle a null prefix.
        /// </summary>
        private string mPrefix;
        private bool mIsNational;

        #endregion

        #region Properties

        /// <returns>System.Guid</returns>
        [PropertyMetadata("")]
        public override Guid ID
        {
            // Returns the base value unchanged; the override adds nothing but its PropertyMetadata
            // attribute.
            get { return base.ID; }
        }

        /// <returns>System.String</returns>
        [PropertyMetadata("")]
        public override string Name
        {
            get { return base.Name; }
        }

        /// <summary> A value of Guid.Empty is the default Value </summary>
        /// <returns>System.Guid</returns>
        [PropertyMetadata("FKCountry")]
        public Guid CountryRefId
        {
            get
            {
                return mCountryRefId;
            }
            set
            {
                // Passes the registered PropertyInfo rather than a name string, so change
                // notification refers to the CountryRefId registration.
                SetPropertyValue(ref mCountryRefId, value, Properties.CountryRefId);
            }
        }

        /// <summary> A value of string.Empty is the default Value </summary>
        /// <returns>System.String</returns>
        [PropertyMetadata("Prefix")]
        public string Prefix
        {
            get
            {
                return mPrefix;
            }
            set
            {
                SetPropertyValue(ref mPrefix, value, Properties.Prefix);
            }
        }

        /// <returns>System.Bool</returns>
        [PropertyMetadata("IsNational")]
        public bool IsNational
        {
            get { return mIsNational; }
            set { SetPropertyValue(ref mIsNational, value, Properties.IsNational); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Equality ignores ID, Name and IsNational, so a national and an international row with
        /// the same country and prefix text compare equal.
        /// </summary>
        public override bool Equals(object other)
        {
            var lOther = other as CountryDialingPrefix;

            if (lOther == null)
            {
                return false;
            }

            // When == holds for the pair, returns true without comparing fields.
            if (this == lOther)
            {
                return true;
            }

            // The static object.Equals handles nulls: two null prefixes are equal, and a null
            // prefix never equals a non-null one.
            return Equals(lOther.CountryRefId, CountryRefId)
                && Equals(Prefix, lOther.Prefix);
        }

        /// <summary>
        /// Uses the same two fields as Equals, so equal prefixes hash alike, with a null Prefix
        /// hashing as empty text; changing either field changes the hash, so don't mutate an
        /// instance while it is a key in a hash-based set or dictionary.
        /// </summary>
        public override int GetHashCode()
        {
            return (Prefix ?? string.Empty).GetHashCode()
                 ^ CountryRefId.GetHashCode();
        }

        #endregion

        #region Structure

        static CountryDialingPrefix()
        {
            // Sets the table before Initialize, matching Country's static setup.
            SetTableName("tblConfig_CountryPrefix");
            Properties.Initialize();
        }

        /// <summary>
        /// Internal, so code in this assembly, including Properties.Local, can create a blank
        /// prefix.
        /// </summary>
        internal CountryDialingPrefix() { }

        internal CountryDialingPrefix(Guid id) : base(id) { }

        #region Additional contructors

        public CountryDialingPrefix(IQueryResult aResult, bool aIsChild) : base(aResult, aIsChild) { }

        #endregion

        #endregion

        #region Essentials

        #region Save Related

        /// <summary>
        /// Example: prefix 00 yields the country Guid in its default hyphenated text, a bar, then
        /// 00, and the bar keeps the two parts apart in one string.
        /// </summary>
        protected override string[] ConstraintValues()
        {
            // Country and prefix together are the uniqueness constraint checked for this table.
            return new[] { TableName, CountryRefId + "|" + Prefix };
        }

        #region Load Related

        /// <summary>
        /// Reads only the three prefix-specific columns; nothing here loads the related Country.
        /// </summary>
        protected override void LoadFields(IQueryResult aQueryResult)
        {
            this.mCountryRefId = aQueryResult.GetField<Guid>(Properties.CountryRefId);
            this.mPrefix = aQueryResult.GetField<string>(Properties.Prefix);
            this.mIsNational = aQueryResult.GetField<bool>(Properties.IsNational);
        }

        #endregion

        /// <summary>
        /// Sends all three columns, including IsNational, as save parameters keyed by their
        /// PropertyInfo.
        /// </summary>
        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
            AddParamTo(aParams, Properties.CountryRefId, this.CountryRefId);
            AddParamTo(aParams, Properties.Prefix, this.Prefix);
            AddParamTo(aParams, Properties.IsNational, this.IsNational);
        }

        #endregion

        #endregion

        #endregion
    }

    /// <summary>
    /// Country.LoadFields builds one of these, adds a CountryRefId filter with Where and calls
    /// Load.
    /// </summary>
    [Serializable]
    public class CountryDialingPrefixCollection : EntityCollection<CountryDialingPrefixCollection, CountryDialingPrefix>
    {
        /// <summary>
        /// Hides the base Get to wrap an open reader through the private constructor.
        /// </summary>
        internal new static CountryDialingPrefixCollection Get(IDataReader aDataReader) { return new CountryDialingPrefixCollection(aDataReader); }

        public CountryDialingPrefixCollection() { }

        private CountryDialingPrefixCollection(IDataReader aDataReader) : base(aDataReader) { }

        protected override string TableName { get { return Entity<CountryDialingPrefix>.TableName; } }
    }
}
