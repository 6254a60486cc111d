/*
 * A CSLA business entity for a reason code stored in tblConfig_DNDReasonCode, carrying a Reporting
 * code, a site reference and a translated name. The static constructor binds the table name,
 * device type and column names before any instance is used. The nested Properties class registers
 * the property metadata that validation, loading (LoadFields) and saving (AdditionalParams) all
 * refer to. Validation requires Reporting to be non-empty, at most two characters, numeric unless
 * it is a system code, and unique; uniqueness is checked by querying through
 * DNDReasonCodeCollection. System codes keep their Reporting value read-only once they are no
 * longer new.
 */
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Lookup;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Csla;
using System.Resources;

namespace jaltaRen.Configuration.BusinessObjects
{
    using Resources = jaltaRen.Configuration.BusinessObjects.Properties.Resources;
    [Serializable]
    public class DNDReasonCode : Entity<DNDReasonCode>, IReportingEntity
    {
        #region Static Fields

        /// <summary>
        /// Used only by the Name getter to translate the stored name.
        /// </summary>
        private static readonly ResourceManager mResources;
        #endregion Static Fields

        #region Constructor

        /// <summary>
        /// Runs once, before the type is first used; Properties.Initialize copies the nested
        /// class's Name and ID column names ("Name", "Pkey") onto the base entity's property infos.
        /// </summary>
        static DNDReasonCode()
        {
            mResources = jaltaRen.Configuration.Properties.Resources.ResourceManager;
            Entity<DNDReasonCode>.SetTableName("tblConfig_DNDReasonCode");
            Entity<DNDReasonCode>.mDeviceType = DeviceTypes.DNDReasonCodes;
            Properties.Initialize();
        }

        #endregion Constructor

        /// <summary>
        /// Builds a new blank instance on every read, so callers never share one object.
        /// </summary>
        public static DNDReasonCode EmptyDNDReasonCode
        {
            get
            {
                return new DNDReasonCode();
            }
        }

        private DNDReasonCode()
        {
        }

        internal DNDReasonCode( Guid id )
            : base( id )
        {
        }

        public DNDReasonCode( IQueryResult aResult, bool aIsChild )
            : base( aResult, aIsChild )
        {
        }

        #region Properties
        [PropertyMetadata("Reporting")]
        public string Reporting
        {
            get { return mReporting; }
            set
            {
                // Skipping equal values means reassigning the same code raises no change
                // notification and does not re-run its rules.
                if (mReporting != value)
                {
                    mReporting = value;
                    PropertyHasChanged("Reporting");
                }
            }
        }

        /// <summary>
        /// Overridden only to attach the FKSite column metadata; the value itself is still held by
        /// the base class.
        /// </summary>
        [PropertyMetadata("FKSite")]
        public override Guid SiteRefId
        {
            get
            {
                return base.SiteRefId;
            }
            set
            {
                base.SiteRefId = value;
            }
        }

        [PropertyMetadata("Name")]
        public override string Name
        {
            get
            {
                // The stored name is passed through ResourceUtil.GetTranslatedString with this
                // assembly's resources before it is returned.
                return ResourceUtil.GetTranslatedString(mResources, base.Name);
            }
            set
            {
                // Null is stored as an empty string, so the StringRequired rule reports it as an
                // empty field.
                base.Name = value ?? String.Empty;
            }
        }

        private string mReporting;
        /// <summary>
        /// Reporting values that mark built-in codes, matched by exact string comparison, so "1" is
        /// a system code but "01" or " 1" are not.
        /// </summary>
        private static readonly string[] mSystemDNDCodes = new string[] { "1" };
        #endregion Properties

        #region Methods

        public bool IsSystemReasonCode()
        {
            return mSystemDNDCodes.Contains(Reporting);
        }

        protected override void AddBusinessRules()
        {
            // The trailing argument is the rule priority; only the max-length rule uses 2, the
            // others use 1.
            ValidationRules.AddRule( CommonRules.StringRequired, new Csla.Validation.RuleArgs( Properties.Name.Name ) { Description = string.Format( Resources.Invalid_EmptyField, Resources.Name ) }, 1 );
            ValidationRules.AddRule( CommonRules.StringRequired, new Csla.Validation.RuleArgs( Properties.Reporting.Name ) { Description = string.Format( Resources.Invalid_EmptyField, Resources.Reporting ) }, 1 );
            // With the numeric rule this limits ordinary codes to one or two digits, e.g. "7" or
            // "42" pass and "123" fails.
            var argsLength = new Dictionary<string, object>() { { "MaxLength", 2 } };
            ValidationRules.AddRule( CommonRules.StringMaxLength, new Csla.Validation.DecoratedRuleArgs( Properties.Reporting.Name, argsLength ) { Description = Resources.ErrorReportingMaxLength2 }, 2 );
            // IsNumericDNDReasonCode accepts system codes without the digit check; for example
            // "4a" fails the digit check.
            ValidationRules.AddRule<DNDReasonCode, Csla.Validation.RuleArgs>(IsNumericDNDReasonCode, new Csla.Validation.RuleArgs(Properties.Reporting, Csla.Validation.RuleSeverity.Error) { Description = Resources.ErrorInvalidDNDReportingId }, 1);
            ValidationRules.AddRule<DNDReasonCode, Csla.Validation.RuleArgs>( CheckDNDCodeIsUnique, new Csla.Validation.RuleArgs( Properties.Reporting.Name, Csla.Validation.RuleSeverity.Error, Resources.ErrorDNDCodeNotUnique ), 1 );
        }

        protected static bool CheckDNDCodeIsUnique( DNDReasonCode aEntity, Csla.Validation.RuleArgs aArgs )
        {
            // Runs a query on each validation of Reporting, loading every stored code whose
            // Reporting equals this entity's value.
            var list = new DNDReasonCodeCollection().Where( Properties.Reporting, aEntity.Reporting ).Load();
            // Rows with this entity's own ID are ignored, so saving an existing code unchanged
            // passes, while a new entity with "5" fails if a stored row already has "5".
            return !list.Any( ( code ) => { return code.ID != aEntity.ID; } );
        }

        private static bool IsNumericDNDReasonCode( DNDReasonCode entity, Csla.Validation.RuleArgs args )
        {
            return entity.IsSystemReasonCode() ? true : CommonRules.RegExMatch( entity, new CommonRules.RegExRuleArgs( Properties.Reporting.Name, CommonRules.RegExPatterns.NumberOnly ) );
        }

        protected override string[] ConstraintValues()
        {
            // Returns the table name plus Reporting, the same key the uniqueness rule checks.
            return new String[] { Entity<DNDReasonCode>.TableName, Reporting };
        }

        protected override void LoadFields( IQueryResult aQueryResult )
        {
            // Sets the backing field directly rather than the Reporting setter, so loading does
            // not go through its change notification; SiteRefId goes through its property, which
            // stores it in the base class.
            mReporting = aQueryResult.GetField<string>( Properties.Reporting );
            SiteRefId = aQueryResult.GetField<Guid>( Properties.SiteRefId );
        }

        protected override void AdditionalParams( IDictionary<string, object> aParams )
        {
            // Adds Reporting and the site reference to the save parameters before the shared
            // redundant parameters.
            Entity<DNDReasonCode>.AddParamTo( aParams, Properties.Reporting, Reporting );
            Entity<DNDReasonCode>.AddParamTo( aParams, Properties.SiteRefId, SiteRefId );
            AddRedundantParams( aParams );
        }

        protected override void AddCanWriteRules()
        {
            // Base write rules are registered first; the Reporting rule below is added on top of
            // them.
            base.AddCanWriteRules();
            // Note that DND reason codes with the reporting numbers defined in mSystemDNDCodes ("1") are system codes.
            // System codes cannot have the Reporting value altered i.e. the system codes are read-only.
            AddCanWriteRule( Properties.Reporting.Name, ( aDndReason, aArgs ) => { return aDndReason.IsNew || !aDndReason.IsSystemReasonCode(); } );
        }

        #endregion Methods

        #region Properties

        /// <summary>
        /// Holds the CSLA PropertyInfo registrations, each mapping a property to its column name
        /// (FieldName) and type, e.g. SiteRefId to FKSite and ID to Pkey. GetAll builds a
        /// name-keyed lookup from these registrations through a helper instance.
        /// </summary>
        public static class Properties
        {
            private static DNDReasonCode local;
            private static IDictionary<string, Csla.Core.IPropertyInfo> mPropInfoLookup;
            private static object sync = new object();
            private static object lLookupSync = new object();
            /// <summary>
            /// The third constructor argument is the default value, here an empty string.
            /// </summary>
            public static Csla.PropertyInfo<String> Reporting = RegisterProperty<String>( typeof(DNDReasonCode), new Csla.PropertyInfo<String>( "Reporting", Resources.Reporting, String.Empty ) { FieldName = "Reporting", FieldType = typeof(string) } );
            public static Csla.PropertyInfo<Guid> SiteRefId = RegisterProperty<Guid>( typeof(DNDReasonCode), new Csla.PropertyInfo<Guid>( "SiteRefId", Resources.SiteRefId ) { FieldName = "FKSite", FieldType = typeof(Guid) } );
            public static Csla.PropertyInfo<String> Name = RegisterProperty<String>( typeof(DNDReasonCode), new Csla.PropertyInfo<String>( "Name", Resources.Name, String.Empty ) { FieldName = "Name", FieldType = typeof(string) } );
            public static Csla.PropertyInfo<Guid> ID = RegisterProperty<Guid>( typeof(DNDReasonCode), new Csla.PropertyInfo<Guid>( "ID", "ID" ) { FieldName = "Pkey", FieldType = typeof(Guid) } );
            public static Csla.PropertyInfo<DateTime> Created = RegisterProperty<DateTime>( typeof(DNDReasonCode), new Csla.PropertyInfo<DateTime>( "Created", Resources.Created ) { FieldName = "CreatedOn", FieldType = typeof(DateTime) } );
            public static Csla.PropertyInfo<DateTime> LastModified = RegisterProperty<DateTime>( typeof(DNDReasonCode), new Csla.PropertyInfo<DateTime>( "LastModified", Resources.LastModified ) { FieldName = "ModifiedOn", FieldType = typeof(DateTime) } );
            public static Csla.PropertyInfo<string> CreatedBy = RegisterProperty<String>( typeof(DNDReasonCode), new Csla.PropertyInfo<String>( "CreatedBy", Resources.CreatedBy, String.Empty ) { FieldName = "CreatedBy", FieldType = typeof(string) } );
            public static Csla.PropertyInfo<string> LastModifiedBy = RegisterProperty<String>( typeof(DNDReasonCode), new Csla.PropertyInfo<String>( "LastModifiedBy", Resources.LastModifiedBy, String.Empty ) { FieldName = "ModifiedBy", FieldType = typeof(string) } );
            /// <summary>
            /// A lazily created instance used by GetAll to read the registered property list from
            /// its field manager.
            /// </summary>
            private static DNDReasonCode Local
            {
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new DNDReasonCode();
                        }
                    }
                    return local;
                }
            }
            internal static void Initialize()
            {
                Entity<DNDReasonCode>.Properties.Name.FieldName = Name.FieldName;
                Entity<DNDReasonCode>.Properties.ID.FieldName = ID.FieldName;
            }
            public static IDictionary<string, Csla.Core.IPropertyInfo> GetAll()
            {
                // The lookup is built on the first call and reused afterwards; its keys are
                // property names such as "SiteRefId", not column names such as "FKSite".
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<String, Csla.Core.IPropertyInfo>();
                        Properties.Local.FieldManager.GetRegisteredProperties().ForEach( aInfo => mPropInfoLookup[ aInfo.Name ] = aInfo );
                    }
                }
                return mPropInfoLookup;
            }
            public static Csla.Core.IPropertyInfo GetBy(string propertyName)
            {
                // Uses the dictionary indexer, so an unknown name throws KeyNotFoundException
                // rather than returning null.
                return GetAll()[propertyName];
            }
        }
        #endregion Properties
    }
}
