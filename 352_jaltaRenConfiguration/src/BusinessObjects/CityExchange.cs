/*
 * Defines a configuration entity for a city exchange that belongs to an area code, storing its
 * code, name, contact, flags and area reference in the tblConfig_CityExchange table. The nested
 * Properties class registers each property with its database column, and the static constructor
 * sets the table name and then maps the base Name and ID infos to those columns. Data comes in
 * through LoadFields from a query result and goes back out through AdditionalParams, and both are
 * keyed by the same property infos. The area link is kept as a Guid, with a lazily fetched
 * AreaCityCode cached beside it, and GetDigitPattern and GetQualifiedName build on that cache.
 */
using System;
using Csla;
using Csla.Core;
using Csla.Validation;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using System.Collections.Generic;

namespace jaltaRen.Configuration.BusinessObjects
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    [Serializable]
    public class CityExchange : Entity<CityExchange>, INamedDigitPattern
    {
        /// <summary>
        /// Touching Properties here runs its static constructor first, so Initialize sees
        /// registered infos and can copy the Name and ID column names ("Name" and "Pkey") onto the
        /// shared base infos.
        /// </summary>
        static CityExchange()
        {
            SetTableName("tblConfig_CityExchange");

            Properties.Initialize();
        }

        /// <summary>
        /// Returns a new blank instance built with the private constructor on each call, so callers
        /// never share one empty object.
        /// </summary>
        public static CityExchange EmptyCountry
        {
            get { return new CityExchange(); }
        }

        /// <summary>
        /// This is here since the static constructor can't get around the fact that a singleton instance needs to exist before the CityExchange.Name property info is accessed
        /// </summary>
        public static class Properties
        {
            #region Class Variables

            /// <summary>
            /// Instance used only to reach FieldManager in GetAll; Local creates it on first use.
            /// </summary>
            static CityExchange local;

            #region Property Info Instances

            #region Business Object Properties

            public static PropertyInfo<string> Code;
            public static PropertyInfo<bool> IsCity;
            public static PropertyInfo<bool> IsUserDefined;
            public static PropertyInfo<string> ContactName;
            public static PropertyInfo<Guid> AreaCityCodeRefId;
            public static PropertyInfo<bool> HideInReports;

            #endregion //Business Object Properties

            #region Shared Property Info's

            public static PropertyInfo<Guid> ID;
            public static PropertyInfo<string> Name;
            public static PropertyInfo<DateTime> Created;
            public static PropertyInfo<DateTime> LastModified;
            public static PropertyInfo<string> CreatedBy;
            public static PropertyInfo<string> LastModifiedBy;
            public static PropertyInfo<Guid> SiteRefId;

            #endregion //Shared Property Info's

            #endregion //Property Info Instances

            /// <summary>
            /// sync guards the creation of local, and lLookupSync guards the building of
            /// mPropInfoLookup.
            /// </summary>
            private static readonly object sync = new object();
            private static readonly object lLookupSync = new object();

            #endregion //Class Variables

            #region Methods

            #region Local Instantiation

            /// <summary>
            /// Creates the instance through the private constructor on first access and returns
            /// that same object afterwards.
            /// </summary>
            private static CityExchange Local
            {
                get
                {
                    if (local == null)
                        lock (sync)
                            local = new CityExchange();
                    return local;
                }
            }

            #endregion //Local Instantiation

            #region Initialize

            /// <summary>
            /// Called from CityExchange's static constructor; the infos it reads are already
            /// registered because this class's static constructor runs before any of its members
            /// are used.
            /// </summary>
            internal static void Initialize()
            {
                Entity<CityExchange>.Properties.Name.FieldName = Name.FieldName;
                Entity<CityExchange>.Properties.ID.FieldName = ID.FieldName;
            }

            #endregion //Initialize

            #region Static Constructor

            /// <summary>
            /// Each registration pairs the property name with a display label, a default and the
            /// database column in FieldName; for example Code maps to column CityExchangeCode and
            /// AreaCityCodeRefId maps to column FKAreaCode.
            /// </summary>
            static Properties()
            {
                #region Business Object Properties

                Code = RegisterProperty<string>(typeof(CityExchange), new PropertyInfo<string>("Code", Resources.CityExchangeCode, string.Empty) { FieldName = "CityExchangeCode", FieldType = typeof(string) });
                IsCity = RegisterProperty<bool>(typeof(CityExchange), new PropertyInfo<bool>("IsCity", "IsCity", false) { FieldName = "IsCity", FieldType = typeof(bool) });
                IsUserDefined = RegisterProperty<bool>(typeof(CityExchange), new PropertyInfo<bool>("IsUserDefined", "IsUserDefined", false) { FieldName = "UserDefined", FieldType = typeof(bool) });
                ContactName = RegisterProperty<string>(typeof(CityExchange), new PropertyInfo<string>("ContactName", Resources.ContactName, string.Empty) { FieldName = "ContactName", FieldType = typeof(string) });
                AreaCityCodeRefId = RegisterProperty<Guid>(typeof(CityExchange), new PropertyInfo<Guid>("AreaCityCodeRefId", "AreaCityCodeRefId", Guid.Empty) { FieldName = "FKAreaCode", FieldType = typeof(Guid) });
                HideInReports = RegisterProperty<bool>(typeof(CityExchange), new PropertyInfo<bool>("HideInReports", "HideInReports", false) {FieldName = "HideInReports", FieldType = typeof(bool)});

                #endregion //Business Object Properties

                #region Shared Property Info's

                ID = RegisterProperty<Guid>(typeof(CityExchange), new PropertyInfo<Guid>("ID", "ID", Guid.Empty) { FieldName = "Pkey", FieldType = typeof(Guid) });
                Name = RegisterProperty<string>(typeof(CityExchange), new PropertyInfo<string>("Name", Resources.Name, string.Empty) { FieldName = "Name", FieldType = typeof(string) });
                Created = RegisterProperty<DateTime>(typeof(CityExchange), new PropertyInfo<DateTime>("Created", Resources.Created, DateTime.MinValue) { FieldName = "CreatedOn", FieldType = typeof(DateTime) });
                LastModified = RegisterProperty<DateTime>(typeof(CityExchange), new PropertyInfo<DateTime>("LastModified", Resources.LastModified, DateTime.MinValue) { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });
                CreatedBy = RegisterProperty<string>(typeof(CityExchange), new PropertyInfo<string>("CreatedBy", Resources.CreatedBy, string.Empty) { FieldName = "CreatedBy", FieldType = typeof(string) });
                LastModifiedBy = RegisterProperty<string>(typeof(CityExchange), new PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, string.Empty) { FieldName = "ModifiedBy", FieldType = typeof(string) });
                SiteRefId = RegisterProperty<Guid>(typeof(CityExchange), new PropertyInfo<Guid>("SiteRefId", Resources.SiteRefId, Guid.Empty) { FieldName = "", FieldType = typeof(Guid) });

                #endregion //Shared Property Info's
            }

            #endregion //Static Constructor

            #region GetAll

            /// <summary>
            /// Gets all property infos for this. Does not include ones from base for security purposes.
            /// </summary>
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    // Built once on the first call and then reused, so properties registered later
                    // are not picked up; if two registered properties share a name, the later one
                    // overwrites the earlier entry.
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                        Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => mPropInfoLookup[aInfo.Name] = aInfo);
                    }
                }

                return mPropInfoLookup;
            }

            #endregion //GetAll

            #region GetBy

            /// <summary>
            /// Gets a propertyInfo on the business object. Does not return ones from the base business object for security purposes.
            /// </summary>
            /// <param name="propertyName">property name</param>
            /// <returns>The property info instance registered under the name</returns>
            public static IPropertyInfo GetBy(string propertyName)
            {
                // An unknown name makes the Dictionary indexer throw KeyNotFoundException rather
                // than return null.
                return GetAll()[propertyName];
            }

            private static IDictionary<string, IPropertyInfo> mPropInfoLookup;

            #endregion //GetBy

            #endregion //Methods
        }

        private bool m_isCity;
        private bool m_isUserDefined;
        private bool mHideInReports;
        //Object References
        [NotUndoable]
        private AreaCityCode m_areaCityCode;
        /// <summary>
        /// The only persisted link to the area; m_areaCityCode above is a cache that
        /// GetAreaCityCode rebuilds from this value, and it is left out of undo snapshots.
        /// </summary>
        private Guid m_areaCityCodeRefId = Guid.Empty;
        private string m_code = string.Empty;
        private string mContactName = string.Empty;

        /// <summary>
        /// Private, so blank instances come only from EmptyCountry and Properties.Local.
        /// </summary>
        private CityExchange() { /* require use of factory method */ }

        internal CityExchange(Guid id) : base(id) { }
        public CityExchange(IQueryResult aResult, bool aIsChild) : base(aResult, aIsChild) { }

        /// <summary>
        /// The column name in each metadata attribute matches the FieldName in the matching
        /// registration, here CityExchangeCode; keep the two in step.
        /// </summary>
        [PropertyMetadata("CityExchangeCode")]
        public string Code
        {
            get { return m_code; }
            set { SetPropertyValue(ref m_code, value, Properties.Code); }
        }

        [PropertyMetadata("IsCity")]
        public bool IsCity
        {
            get { return m_isCity; }
            set { SetPropertyValue(ref m_isCity, value, Properties.IsCity); }
        }

        [PropertyMetadata("UserDefined")]
        public bool IsUserDefined
        {
            get { return m_isUserDefined; }
            set { SetPropertyValue(ref m_isUserDefined, value, Properties.IsUserDefined); }
        }

        [PropertyMetadata("ContactName")]
        public string ContactName
        {
            get { return mContactName; }
            set { SetPropertyValue(ref mContactName, value, Properties.ContactName); }
        }


        [PropertyMetadata("FKAreaCode")]
        public Guid AreaCityCodeRefId
        {
            get { return m_areaCityCodeRefId; }
            set { SetPropertyValue(ref m_areaCityCodeRefId, value, Properties.AreaCityCodeRefId); }
        }

        [PropertyMetadata("HideInReports")]
        public bool HideInReports
        {
            get { return mHideInReports; }
            // Unlike the other setters, this passes the property name as a string array instead of
            // Properties.HideInReports.
            set { SetPropertyValue(ref mHideInReports, value, new[] { "HideInReports" }); }
        }
        
        /// <summary>
        /// Clears the cache and returns null when no area is set; otherwise it fetches through
        /// AreaCityCode.GetByID only when nothing is cached or the cached ID differs from the
        /// reference, for example after AreaCityCodeRefId was assigned a different Guid directly.
        /// </summary>
        public AreaCityCode GetAreaCityCode()
        {
            if (m_areaCityCodeRefId == Guid.Empty)
                m_areaCityCode = null;
            else if ((m_areaCityCode == null) || (m_areaCityCode.ID != m_areaCityCodeRefId))
                m_areaCityCode = AreaCityCode.GetByID(m_areaCityCodeRefId);

            return m_areaCityCode;
        }

        /// <summary>
        /// Sets the cache first and then the reference through the AreaCityCodeRefId property, so
        /// the change goes through SetPropertyValue; passing null stores Guid.Empty.
        /// </summary>
        public void SetAreaCityCode(AreaCityCode value)
        {
            if (m_areaCityCode != value)
            {
                m_areaCityCode = value;
                AreaCityCodeRefId = (m_areaCityCode == null) ? Guid.Empty : m_areaCityCode.ID;
            }
        }

        // Returns AreaCityCode Pattern followed by the exchange Code
        public string GetDigitPattern()
        {
            // With area pattern "555" and Code "12" the result is "55512"; with no area set the
            // result is empty whatever Code holds.
            var areaCityCode = GetAreaCityCode();
            return areaCityCode != null ? areaCityCode.GetDigitPattern() + Code : string.Empty;
        }

        public string GetQualifiedName()
        {
            // The area is loaded before the checks below, even when an early return leaves it
            // unused.
            AreaCityCode aAreaCityCode = GetAreaCityCode();

            // Order of precedence: a hidden exchange returns a fixed string, then a non-blank
            // ContactName replaces the name, and only otherwise is the name qualified by the area.
            if (this.HideInReports)
            {
                return "0000000000";
            }
            if (!string.IsNullOrWhiteSpace(this.ContactName))
            {
                return this.ContactName;
            }

            // With Name "North" and an area whose qualified name is "East", this yields
            // "North,East"; with no area it returns an empty string, not the bare Name.
            return aAreaCityCode != null ? string.Format("{0},{1}", Name, aAreaCityCode.GetQualifiedName()) : string.Empty;
        }

        protected override void AddBusinessRules()
        {
            // Both rules are errors with priority 1: Name must be non-empty, and AreaCityCodeRefId
            // must not be Guid.Empty, so an exchange cannot be valid without an area.
            var myAreaCityCodeMessageData = new RuleArgs("Name", RuleSeverity.Error) { Description = string.Format(Resources.Invalid_EmptyField, Resources.Name) };
            ValidationRules.AddRule(Util.CommonRules.StringRequired, myAreaCityCodeMessageData, 1);

            var myAreaCityCodeRefIdMessageData = new RuleArgs("AreaCityCodeRefId", RuleSeverity.Error) { Description = string.Format(Resources.Invalid_NotSelected, Resources.CityExchange) };
            ValidationRules.AddRule(Util.CommonRules.EmptyGuidValdation, myAreaCityCodeRefIdMessageData, 1);
        }

        protected override string[] ConstraintValues()
        {
            // Only the table name and Name form the constraint values, so ID, Code and area play
            // no part; two exchanges with the same name in this table give identical values.
            return new[] { TableName, Name };
        }

        protected override void LoadFields(IQueryResult aQueryResult)
        {
            // Assigns the backing fields directly instead of calling the setters, so loading does
            // not go through SetPropertyValue; each read uses the same infos, and so the same
            // columns, as AdditionalParams.
            m_code = aQueryResult.GetField<string>(Properties.Code);
            m_areaCityCodeRefId = aQueryResult.GetField<Guid>(Properties.AreaCityCodeRefId);
            m_isCity = aQueryResult.GetField<bool>(Properties.IsCity);
            m_isUserDefined = aQueryResult.GetField<bool>(Properties.IsUserDefined);
            mContactName = aQueryResult.GetField<string>(Properties.ContactName);
            mHideInReports = aQueryResult.GetField<bool>(Properties.HideInReports);
        }

        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
            // Lists the same six properties as LoadFields; a new persisted property needs a
            // registration, a load line and a parameter line.
            AddParamTo(aParams, Properties.Code, Code);
            AddParamTo(aParams, Properties.AreaCityCodeRefId, AreaCityCodeRefId);
            AddParamTo(aParams, Properties.IsCity, IsCity);
            AddParamTo(aParams, Properties.IsUserDefined, IsUserDefined);
            AddParamTo(aParams, Properties.ContactName, ContactName);
            AddParamTo(aParams, Properties.HideInReports, HideInReports);
        }
    }
}
