/*
 * A CSLA entity mapped to table tblCCS_TimeOffOverride that records a per-date override of a
 * time-off amount for one employee and one time-off type. The nested Properties class registers
 * the property definitions and their column names. The static constructor sets the table name and
 * then pushes the Name and ID column names into the generic Entity base. Rows come in through
 * LoadFields and go out through AdditionalParams. Equality, hashing and deletion all key on the
 * employee, type and date triple, and the validation rules reject an unset value in any of those
 * three.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Security.Permissions;
using Csla;
using Csla.Validation;
using jaltaRen.Configuration.BusinessObjects.Reusable;

namespace jaltaRen.Configuration.BusinessObjects.CCS
{
    /// <summary>
    /// Serializable so CSLA can copy or move the object graph. The generic argument lets the base
    /// Entity keep per-type static state such as the table name and the Name and ID definitions.
    /// </summary>
    [Serializable]
    public class EmployeeTimeOffAmountOverride : Entity<EmployeeTimeOffAmountOverride>
    {
        #region Property Info Table

        /// <summary>
        /// Holds one static PropertyInfo per property, plus name-based lookup helpers. Touching any
        /// member first runs the static constructor below, so every definition is registered before
        /// it can be read.
        /// </summary>
        public static class Properties
        {
            #region Private Members

            /// <summary>
            /// Instance created on demand only so GetAll can reach a FieldManager and list the
            /// registered properties.
            /// </summary>
            private static EmployeeTimeOffAmountOverride local;
            /// <summary>
            /// Cache built once by GetAll and shared by every later call to GetAll and GetBy.
            /// </summary>
            private static IDictionary<string, Csla.Core.IPropertyInfo> mPropInfoLookup;
            /// <summary>
            /// Guards creation of the Local instance.
            /// </summary>
            private static Object sync = new Object();
            /// <summary>
            /// Guards the one-time build of mPropInfoLookup.
            /// </summary>
            private static Object lLookupSync = new Object();

            private static EmployeeTimeOffAmountOverride Local
            {
                get
                {
                    // The null test runs before the lock, so the first access creates the
                    // instance. It uses the private constructor, which a nested class may call.
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new EmployeeTimeOffAmountOverride();
                        }
                    }
                    return local;
                }
            }

            #endregion

            internal static void Initialize()
            {
                // Copies this type's column names for Name and ID onto the definitions held by the
                // generic Entity base, so base code that reads or writes those two values uses
                // this table's columns.
                Entity<EmployeeTimeOffAmountOverride>.Properties.Name.FieldName = Name.FieldName;
                Entity<EmployeeTimeOffAmountOverride>.Properties.ID.FieldName = ID.FieldName;
            }

            static Properties()
            {
                #region Registering of Properties

                // Each property is registered against this type with its display text, default
                // value and column mapping. The default for DateTime is DateTime.MinValue and the
                // default for Guid is Guid.Empty, which are the values the validation rules treat
                // as unset.
                Created = Csla.Core.BusinessBase.RegisterProperty<DateTime>(typeof(EmployeeTimeOffAmountOverride), new Csla.PropertyInfo<DateTime>("Created", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Created, new DateTime(), Csla.RelationshipTypes.Child) { FieldName = "", FieldType = typeof(DateTime) });
                LastModified = Csla.Core.BusinessBase.RegisterProperty<DateTime>(typeof(EmployeeTimeOffAmountOverride), new Csla.PropertyInfo<DateTime>("LastModified", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModified, new DateTime(), Csla.RelationshipTypes.Child) { FieldName = "", FieldType = typeof(DateTime) });
                CreatedBy = Csla.Core.BusinessBase.RegisterProperty<string>(typeof(EmployeeTimeOffAmountOverride), new Csla.PropertyInfo<string>("CreatedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.CreatedBy, string.Empty, Csla.RelationshipTypes.Child) { FieldName = "", FieldType = typeof(string) });
                LastModifiedBy = Csla.Core.BusinessBase.RegisterProperty<string>(typeof(EmployeeTimeOffAmountOverride), new Csla.PropertyInfo<string>("LastModifiedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModifiedBy, string.Empty, Csla.RelationshipTypes.Child) { FieldName = "", FieldType = typeof(string) });
                ID = Csla.Core.BusinessBase.RegisterProperty<Guid>(typeof(EmployeeTimeOffAmountOverride), new Csla.PropertyInfo<Guid>("ID", "", new Guid(), Csla.RelationshipTypes.Child) { FieldName = "", FieldType = typeof(Guid) });
                Name = Csla.Core.BusinessBase.RegisterProperty<string>(typeof(EmployeeTimeOffAmountOverride), new Csla.PropertyInfo<string>("Name", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Name, string.Empty, Csla.RelationshipTypes.Child) { FieldName = "", FieldType = typeof(string) });
                EmployeeID = Csla.Core.BusinessBase.RegisterProperty<Guid>(typeof(EmployeeTimeOffAmountOverride), new Csla.PropertyInfo<Guid>("EmployeeID", jaltaRen.Configuration.BusinessObjects.Properties.Resources.EmployeeID, new Guid(), Csla.RelationshipTypes.Child) { FieldName = "EmployeeID", FieldType = typeof(Guid) });
                TimeOffTypeID = Csla.Core.BusinessBase.RegisterProperty<Guid>(typeof(EmployeeTimeOffAmountOverride), new Csla.PropertyInfo<Guid>("TimeOffTypeID", "TimeOffTypeID", new Guid(), Csla.RelationshipTypes.Child) { FieldName = "TimeOffTypeID", FieldType = typeof(Guid) });
                OverrideDate = Csla.Core.BusinessBase.RegisterProperty<DateTime>(typeof(EmployeeTimeOffAmountOverride), new Csla.PropertyInfo<DateTime>("OverrideDate", "OverrideDate", new DateTime(), Csla.RelationshipTypes.Child) { FieldName = "OverrideDate", FieldType = typeof(DateTime) });
                // The property name differs from the column name. OverrideAmount is a float in
                // memory, while the column is OverrideValue with a FieldType of double. The
                // PropertyMetadata on the OverrideAmount property repeats that mapping.
                OverrideAmount = Csla.Core.BusinessBase.RegisterProperty<float>(typeof(EmployeeTimeOffAmountOverride), new Csla.PropertyInfo<float>("OverrideAmount", "OverrideAmount", 0.0f, Csla.RelationshipTypes.Child) { FieldName = "OverrideValue", FieldType = typeof(double) });
                SiteRefId = Csla.Core.BusinessBase.RegisterProperty<Guid>(typeof(EmployeeTimeOffAmountOverride), new Csla.PropertyInfo<Guid>("SiteRefId", jaltaRen.Configuration.BusinessObjects.Properties.Resources.SiteRefId, new Guid(), Csla.RelationshipTypes.Child) { FieldName = "", FieldType = typeof(Guid) });

                #endregion
            }

            /// <summary>
            /// A helper method used to locate a <see cref="Csla.Core.IPropertyInfo"/> definition
            /// by name. Please be aware that this is a helper method for dynamic integration. Coding usage should
            /// remain bound to the strongly-typed properties located directly on the Properties class.
            /// </summary>
            public static Csla.Core.IPropertyInfo GetBy(string propertyName)
            {
                // Uses the Dictionary indexer, so a name that was never registered throws
                // KeyNotFoundException instead of returning null.
                IDictionary<string, Csla.Core.IPropertyInfo> lLookup = GetAll();
                return lLookup[propertyName];
            }

            /// <summary>
            /// A helper method that returns all registered <see cref="Csla.Core.IPropertyInfo"/> 
            /// definitions, keyed by name.
            /// </summary>
            /// <remarks>
            /// Please be aware that this is a helper method for dynamic integration. Coding usage should
            /// remain bound to the strongly-typed properties located directly on the Properties class.
            /// </remarks>
            public static IDictionary<string, Csla.Core.IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    // The dictionary is filled under lLookupSync, so concurrent first callers
                    // build it only once. It is keyed by each registered PropertyInfo.Name, and a
                    // duplicate name keeps the definition that was seen last.
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, Csla.Core.IPropertyInfo>();
                        Local.FieldManager.GetRegisteredProperties()
                            .ForEach(aInfo => mPropInfoLookup[aInfo.Name] = aInfo);
                    }
                }
                return mPropInfoLookup;
            }

            /// <summary>
            /// <see cref="Csla.PropertyInfo"/> for Created
            /// </summary>
            public static PropertyInfo<DateTime> Created;
            /// <summary>
            /// <see cref="Csla.PropertyInfo"/> for LastModified
            /// </summary>
            public static PropertyInfo<DateTime> LastModified;
            /// <summary>
            /// <see cref="Csla.PropertyInfo"/> for CreatedBy
            /// </summary>
            public static PropertyInfo<string> CreatedBy;
            /// <summary>
            /// <see cref="Csla.PropertyInfo"/> for LastModifiedBy
            /// </summary>
            public static PropertyInfo<string> LastModifiedBy;
            /// <summary>
            /// <see cref="Csla.PropertyInfo"/> for ID
            /// </summary>
            public static PropertyInfo<Guid> ID;
            /// <summary>
            /// <see cref="Csla.PropertyInfo"/> for Name
            /// </summary>
            public static PropertyInfo<string> Name;
            /// <summary>
            /// <see cref="Csla.PropertyInfo"/> for EmployeeID
            /// </summary>
            public static PropertyInfo<Guid> EmployeeID;
            /// <summary>
            /// <see cref="Csla.PropertyInfo"/> for TimeOffTypeID
            /// </summary>
            public static PropertyInfo<Guid> TimeOffTypeID;
            /// <summary>
            /// <see cref="Csla.PropertyInfo"/> for OverrideDate
            /// </summary>
            public static PropertyInfo<DateTime> OverrideDate;
            /// <summary>
            /// <see cref="Csla.PropertyInfo"/> for OverrideAmount
            /// </summary>
            public static PropertyInfo<float> OverrideAmount;
            /// <summary>
            /// <see cref="Csla.PropertyInfo"/> for SiteRefId
            /// </summary>
            public static PropertyInfo<Guid> SiteRefId;
        }

        #endregion

        #region Private Fields

        /// <summary>
        /// Field holding the value of the EmployeeID property
        /// </summary>
        protected Guid m_employeeID;
        /// <summary>
        /// Field holding the value of the TimeOffTypeID property
        /// </summary>
        protected Guid m_timeOffTypeID;
        /// <summary>
        /// Field holding the value of the OverrideDate property
        /// </summary>
        protected DateTime m_overrideDate;
        /// <summary>
        /// Field holding the value of the OverrideAmount property
        /// </summary>
        protected float m_overrideAmount;

        #endregion

        /// <summary>
        /// Order matters here. The table name is set first. Then the call into Properties triggers
        /// its static registration before Initialize reads Name and ID.
        /// </summary>
        static EmployeeTimeOffAmountOverride()
        {
            // Set the Entity's Table Name
            Entity<EmployeeTimeOffAmountOverride>.SetTableName("tblCCS_TimeOffOverride");
            // Initialize the Entity's Property Definitions
            EmployeeTimeOffAmountOverride.Properties.Initialize();
        }

        #region Constructors

        /// <summary>
        /// Used by Properties.Local only to reach the FieldManager. It is not an entry point for
        /// creating real records.
        /// </summary>
        private EmployeeTimeOffAmountOverride() //Prevent default constructor
        { }

        /// <summary>
        /// Creates an entity whose ID is supplied by the caller, passed straight to the base.
        /// </summary>
        internal EmployeeTimeOffAmountOverride(Guid id)
            : base(id) { }

        /// <summary>
        /// Builds the entity from a query row. The aIsChild flag tells the base whether the object
        /// is owned by a parent collection.
        /// </summary>
        public EmployeeTimeOffAmountOverride(IQueryResult aResult, bool aIsChild)
            : base(aResult, aIsChild) { }

        #endregion

        #region CSLA Boilerplate
        /// <summary>
        /// Gets or sets the Created
        /// </summary>
        [PropertyMetadata("")]
        public override DateTime Created
        {
            get { return base.Created; }
            set { base.Created = value; }
        }
        /// <summary>
        /// Gets or sets the LastModified
        /// </summary>
        [PropertyMetadata("")]
        public override DateTime LastModified
        {
            get { return base.LastModified; }
            set { base.LastModified = value; }
        }
        /// <summary>
        /// Gets or sets the CreatedBy
        /// </summary>
        [PropertyMetadata("")]
        public override string CreatedBy
        {
            get { return base.CreatedBy; }
            set { base.CreatedBy = value; }
        }
        /// <summary>
        /// Gets or sets the LastModifiedBy
        /// </summary>
        [PropertyMetadata("")]
        public override string LastModifiedBy
        {
            get { return base.LastModifiedBy; }
            set { base.LastModifiedBy = value; }
        }
        /// <summary>
        /// Gets the ID
        /// </summary>
        [PropertyMetadata("")]
        public override Guid ID
        {
            // Only a getter is overridden here, so ID is read-only through this type. It comes
            // from the constructor or the loaded row.
            get { return base.ID; }
        }
        /// <summary>
        /// Gets or sets the Name
        /// </summary>
        [PropertyMetadata("")]
        public override string Name
        {
            get { return base.Name; }
            set { base.Name = value; }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the EmployeeID
        /// </summary>
        [PropertyMetadata("EmployeeID")]
        public Guid EmployeeID
        {
            get { return m_employeeID; }
            set
            {
                // PropertyHasChanged runs only when the value really differs. Assigning the same
                // Guid again leaves the dirty state and validation untouched.
                if (m_employeeID != value)
                {
                    m_employeeID = value;
                    this.PropertyHasChanged(Properties.EmployeeID.Name);
                }
            }
        }
        /// <summary>
        /// Gets or sets the TimeOffTypeID
        /// </summary>
        [PropertyMetadata("TimeOffTypeID")]
        public Guid TimeOffTypeID
        {
            get { return m_timeOffTypeID; }
            set
            {
                if (m_timeOffTypeID != value)
                {
                    m_timeOffTypeID = value;
                    this.PropertyHasChanged(Properties.TimeOffTypeID.Name);
                }
            }
        }
        /// <summary>
        /// Gets or sets the OverrideDate
        /// </summary>
        [PropertyMetadata("OverrideDate")]
        public DateTime OverrideDate
        {
            get { return m_overrideDate; }
            set
            {
                // DateTime equality compares ticks only and ignores DateTimeKind. An assignment
                // that changes only the kind raises no change and is not stored.
                if (m_overrideDate != value)
                {
                    m_overrideDate = value;
                    this.PropertyHasChanged(Properties.OverrideDate.Name);
                }
            }
        }
        /// <summary>
        /// Gets or sets the OverrideAmount
        /// </summary>
        [PropertyMetadata("OverrideValue", FieldType = typeof(double))]
        public float OverrideAmount
        {
            get { return m_overrideAmount; }
            set
            {
                // The comparison is exact float comparison. Because NaN never equals itself,
                // assigning NaN raises a change every time, even when NaN is already stored.
                if (m_overrideAmount != value)
                {
                    m_overrideAmount = value;
                    this.PropertyHasChanged(Properties.OverrideAmount.Name);
                }
            }
        }        
        #endregion               

        #region Methods

        protected override bool SupportsLastModified()
        {
            // Returns true only when the LastModified definition has a non-null, non-empty column
            // name. Callers use this result to decide whether last-modified tracking applies to
            // this table.
            return !string.IsNullOrEmpty(EmployeeTimeOffAmountOverride.Properties.LastModified.FieldName);
        }

        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
            // Adds the four values specific to this entity to the parameter dictionary the base
            // passes in. Each value is keyed by its property definition, so OverrideAmount travels
            // under its OverrideValue column mapping.
            AddParamTo(aParams, EmployeeTimeOffAmountOverride.Properties.EmployeeID, EmployeeID);
            AddParamTo(aParams, EmployeeTimeOffAmountOverride.Properties.TimeOffTypeID, TimeOffTypeID);
            AddParamTo(aParams, EmployeeTimeOffAmountOverride.Properties.OverrideDate, OverrideDate);
            AddParamTo(aParams, EmployeeTimeOffAmountOverride.Properties.OverrideAmount, OverrideAmount);
        }

        protected override void LoadFields(IQueryResult aQueryResult)
        {
            // Writes straight into the backing fields instead of the property setters. Loading a
            // row therefore raises no PropertyHasChanged and triggers no rule checks.
            m_employeeID = aQueryResult.GetField<Guid>(Properties.EmployeeID);
            m_timeOffTypeID = aQueryResult.GetField<Guid>(Properties.TimeOffTypeID);
            m_overrideDate = aQueryResult.GetField<DateTime>(Properties.OverrideDate);
            // The column is mapped as double, but it is read with GetField<float>. Precision
            // beyond float range is lost on load.
            m_overrideAmount = aQueryResult.GetField<float>(Properties.OverrideAmount);
        }

        protected override UniqueConstraintException GenerateUniquenessException()
        {
            // The uniqueness error message uses Name, not the employee, type and date values that
            // define equality.
            return new UniqueConstraintException(this.Name);
        }

        protected override string[] ConstraintValues()
        {
            // Returns no constraint values, so this entity adds nothing to the uniqueness check
            // driven by the base.
            return new string[]
            { 
            };
        }

        #endregion

        #region System.Object Overrides

        public override bool Equals(object @object)
        {
            Boolean lResult = false;

            if (@object is EmployeeTimeOffAmountOverride)
            {
                EmployeeTimeOffAmountOverride lRef = @object as EmployeeTimeOffAmountOverride;
                // Identity is the employee, type and date triple. ID and OverrideAmount are
                // ignored. Two overrides for the same employee and type on the same day are equal
                // even if one amount is 1.5 and the other is 8.
                lResult = (
                    ((lRef.EmployeeID == EmployeeID) && (lRef.TimeOffTypeID == TimeOffTypeID) && (lRef.OverrideDate == OverrideDate))
                    );
            }

            return lResult;
        }

        public override int GetHashCode()
        {
            // Combines the same three fields that Equals compares, so equal objects hash alike.
            // With hashes a, b and c the result is 29*(29*a+b)+c = 841a+29b+c, and overflow wraps
            // in the default unchecked context. These fields are mutable, so an instance must not
            // change them while stored in a hashed collection.
            Int32 lResult = m_employeeID.GetHashCode();
            lResult = 29 * lResult + m_timeOffTypeID.GetHashCode();
            lResult = 29 * lResult + m_overrideDate.GetHashCode();
            return lResult;
        }

        #endregion

        #region DataAccess Overrides

        protected override void SetupDeleteCommand(IDbCommand command, EntityCriteria criteria)
        {
            // Binds the delete command's parameters to the same three key values that Equals uses,
            // taken from the entity carried by the criteria, rather than to ID.
            mDbWrapper.SetParamValue<Guid>(command, Properties.EmployeeID, criteria.Entity.EmployeeID);
            mDbWrapper.SetParamValue<Guid>(command, Properties.TimeOffTypeID, criteria.Entity.TimeOffTypeID);
            mDbWrapper.SetParamValue<DateTime>(command, Properties.OverrideDate, criteria.Entity.OverrideDate);
        }

        public override EntityCriteria GetDeleteCriteria()
        {
            EntityCriteria criteria = base.GetDeleteCriteria();
            // Starts from the base criteria and only turns off SupportsBatchDelete. Everything
            // else the base set up is kept.
            criteria.SupportsBatchDelete = false;
            return criteria;
        }

        #endregion

        #region Validation

        protected override void AddBusinessRules()
        {
            // Each rule is attached to the property it checks, with error severity and priority 2.
            // A failure blocks validity and shows the matching resource message.
            ValidationRules.AddRule<EmployeeTimeOffAmountOverride, RuleArgs>(ValidateOverrideDate, new RuleArgs(Properties.OverrideDate.Name, RuleSeverity.Error, jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorOverrideDate), 2);
            ValidationRules.AddRule<EmployeeTimeOffAmountOverride, RuleArgs>(ValidateTimeOffTypeID, new RuleArgs(Properties.TimeOffTypeID.Name, RuleSeverity.Error, jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorTimeOffTypeId), 2);
            ValidationRules.AddRule<EmployeeTimeOffAmountOverride, RuleArgs>(ValidateEmployeeID, new RuleArgs(Properties.EmployeeID.Name, RuleSeverity.Error, jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorEmployeeRefId), 2);
        }

        private static bool ValidateOverrideDate(EmployeeTimeOffAmountOverride aObj, RuleArgs aArgs)
        {
            // DateTime.MinValue equals the registered default, so an override whose date was never
            // set fails this rule.
            return aObj.OverrideDate != DateTime.MinValue;
        }

        private static bool ValidateEmployeeID(EmployeeTimeOffAmountOverride aObj, RuleArgs aArgs)
        {
            // Guid.Empty is the registered default, so an employee reference that was never
            // assigned fails.
            return aObj.EmployeeID != Guid.Empty;
        }

        private static bool ValidateTimeOffTypeID(EmployeeTimeOffAmountOverride aObj, RuleArgs aArgs)
        {
            // As with the employee, an unassigned time-off type, which is Guid.Empty, fails this
            // rule.
            return aObj.TimeOffTypeID != Guid.Empty;
        }
        #endregion
    

    }
}
