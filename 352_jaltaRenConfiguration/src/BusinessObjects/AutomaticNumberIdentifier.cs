/*
 * Represents one ANI configuration record stored in the tblConfig_ANI table, with a digit-pattern
 * string and a site link, plus standard name, ID and audit fields. The static constructor sets the
 * table name and device type and then calls Properties.Initialize, whose first use runs the nested
 * Properties static constructor that registers every property. Loading a row goes through
 * LoadFields, and saving builds its parameters in AdditionalParams. Both read column names from
 * the registered property infos. Validation rules and the constraint key are supplied to the base
 * Entity through overrides.
 */
using Csla;
using Csla.Core;
using System;
using System.Collections.Generic;
using jaltaRen.Lookup;

namespace jaltaRen.Configuration.BusinessObjects
{
    /// <summary>
    /// Class that describes a single <see cref="DeviceTypes.ANI"/>
    /// </summary>
    [Serializable()]
    public class AutomaticNumberIdentifier : Entity<AutomaticNumberIdentifier>
    {
        /// <summary>
        /// Runs once per process, before the first use of the class. Initialize must come after
        /// SetTableName because touching Properties registers the property infos that the base
        /// Entity then uses.
        /// </summary>
        static AutomaticNumberIdentifier()
        {
            SetTableName("tblConfig_ANI");

            mDeviceType = DeviceTypes.ANI;

            Properties.Initialize();
        }


        #region Members
        /// <summary>
        /// Backing field for Ani. LoadFields writes it directly, while the Ani setter goes through
        /// SetPropertyValue.
        /// </summary>
        private string mAni;
        #endregion


        #region Constructors

        /// <summary>
        /// Private parameterless constructor, used by Properties.Local to get an instance whose
        /// FieldManager lists the registered properties.
        /// </summary>
        private AutomaticNumberIdentifier()
        {
        }
        internal AutomaticNumberIdentifier(Guid id)
            : base(id)
        {
        }
        public AutomaticNumberIdentifier( Reusable.IQueryResult aResult, bool aIsChild ) : base( aResult, aIsChild ) { }
        #endregion

        #region Properties

        /// <summary>
        /// The metadata name matches the registered FieldName "ANI", the column that LoadFields and
        /// AdditionalParams use.
        /// </summary>
        [PropertyMetadata("ANI")]
        public string Ani
        {
            get { return mAni; }
            set { SetPropertyValue(ref mAni, value, Properties.Ani); }
        }

        [PropertyMetadata("FKSite")]
        public override Guid SiteRefId
        {
            get { return base.SiteRefId; }
            set { base.SiteRefId = value; }
        }
        #endregion

        #region Implemenation

        /// <summary>
        /// The last argument of each rule is the CSLA rule priority, taken from
        /// Util.CommonRules.seq. The pattern rule and the length rule share the same priority.
        /// </summary>
        protected override void AddBusinessRules()
        {
            ValidationRules.AddRule(Util.CommonRules.StringRequired,
        new Csla.Validation.RuleArgs(Properties.Name.Name, Csla.Validation.RuleSeverity.Error)
        {
            Description = string.Format(jaltaRen.Configuration.BusinessObjects.Properties.Resources.Invalid_EmptyField, jaltaRen.Configuration.BusinessObjects.Properties.Resources.Name)
        }, (int)Util.CommonRules.seq.one);
            ValidationRules.AddRule(Util.CommonRules.StringRequired,
         new Csla.Validation.RuleArgs(Properties.Ani.Name, Csla.Validation.RuleSeverity.Error)
         {
             Description = String.Format(jaltaRen.Configuration.BusinessObjects.Properties.Resources.Invalid_EmptyField, jaltaRen.Configuration.BusinessObjects.Properties.Resources.AniField),
         }, (int)Util.CommonRules.seq.two);
            // Allows only digits and the characters X, ?, * and #, in any count. For example
            // "12#X" passes and "12-3" fails. An empty value also matches, so the earlier
            // StringRequired rule is what rejects it.
            ValidationRules.AddRule(Util.CommonRules.RegExMatch, new Util.CommonRules.RegExRuleArgs(Properties.Ani.Name, "^[\\dX?*#X]*$", Csla.Validation.RuleSeverity.Error, jaltaRen.Configuration.BusinessObjects.Properties.Resources.AniSymbolsError), (int)Util.CommonRules.seq.three);
            // StringMaxLength reads its limit from the "MaxLength" key in this dictionary, so a
            // 51-character ANI fails.
            var lDict = new Dictionary<string, object> { { "MaxLength", 50 } };
            ValidationRules.AddRule(Util.CommonRules.StringMaxLength, new Csla.Validation.DecoratedRuleArgs(Properties.Ani.Name, Csla.Validation.RuleSeverity.Error, lDict)
            {
                Description = jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorReportingMaxLength50
            }, (int)Util.CommonRules.seq.three);



        }

        /// <summary>
        /// The constraint key is the table name plus Ani, so Name and SiteRefId play no part in
        /// telling two ANI records apart here.
        /// </summary>
        protected override string[] ConstraintValues()
        {
            return new string[] { TableName, Ani };
        }

        /// <summary>
        /// Columns are looked up through the property infos' FieldName, "ANI" and "FKSite". Setting
        /// mAni directly skips SetPropertyValue, so loading does not raise its change handling.
        /// </summary>
        protected override void LoadFields(Reusable.IQueryResult aQueryResult)
        {
            mAni = aQueryResult.GetField<string>(Properties.Ani);
            SiteRefId = aQueryResult.GetField<Guid>(Properties.SiteRefId);
        }

        /// <summary>
        /// DigitsToFollow is always sent as 0 for an ANI record.
        /// </summary>
        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
            AddParamTo(aParams, Properties.Ani, Ani);
            AddParamTo(aParams, Properties.SiteRefId, SiteRefId);
            AddParamTo(aParams, "DigitsToFollow", (int)0);
            AddRedundantParams(aParams);
        #endregion
        }
        #region Property Definitions
        public static class Properties
        {
            /// <summary>
            /// Lazily creates one private instance the first time it is needed. GetAll reads the
            /// registered property list through it.
            /// </summary>
            static AutomaticNumberIdentifier Local { get { if (local == null) { lock (sync) { local = new AutomaticNumberIdentifier(); } } return local; } }
            private static AutomaticNumberIdentifier local = null;
            static IDictionary<string, IPropertyInfo> mPropInfoLookup = null;
            static object sync = new Object();
            static object lLookupSync = new Object();

            /// <summary>
            /// Each property maps a CSLA property name to a database column through FieldName. For
            /// example, ID maps to "Pkey" and Created maps to "CreatedOn".
            /// </summary>
            static Properties()
            {
                Ani = RegisterProperty(new PropertyInfo<string>("Ani", "Ani", string.Empty)
                {
                    FieldName = "ANI",
                    FieldType = typeof(string)
                });
                SiteRefId =
                    RegisterProperty(new PropertyInfo<Guid>("SiteRefId", jaltaRen.Configuration.BusinessObjects.Properties.Resources.SiteRefId, Guid.Empty)
                    {
                        FieldName = "FKSite",
                        FieldType = typeof(Guid)
                    });
                ID = RegisterProperty(new PropertyInfo<Guid>("ID", "ID", Guid.Empty)
                {
                    FieldName = "Pkey",
                    FieldType = typeof(Guid)
                });
                Name = RegisterProperty<string>(new PropertyInfo<string>("Name", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Name, string.Empty)
                {
                    FieldName = "Name",
                    FieldType = typeof(string)
                });
                Created =
        RegisterProperty(new PropertyInfo<DateTime>("Created", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Created, DateTime.MinValue)
        {
            FieldName = "CreatedOn",
            FieldType = typeof(DateTime)
        });
                LastModified = RegisterProperty(new PropertyInfo<DateTime>("LastModified", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModified, DateTime.MinValue)
                {
                    FieldName = "ModifiedOn",
                    FieldType = typeof(DateTime)
                });
                CreatedBy = RegisterProperty<string>(new PropertyInfo<string>("CreatedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.CreatedBy, string.Empty)
                {
                    FieldName = "CreatedBy",
                    FieldType = typeof(string)
                });
                LastModifiedBy = RegisterProperty<string>(new PropertyInfo<string>("LastModifiedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModifiedBy, string.Empty)
                {
                    FieldName = "ModifiedBy",
                    FieldType = typeof(string)
                });
            }

            /// <summary>
            /// Copies the Name and ID column names onto the generic base Entity's property infos.
            /// The base then reads and writes "Name" and "Pkey" for this type.
            /// </summary>
            internal static void Initialize()
            {
                Entity<AutomaticNumberIdentifier>.Properties.Name.FieldName = Name.FieldName;
                Entity<AutomaticNumberIdentifier>.Properties.ID.FieldName = ID.FieldName;
            }

            public static PropertyInfo<string> Ani;
            public static PropertyInfo<Guid> SiteRefId;
            public static PropertyInfo<Guid> ID;
            public static PropertyInfo<string> Name;
            public static PropertyInfo<DateTime> Created;
            public static PropertyInfo<DateTime> LastModified;
            public static PropertyInfo<string> CreatedBy;
            public static PropertyInfo<string> LastModifiedBy;

            /// <summary>
            /// Uses the Dictionary indexer, so an unregistered name throws KeyNotFoundException
            /// instead of returning null.
            /// </summary>
            public static IPropertyInfo GetBy(string propertyName)
            {
                return GetAll()[propertyName];
            }

            /// <summary>
            /// Builds the name-to-property map once, under lLookupSync, from the registered
            /// properties. Later calls return the same dictionary.
            /// </summary>
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                        Local.FieldManager.GetRegisteredProperties().ForEach((aInfo) => { mPropInfoLookup[aInfo.Name] = aInfo; });
                    }
                    return mPropInfoLookup;
                }
            }
        }
        #endregion
    }
}
