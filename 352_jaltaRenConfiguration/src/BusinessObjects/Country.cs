/*
 * Models a country configuration row in tblConfig_Country, holding a country code, a link to a
 * region and two lists of dialing prefixes. A static constructor sets the table name and copies
 * the Name and ID column mappings onto the base entity's properties before Country is first used.
 * Loading from a query result fills the code and region key. It then queries this country's
 * CountryDialingPrefix rows and splits them into national and international lists, sorted longest
 * first. GetRegion fetches and caches the linked Region, and saves send the code and region key as
 * extra parameters. Validation requires a name, a code and a region.
 */
namespace jaltaRen.Configuration.BusinessObjects {
    using System;
    using System.Collections.Generic;
    using System.Data;

    using Csla;
    using Csla.Core;
    using Csla.Validation;

    using jaltaRen.Configuration.BusinessObjects.Properties;
    using jaltaRen.Configuration.BusinessObjects.Reusable;
    using jaltaRen.Configuration.BusinessObjects.Util;

    [Serializable]
    public class Country : Entity<Country>, INamedDigitPattern {
        #region Declarations

        #region Statics

        #region PropertyInfo Subclass

        /// <summary>
        /// Registers each Country property with CSLA, pairing a display name, a default and its
        /// database column in FieldName; LoadFields and AdditionalParams read and write columns
        /// through these objects.
        /// </summary>
        public static class Properties {

            /// <summary>
            /// Instance kept only so its FieldManager can list the registered properties for
            /// GetAll.
            /// </summary>
            private static Country local;
            /// <summary>
            /// Name-to-PropertyInfo cache, built on the first GetAll call and shared by every later
            /// caller.
            /// </summary>
            private static IDictionary<string, IPropertyInfo> mPropInfoLookup;

            #region Definitions

            #region PropertyInfo

            public static readonly PropertyInfo<string> CountryCode = RegisterProperty<string>(typeof(Country),
                new PropertyInfo<string>("CountryCode", Resources.CountryCode, string.Empty,
                                         Csla.RelationshipTypes.Child) {
                                             FieldName = @"CountryCode",
                                             FieldType = typeof(string)
                                         });

            /// <summary>
            /// Property name and column differ here (RegionRefId versus FKRegion), so a lookup by
            /// one will not find the other.
            /// </summary>
            public static readonly PropertyInfo<Guid> RegionRefId = RegisterProperty<Guid>(typeof(Country),
                new PropertyInfo<Guid>("RegionRefId", "RegionRefId", Guid.Empty, Csla.RelationshipTypes.Child) {
                    FieldName = @"FKRegion",
                    FieldType = typeof(Guid)
                });

            public static readonly PropertyInfo<Guid> ID = RegisterProperty<Guid>(typeof(Country),
                new PropertyInfo<Guid>("ID", "ID", Guid.Empty, Csla.RelationshipTypes.Child) {
                    FieldName = @"Pkey",
                    FieldType = typeof(Guid)
                });

            public static readonly PropertyInfo<string> Name = RegisterProperty<string>(typeof(Country),
                new PropertyInfo<string>("Name", Resources.Name, string.Empty,
                                         Csla.RelationshipTypes.Child) {
                                             FieldName = @"Name",
                                             FieldType = typeof(string)
                                         });

            public static readonly PropertyInfo<DateTime> Created = RegisterProperty<DateTime>(typeof(Country),
                new PropertyInfo<DateTime>("Created", Resources.Created, new DateTime(),
                                         Csla.RelationshipTypes.Child) {
                                             FieldName = @"CreatedOn",
                                             FieldType = typeof(DateTime)
                                         });

            public static readonly PropertyInfo<DateTime> LastModified = RegisterProperty<DateTime>(typeof(Country),
                new PropertyInfo<DateTime>("LastModified", Resources.LastModified, new DateTime(),
                                         Csla.RelationshipTypes.Child) {
                                             FieldName = @"ModifiedOn",
                                             FieldType = typeof(DateTime)
                                         });

            public static readonly PropertyInfo<string> CreatedBy = RegisterProperty<string>(typeof(Country),
                new PropertyInfo<string>("CreatedBy", Resources.CreatedBy, string.Empty,
                                         Csla.RelationshipTypes.Child) {
                                             FieldName = @"CreatedBy",
                                             FieldType = typeof(string)
                                         });

            public static readonly PropertyInfo<string> LastModifiedBy = RegisterProperty<string>(typeof(Country),
                new PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, string.Empty,
                                         Csla.RelationshipTypes.Child) {
                                             FieldName = @"ModifiedBy",
                                             FieldType = typeof(string)
                                         });

            public static readonly PropertyInfo<Guid> SiteRefId = RegisterProperty<Guid>(typeof(Country),
                new PropertyInfo<Guid>("SiteRefId", Resources.SiteRefId, Guid.Empty, Csla.RelationshipTypes.Child) {
                    FieldName = @"",
                    FieldType = typeof(Guid)
                });

            #endregion

            #endregion

            #region Essentials

            #region Local

            private static Country Local {
                get {
                    // Ask for not having to check for null every time
                    if (local == null) {
                        lock (sync) {
                            local = new Country();
                        }
                    }

                    return local;
                }
            }

            #endregion

            /// <summary>
            /// Called from Country's static constructor; afterwards
            /// Entity&lt;Country&gt;.Properties.ID.FieldName is Pkey and Name's is Name, so code
            /// working through the base properties uses this table's columns.
            /// </summary>
            internal static void Initialize() {
                // Subclass mappings from superclass
                Entity<Country>.Properties.Name.FieldName = Country.Properties.Name.FieldName;
                Entity<Country>.Properties.ID.FieldName = Country.Properties.ID.FieldName;
            }

            #endregion

            #region Lookup

            /// <summary>
            /// Retrieve the given propertyInfo (from the CountryProperties subclass)
            /// by the name found in the database association schemas
            /// </summary>
            /// <param name="propertyName"> the propertyname to retrieve </param>
            /// <returns> IPropertyInfo if found the entity wrapping the given propertyname</returns>
            public static IPropertyInfo GetBy(string propertyName) {
                // Uses the dictionary indexer, so an unregistered name throws KeyNotFoundException
                // instead of returning null; keys are property names such as RegionRefId, not
                // columns such as FKRegion.
                return GetAll()[propertyName];
            }

            /// <summary>
            /// Returns the lookup of all Country-related propertyInfos, containing
            /// the names as they are found in the database association schemas
            /// </summary>
            /// <returns>dictionary of <name, propertyInfo> pairs </returns>
            public static IDictionary<string, IPropertyInfo> GetAll() {
                // Only one thread builds the dictionary under this lock; if two registered
                // properties shared a Name, the later one would overwrite the earlier.
                lock (lLookupSync) {
                    if (mPropInfoLookup == null) {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                        Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => mPropInfoLookup[aInfo.Name] = aInfo);
                    }
                }

                // Returns the cached dictionary itself, so changes a caller makes to it are seen
                // by every later lookup.
                return mPropInfoLookup;
            }

            #endregion
        }

        #endregion

        #region Lock Object

        /// <summary>
        /// Declared on Country and reached from the nested Properties class: sync guards creating
        /// Local, lLookupSync guards building the lookup.
        /// </summary>
        private static object sync = new object();
        private static object lLookupSync = new object();

        #endregion

        #endregion

        #endregion

        #region Instance members

        #region Fields

        private string m_countryCode = string.Empty;
        private Guid mRegionRefId;
        /// <summary>
        /// Both prefix lists are assigned only in LoadFields; until then their properties return
        /// null.
        /// </summary>
        private List<string> mNationalDialingPrefixes;
        private List<string> mInternationalDialingPrefixes;

        /// <summary>
        /// Left out of CSLA undo snapshots, so an undo can restore RegionRefId without this cache;
        /// GetRegion compares IDs and refetches on mismatch.
        /// </summary>
        [NotUndoable]
        private Region mRegion;

        #endregion

        #region Properties

        /// <summary> A value of string.Empty is the default Value </summary>
        /// <returns>System.String</returns>
        [PropertyMetadata("CountryCode")]
        public string CountryCode {
            get {
                return m_countryCode;
            }
            set {
                // Only a real change calls PropertyHasChanged, so assigning the same code neither
                // marks the object dirty nor reruns its rules.
                if (m_countryCode != value) {
                    m_countryCode = value;
                    PropertyHasChanged("CountryCode");
                }
            }
        }

        /// <returns>System.Guid</returns>
        [PropertyMetadata("FKRegion")]
        public Guid RegionRefId
        {
            get
            {
                return mRegionRefId;
            }
            set
            {
                SetPropertyValue(ref mRegionRefId, value, "RegionRefId");
            }
        }

        public List<string> NationalDialingPrefixes
        {
            // Returns the live list; edits to it change this country's in-memory prefixes without
            // marking the object dirty.
            get { return mNationalDialingPrefixes; }
        }

        public List<string> InternationalDialingPrefixes
        {
            get { return mInternationalDialingPrefixes; }
        }

        #endregion

        #region Methods

        public string GetDigitPattern() {
            return this.CountryCode;
        }

        /// <summary>
        /// With no region this returns the country's own Name; with a region it returns that
        /// region's GetQualifiedName result instead.
        /// </summary>
        public string GetQualifiedName() {
            var region = this.GetRegion();

            return region == null
                       ? this.Name
                       : region.GetQualifiedName();
        }

        public Region GetRegion() {
            // An empty key clears the cache and returns null without fetching.
            if (this.RegionRefId == Guid.Empty) {
                this.mRegion = null;
            }
            else if (this.mRegion == null || this.mRegion.ID != this.RegionRefId) {
                this.mRegion = Entity<Region>.GetByID(this.RegionRefId);
            }

            return this.mRegion;
        }

        public void SetRegion(Region aRegion) {
            // A null argument always enters, so SetRegion(null) resets RegionRefId to Guid.Empty;
            // a non-null region already cached by reference is left untouched.
            if (mRegion != aRegion || aRegion == null) {
                this.mRegion = aRegion;
                // Going through the RegionRefId setter keeps change tracking and validation in
                // step with the cached object.
                this.RegionRefId = mRegion == null
                                        ? Guid.Empty
                                        : mRegion.ID;
            }
        }

        #endregion

        #region Structure

        /// <summary>
        /// Runs once before Country is first used; the table set here is what TableName gives
        /// CountryCollection and ConstraintValues.
        /// </summary>
        static Country() {
            SetTableName("tblConfig_Country");
            Properties.Initialize();
        }

        internal Country(Guid id) : base(id) { }

        #region Additional contructors

        public Country(IQueryResult aResult, bool aIsChild) : base(aResult, aIsChild) { }

        #endregion

        #endregion

        #region Essentials

        #region Save Related

        /// <summary>
        /// Priority 1 rules require non-empty Name and CountryCode, with messages built from
        /// Invalid_EmptyField; the region rule sits at priority 2 and fails while RegionRefId is
        /// Guid.Empty.
        /// </summary>
        protected override void AddBusinessRules() {
            RuleArgs lNameRule = new RuleArgs("Name", RuleSeverity.Error);
            lNameRule.Description = string.Format(Resources.Invalid_EmptyField, Resources.Name);
            ValidationRules.AddRule(Util.CommonRules.StringRequired, lNameRule, 1);

            RuleArgs lCountryCodeRule = new RuleArgs("CountryCode", RuleSeverity.Error);
            lCountryCodeRule.Description = string.Format(Resources.Invalid_EmptyField, Resources.CountryCode);
            ValidationRules.AddRule(Util.CommonRules.StringRequired, lCountryCodeRule, 1);

            ValidationRules.AddRule<Country, RuleArgs>(ValidateRegionRefId,
                                                       new RuleArgs("RegionRefId", RuleSeverity.Error,
                                                                    Resources.ErrorRegionRefId), 2);
        }

        /// <summary>
        /// Table name plus Name are the constraint values, so Name rather than CountryCode is what
        /// the base treats as the per-table key.
        /// </summary>
        protected override string[] ConstraintValues() {
            return new[] { TableName, Name };
        }

        protected override void LoadFields(IQueryResult aQueryResult) {
            this.m_countryCode = aQueryResult.GetField<string>(Properties.CountryCode);
            this.mRegionRefId = aQueryResult.GetField<Guid>(Properties.RegionRefId);

            // Runs a second query for each loaded country, selecting prefix rows whose FKCountry
            // equals this.ID, so ID must already hold the loaded key here.
            var lCollection = new CountryDialingPrefixCollection().Where(CountryDialingPrefix.Properties.CountryRefId, this.ID).Load();

            // Fresh lists replace any from an earlier load instead of appending to them.
            this.mNationalDialingPrefixes = new List<string>();
            this.mInternationalDialingPrefixes = new List<string>();

            foreach (var lPrefix in lCollection)
            {
                // Each prefix row lands in exactly one list, chosen by its IsNational flag.
                var lList = lPrefix.IsNational
                                ? this.mNationalDialingPrefixes
                                : this.mInternationalDialingPrefixes;

                lList.Add(lPrefix.Prefix);
            }

            // Example: 00, 0011 and 011 sort to 0011, 011, 00; prefixes of equal length keep no
            // guaranteed order, since List.Sort is not stable.
            this.mNationalDialingPrefixes.Sort(ByLength);
            this.mInternationalDialingPrefixes.Sort(ByLength);
        }

        /// <summary>
        /// Only the two Country-specific columns are added; the prefix lists are not saved by
        /// Country.
        /// </summary>
        protected override void AdditionalParams(IDictionary<string, object> aParams) {
            AddParamTo(aParams, Properties.CountryCode, this.CountryCode);
            AddParamTo(aParams, Properties.RegionRefId, this.RegionRefId);
        }

        /// <summary>
        /// Compares the second length against the first, reversing normal order so longer strings
        /// come first; expects non-null strings.
        /// </summary>
        private static int ByLength(string aCode1, string aCode2)
        {
            return aCode2.Length.CompareTo(aCode1.Length);
        }

        /// <summary>
        /// Rule delegate at priority 2; returning false records the ErrorRegionRefId message as a
        /// broken rule.
        /// </summary>
        private static bool ValidateRegionRefId(Country aObj, RuleArgs aArgs)
        {
            return aObj.RegionRefId != Guid.Empty;
        }

        #endregion

        #endregion

        #region Casting

        #region Static

        /// <summary>
        /// Every read builds a fresh unsaved instance, so two reads never return the same object.
        /// </summary>
        public static Country EmptyCountry {
            get { return new Country(); }
        }

        #endregion

        #region Create Instance

        #region default

        /// <summary>
        /// Private, so outside code gets a blank Country only through EmptyCountry;
        /// Properties.Local also uses it.
        /// </summary>
        private Country() { }

        #endregion

        #endregion

        #endregion

        #endregion
    }


    /// <summary>
    /// List type whose TableName comes from Entity&lt;Country&gt;, i.e. the table set by Country's
    /// static constructor.
    /// </summary>
    [Serializable]
    public class CountryCollection : EntityCollection<CountryCollection, Country> {
        /// <summary>
        /// Hides the base Get, building a CountryCollection from an open reader through the private
        /// constructor.
        /// </summary>
        internal new static CountryCollection Get(IDataReader aDataReader) { return new CountryCollection(aDataReader); }

        public CountryCollection() { }

        private CountryCollection(IDataReader aDataReader) : base(aDataReader) { }

        protected override string TableName { get { return Entity<Country>.TableName; } }
    }
}
