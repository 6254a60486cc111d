/*
 * Defines a make-busy reason: a named reason with a numeric reporting code, a site reference and
 * audit fields, stored in one configuration table. It validates the reporting code: user codes
 * must be digits from 1 to 99 and unique across stored rows, while the fixed system codes "-4" to
 * "0" skip the numeric and range checks. It also limits writes so that saved system rows cannot be
 * edited. The static constructor sets the table and device type and then links the nested
 * Properties registrations to the generic base, so that class must be set up before any instance
 * is used.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Csla;
using System.Resources;
using Csla.Validation;
using jaltaRen.Configuration.BusinessObjects.Commands.QuickSetup;
using jaltaRen.Configuration.BusinessObjects.Messages;
using jaltaRen.Configuration.BusinessObjects.QuickSetup;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Lookup;
using CommonRules = jaltaRen.Configuration.BusinessObjects.Util.CommonRules;

namespace jaltaRen.Configuration.BusinessObjects
{
    using jaltaRen.Configuration.Properties;
    [Serializable]
    public class MakeBusyReason : Entity<MakeBusyReason>, IReportingEntity
    {
        /// <summary>
        /// Used only by the Name getter to translate stored names on read.
        /// </summary>
        private static readonly ResourceManager mResources;

        /// <summary>
        /// Properties.Initialize runs after the table name and device type are set; it reads the
        /// nested class's registered infos, which triggers their static initialization at that
        /// point.
        /// </summary>
        static MakeBusyReason() 
        {
            mResources = Resources.ResourceManager;

            SetTableName("tblConfig_MakeBusyReasonCode");
            mDeviceType = DeviceTypes.MakeBusyReasonCode;

            Properties.Initialize();
        }

        /// <summary>
        /// User-defined codes must fall between 1 and 99 inclusive; codes in mSystemMakeBusyCodes
        /// and objects with CreatingDefault set are exempt from the range and numeric rules.
        /// </summary>
        private const int mSmallestAllowedMakeBusyReasonCode = 1;
        private const int mLargestestAllowedMakeBusyReasonCode = 99;

        /// <summary>
        /// This contains all the make busy reason codes that the system uses. 
        /// These codes are fixed. Do not remove a code from here because DB has 
        /// makebusy codes that uses it.
        /// </summary>
        private static readonly string[] mSystemMakeBusyCodes = new string[]
        {
            "-4",
            "-3",
            "-2",
            "-1",
            "0"
        };

        #region Public Static Properties

        /// <summary>
        /// Each access builds a new, unsaved instance, so two callers never share one object.
        /// </summary>
        public static MakeBusyReason EmptyMakeBusyReason => new MakeBusyReason();

        #endregion

        #region Constructors

        private MakeBusyReason() { }

        internal MakeBusyReason(Guid id) : base(id) { }

        public MakeBusyReason(IQueryResult aResult, bool aIsChild)
            : base(aResult, aIsChild) { }
        #endregion

        // This is a means to work around convention driven validation rules
        // which assume numbers need a specific length, names need some other length
        public bool CreatingDefault { get; set; }

        private string mReporting;

        [PropertyMetadata("Reporting")]
        public string Reporting
        {
            get { return mReporting; }
            // Writes go through SetPropertyValue keyed by Properties.Reporting; LoadFields writes
            // mReporting directly instead.
            set { SetPropertyValue(ref mReporting, value, Properties.Reporting); }
        }

        /// <summary>
        /// This is a convenience method for determining if a specific 
        /// MakeBusyReason is a system reason, judged by its reporting code.
        /// This is most useful for determining if a row
        /// can be updated or removed in Configuration.
        /// </summary>
        /// <returns>false if a user defined make busy reason</returns>
        public bool IsSystemReasonCode()
        {
            // This is an exact string match, so "-2" counts as a system code but "-02" or "00" do
            // not, and a null Reporting returns false.
            return mSystemMakeBusyCodes.Contains(Reporting);
        }

        [PropertyMetadata("Name")]
        public override string Name
        {
            // The stored base name is translated through this class's resource manager on every
            // read; the setter stores an empty string in place of null.
            get { return ResourceUtil.GetTranslatedString(mResources, base.Name); }
            set { base.Name = value ?? string.Empty; }
        }

        [PropertyMetadata("FKSite")]
        public override Guid SiteRefId
        {
            get { return base.SiteRefId; }
            set { base.SiteRefId = value; }
        }

        /// <summary>
        /// All six rules use priority 1. Name and Reporting are required, and Reporting must also
        /// be digits, unique, at least 1 and at most 99, apart from the exemptions checked inside
        /// each rule.
        /// </summary>
        protected override void AddBusinessRules()
        {
            ValidationRules.AddRule(CommonRules.StringRequired,
                new RuleArgs(Properties.Name) { Description = string.Format(jaltaRen.Configuration.BusinessObjects.Properties.Resources.Invalid_EmptyField, jaltaRen.Configuration.BusinessObjects.Properties.Resources.Name) }, 1);

            ValidationRules.AddRule(CommonRules.StringRequired,
                new RuleArgs(Properties.Reporting) { Description = string.Format(jaltaRen.Configuration.BusinessObjects.Properties.Resources.Invalid_EmptyField, jaltaRen.Configuration.BusinessObjects.Properties.Resources.Reporting) }, 1);

            ValidationRules.AddRule<MakeBusyReason, RuleArgs>(IsNumericMakeBusyReasonCode,
                new RuleArgs(Properties.Reporting) { Description = jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorReportingNumberOnlyDigits }, 1);

            ValidationRules.AddRule<MakeBusyReason, RuleArgs>(UniqueMakeBusyReportingNumber,
                new RuleArgs(Properties.Reporting) { Description = jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorMakeBusyCodeNotUnique }, 1);

            ValidationRules.AddRule<MakeBusyReason, RuleArgs>(IsMakeBusyReasonCodeTooLow,
                new RuleArgs(Properties.Reporting) {Description = jaltaRen.Configuration.BusinessObjects.Properties.Resources.Invalid_ReportingNumberTooLow}, 1);

            ValidationRules.AddRule<MakeBusyReason, RuleArgs>(IsMakeBusyReasonCodeTooHigh,
                new RuleArgs(Properties.Reporting) { Description = jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorReportingMaxLength2}, 1);
        }

        /// <summary>
        /// The short-circuit means a system code such as "-3", or any value while CreatingDefault
        /// is set, passes without the NumberOnly pattern being consulted.
        /// </summary>
        private static bool IsNumericMakeBusyReasonCode(MakeBusyReason entity, RuleArgs args)
        {
            bool lRes = entity.IsSystemReasonCode() || entity.CreatingDefault ||
                CommonRules.RegExMatch(entity, new CommonRules.RegExRuleArgs(Properties.Reporting.Name, CommonRules.RegExPatterns.NumberOnly));

            return lRes;
        }

        /// <summary>
        /// Each time this rule runs it loads every stored reason whose Reporting equals this one's,
        /// and it fails if any of them has a different ID. The entity's own saved row is ignored,
        /// and no match counts as unique. For example, editing row A to "12" while row B already
        /// holds "12" returns false.
        /// </summary>
        private static bool UniqueMakeBusyReportingNumber(MakeBusyReason entity, RuleArgs args)
        {
            var lCodes = new MakeBusyReasonCollection()
	                .Where(Properties.Reporting, entity.Reporting)
                    .Load();

	        return !lCodes.Any(code => code.ID != entity.ID);
        }

        /// <summary>
        /// Traces: "150" parses and is over 99, so it fails; "99" passes; "abc" and "" fail to
        /// parse and are not all digits, so they pass here and are left to the numeric and required
        /// rules; "99999999999" overflows int and is all digits, so it fails.
        /// </summary>
        private static bool IsMakeBusyReasonCodeTooHigh(MakeBusyReason entity, RuleArgs args)
        {
            bool lRes = true;
            if (entity.IsSystemReasonCode() || entity.CreatingDefault)
            {
                lRes = true;
            }
            else
            {
                int lNumber;
                if (int.TryParse(entity.Reporting, out lNumber))
                {
                    if (lNumber > mLargestestAllowedMakeBusyReasonCode)
                    {
                        lRes = false;
                    }
                }
                else if (!string.IsNullOrEmpty(entity.Reporting) && entity.Reporting.All(c => c >= '0' && c <= '9'))
                {
                    // Digits that overflow an int are above the allowed range.
                    lRes = false;
                }
            }

            return lRes;
        }

        /// <summary>
        /// Traces: "00" is not a system code and parses to 0, so it fails; "-5" parses to -5 and
        /// fails; "0" is a system code, so it passes; "1" passes.
        /// </summary>
        private static bool IsMakeBusyReasonCodeTooLow(MakeBusyReason entity, RuleArgs args)
        {
            bool lRes = true;

            if (entity.IsSystemReasonCode() || entity.CreatingDefault)
            {
                lRes = true;
            }
            else
            {
                int lNumber;
                // Same as the high check: unparsable text passes here and overflowing digits also
                // fail to parse, so they pass this rule and are rejected by the high check.
                if (int.TryParse(entity.Reporting, out lNumber))
                {
                    if (lNumber < mSmallestAllowedMakeBusyReasonCode)
                    {
                        lRes = false;
                    }
                }
            }

            return lRes;
        }

        /// <summary>
        /// Supplies the table name together with the current Name, which is the translated value
        /// from the getter, to the base class.
        /// </summary>
        protected override string[] ConstraintValues()
        {
            return new[] { TableName, Name };
        }

        /// <summary>
        /// Reporting is assigned straight to its backing field, while SiteRefId goes through the
        /// overridden setter, which forwards to the base.
        /// </summary>
        protected override void LoadFields(IQueryResult queryResult)
        {
            mReporting = queryResult.GetField(Properties.Reporting);
            SiteRefId = queryResult.GetField(Properties.SiteRefId);
        }

        /// <summary>
        /// Reporting and SiteRefId are added under their registered infos before the base adds its
        /// redundant parameters.
        /// </summary>
        protected override void AdditionalParams(IDictionary<string, object> parameters)
        {
            AddParamTo(parameters, Properties.Reporting, Reporting);
            AddParamTo(parameters, Properties.SiteRefId, SiteRefId);

            AddRedundantParams(parameters);
        }

        /// <summary>
        /// This is here because we don't want to make make busy reason codes sharable
        /// You cannot share reason codes between src and dest
        /// </summary>
        public override IEntity Copy()
        {
            // Copying a row with Reporting "-1" yields a copy whose Reporting is "", which the
            // required rule on Reporting flags until a new code is entered. Other codes are left
            // as base.Copy produced them.
            MakeBusyReason lMb = ( MakeBusyReason )base.Copy();
            if ( lMb.IsSystemReasonCode() )
            {
                lMb.Reporting = "";
            }

            return lMb;
        }

        protected override void AddCanWriteRules()
        {
            base.AddCanWriteRules();
            // Reporting, Name and the "MakeBusyReasonName" key are writable only while the
            // predicate holds. For example, a saved row with Reporting "-4" is locked, but a new
            // object with that code is not.
            AddCanWriteRule(
                Properties.Reporting, IsSystemCodeFunc());

            AddCanWriteRule(Properties.Name, IsSystemCodeFunc());

            AddCanWriteRule("MakeBusyReasonName", IsSystemCodeFunc());
        }

        private static RuleHandler<MakeBusyReason, RuleArgs> IsSystemCodeFunc()
        {
            // IsNew is tested first, so any unsaved object is writable whatever its code.
            return (makeBusyReason,args) => makeBusyReason.IsNew || !makeBusyReason.IsSystemReasonCode();
        }

        #region Properties Class
        /// <summary>
        /// Holds the CSLA property registrations, whose FieldName maps each property to its column
        /// (SiteRefId to "FKSite", ID to "Pkey", Created to "CreatedOn", LastModified to
        /// "ModifiedOn"), and a name-to-info lookup.
        /// </summary>
        public static class Properties
        {
            /// <summary>
            /// A lazily created instance, used only by GetAll to reach the FieldManager's
            /// registered properties.
            /// </summary>
            private static MakeBusyReason Local
            {
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new MakeBusyReason();
                        }
                    }
                    return local;
                }
            }
            /// <summary>
            /// Copies this class's column names for Name ("Name") and ID ("Pkey") onto the generic
            /// Entity base's property infos.
            /// </summary>
            internal static void Initialize()
            {
                jaltaRen.Configuration.BusinessObjects.Entity<jaltaRen.Configuration.BusinessObjects.MakeBusyReason>.Properties.Name.FieldName = Name.FieldName;
                jaltaRen.Configuration.BusinessObjects.Entity<jaltaRen.Configuration.BusinessObjects.MakeBusyReason>.Properties.ID.FieldName = ID.FieldName;
            }
            public static Csla.PropertyInfo<System.String> Reporting = Csla.Core.BusinessBase.RegisterProperty<System.String>(typeof(jaltaRen.Configuration.BusinessObjects.MakeBusyReason), new Csla.PropertyInfo<System.String>("Reporting", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Reporting, string.Empty) { FieldName = "Reporting", FieldType = typeof(System.String) });
            public static Csla.PropertyInfo<System.String> Name = Csla.Core.BusinessBase.RegisterProperty<System.String>(typeof(jaltaRen.Configuration.BusinessObjects.MakeBusyReason), new Csla.PropertyInfo<System.String>("Name", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Name, string.Empty) { FieldName = "Name", FieldType = typeof(System.String) });
            public static Csla.PropertyInfo<System.Guid> SiteRefId = Csla.Core.BusinessBase.RegisterProperty<System.Guid>(typeof(jaltaRen.Configuration.BusinessObjects.MakeBusyReason), new Csla.PropertyInfo<System.Guid>("SiteRefId", jaltaRen.Configuration.BusinessObjects.Properties.Resources.SiteRefId, System.Guid.Empty) { FieldName = "FKSite", FieldType = typeof(System.Guid) });
            public static Csla.PropertyInfo<System.Guid> ID = Csla.Core.BusinessBase.RegisterProperty<System.Guid>(typeof(jaltaRen.Configuration.BusinessObjects.MakeBusyReason), new Csla.PropertyInfo<System.Guid>("ID", "ID", System.Guid.Empty) { FieldName = "Pkey", FieldType = typeof(System.Guid) });
            public static Csla.PropertyInfo<System.DateTime> Created = Csla.Core.BusinessBase.RegisterProperty<System.DateTime>(typeof(jaltaRen.Configuration.BusinessObjects.MakeBusyReason), new Csla.PropertyInfo<System.DateTime>("Created", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Created, System.DateTime.MinValue) { FieldName = "CreatedOn", FieldType = typeof(System.DateTime) });
            public static Csla.PropertyInfo<System.DateTime> LastModified = Csla.Core.BusinessBase.RegisterProperty<System.DateTime>(typeof(jaltaRen.Configuration.BusinessObjects.MakeBusyReason), new Csla.PropertyInfo<System.DateTime>("LastModified", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModified, System.DateTime.MinValue) { FieldName = "ModifiedOn", FieldType = typeof(System.DateTime) });
            public static Csla.PropertyInfo<System.String> CreatedBy = Csla.Core.BusinessBase.RegisterProperty<System.String>(typeof(jaltaRen.Configuration.BusinessObjects.MakeBusyReason), new Csla.PropertyInfo<System.String>("CreatedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.CreatedBy, string.Empty) { FieldName = "CreatedBy", FieldType = typeof(System.String) });
            public static Csla.PropertyInfo<System.String> LastModifiedBy = Csla.Core.BusinessBase.RegisterProperty<System.String>(typeof(jaltaRen.Configuration.BusinessObjects.MakeBusyReason), new Csla.PropertyInfo<System.String>("LastModifiedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModifiedBy, string.Empty) { FieldName = "ModifiedBy", FieldType = typeof(System.String) }); static object sync = new object(); 
            private static jaltaRen.Configuration.BusinessObjects.MakeBusyReason local = null; 
            private static System.Collections.Generic.IDictionary<string, Csla.Core.IPropertyInfo> mPropInfoLookup = null; 
            private static object lLookupSync = new object();
            /// <summary>
            /// An unknown name throws KeyNotFoundException from the dictionary indexer.
            /// </summary>
            public static Csla.Core.IPropertyInfo GetBy( string propertyName )
            {
                return GetAll( )[propertyName];
            }

            /// <summary>
            /// The first call builds the dictionary under lLookupSync, keyed by each registered
            /// property's Name; later calls return the cached instance. If a name appears twice,
            /// the later registration overwrites the earlier one.
            /// </summary>
            public static System.Collections.Generic.IDictionary<string, Csla.Core.IPropertyInfo> GetAll( )
            {
                lock ( lLookupSync )
                {
                    if ( mPropInfoLookup == null )
                    {
                        mPropInfoLookup = new System.Collections.Generic.Dictionary<string, Csla.Core.IPropertyInfo>( );
                        Local.FieldManager.GetRegisteredProperties( ).ForEach( aInfo => mPropInfoLookup[aInfo.Name] = aInfo );
                    }
                }

                return mPropInfoLookup;
            }
        }
        #endregion
        
    }
}
