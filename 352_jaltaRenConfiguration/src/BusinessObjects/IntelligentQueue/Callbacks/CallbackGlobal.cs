/*
 * Holds the global callback settings and an ordered list of CallbackPrioritizationRule members.
 * The settings are a per-IP hourly callback limit, two abandon flags, and the queue and outbound
 * workflow used for callbacks on abandon. Get fetches the settings through the data portal and
 * returns null when nothing was found. LoadFields reads the five settings from a query result, and
 * AdditionalParams sends the same five back as save parameters. The two Setup…Command overrides
 * build stored-procedure calls that delete or write single rules linked to this entity's ID, and a
 * validation rule rejects turning on callbacks on abandon without an outbound workflow.
 */
using System;
using System.Collections.Generic;
using System.Data;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using Csla;
using Csla.Validation;
using Csla.Core;

namespace jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callbacks
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    /// <summary>
    /// Membership entity: this settings row is the parent, and CallbackPrioritizationRule rows
    /// stored in cMembersTableName are its members, linked through ChildIdField.
    /// </summary>
    [Serializable()]
    public class CallbackGlobal : EntityMembership<CallbackGlobal, CallbackPrioritizationRule, CallbackPrioritizationRuleCollection>
    {

        #region Defines
        /// <summary>
        /// Table of the rule members; MembersTableName returns it.
        /// </summary>
        internal const string cMembersTableName = "tblConfig_VWM_CallbackPrioritizationRules";
        #endregion
        #region Data Members
        /// <summary>
        /// The default of 3 matches DefaultValue in the attribute and the default given in
        /// Properties.CallbacksAllowedPerHourIPAddress, so keep all three equal; LoadFields
        /// overwrites it when a row is read.
        /// </summary>
        private Int32 m_callbacksAllowedPerHourIPAddress = 3;
        private Boolean m_allowCallbackRequestOnAbandon = false;
        private Boolean m_allowCallbackRequestOnShortAbandon = false;
        private Guid m_queueIdForCallbackAbandon = Guid.Empty;
        /// <summary>
        /// ValidateCallbackbackWorkflowForAbandon treats Guid.Empty as no workflow, so this default
        /// fails validation once AllowCallbackRequestOnAbandon is true.
        /// </summary>
        private Guid m_outboundCallbackWorkflowId = Guid.Empty;
        #endregion

        #region Constructors

        /// <summary>
        /// Runs once before the type is first used: it registers the settings table name on
        /// Entity&lt;CallbackGlobal&gt;, then copies the Name and ID column names into the base
        /// metadata through Properties.Initialize.
        /// </summary>
        static CallbackGlobal()
        {
            Entity<CallbackGlobal>.SetTableName("tblConfig_VWM_CallbackGlobalProperties");
            Properties.Initialize();
        }

        /// <summary>
        /// Properties.Local uses this private constructor to build its prototype instance.
        /// </summary>
        private CallbackGlobal() { }

        internal CallbackGlobal(Guid id)
            : base(id)
        { }

        /// <summary>
        /// Builds the entity from a row that has already been read; aIsChild goes to the base
        /// unchanged.
        /// </summary>
        public CallbackGlobal(IQueryResult aResult, Boolean aIsChild)
            : base(aResult, aIsChild)
        { }
        
        #endregion
        #region Properties
        /// <summary>
        /// Only the metadata attribute differs from the base property; get and set pass straight
        /// through.
        /// </summary>
        [PropertyMetadata("")]
        public override string Name 
        { 
            get
            {
                return base.Name;
            }
            set
            {
                base.Name = value;
            }
        }
        [PropertyMetadata("CallbacksAllowedPerHourIPAddress", DefaultValue = "3")]
        public Int32 CallbacksAllowedPerHourIPAddress
        { 
            get
            {
                return m_callbacksAllowedPerHourIPAddress;
            }
            set
            {
                // Goes through SetPropertyValue with the registered property name rather than
                // assigning the field, so the base class sees the change under that name.
                SetPropertyValue<Int32>(ref m_callbacksAllowedPerHourIPAddress, value, CallbackGlobal.Properties.CallbacksAllowedPerHourIPAddress.Name);
            }
        }

        [PropertyMetadata("AllowCallbackRequestOnAbandon")]
        public Boolean AllowCallbackRequestOnAbandon
        { 
            get
            {
                return m_allowCallbackRequestOnAbandon;
            }
            set
            {
                // The abandon-workflow rule in AddBusinessRules is registered under this
                // property's name.
                SetPropertyValue<Boolean>(ref m_allowCallbackRequestOnAbandon, value, CallbackGlobal.Properties.AllowCallbackRequestOnAbandon.Name);
            }
        }

        [PropertyMetadata("AllowCallbackRequestOnShortAbandon")]
        public Boolean AllowCallbackRequestOnShortAbandon
        { 
            get
            {
                return m_allowCallbackRequestOnShortAbandon;
            }
            set
            {
                SetPropertyValue<Boolean>(ref m_allowCallbackRequestOnShortAbandon, value, CallbackGlobal.Properties.AllowCallbackRequestOnShortAbandon.Name);
            }
        }

        /// <summary>
        /// The column name in the attribute, FKQueueForCallbackAbandon, differs from the property
        /// name; it matches FieldName in Properties.QueueIdForCallbackAbandon.
        /// </summary>
        [PropertyMetadata("FKQueueForCallbackAbandon")]
        public Guid QueueIdForCallbackAbandon
        {
            get
            {
                return m_queueIdForCallbackAbandon;
            }
            set
            {
                SetPropertyValue<Guid>(ref m_queueIdForCallbackAbandon, value, CallbackGlobal.Properties.QueueIdForCallbackAbandon.Name);
            }
        }

        [PropertyMetadata("FKOutboundCallbackWorkflowAbandon")]
        public Guid OutboundCallbackWorfklowIdForAbandon
        {
            get
            {
                return m_outboundCallbackWorkflowId;
            }
            set
            {
                // AddBusinessRules makes this property a dependency of
                // AllowCallbackRequestOnAbandon, so a change here re-checks the rule on that flag.
                SetPropertyValue<Guid>(ref m_outboundCallbackWorkflowId, value, CallbackGlobal.Properties.OutboundCallbackWorfklowIdForAbandon.Name);
            }
        }

        /// <summary>
        /// As with Name, only the attribute differs from the base; the value is stored by the base
        /// class.
        /// </summary>
        [PropertyMetadata("")]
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
        #endregion
        #region Factory Methods

        /// <summary>
        /// Fetches with empty criteria and returns null, not an empty entity, when the fetch found
        /// no row or the loaded ID is Guid.Empty; callers must check for null.
        /// </summary>
        public static CallbackGlobal Get()
        {
            CallbackGlobal lEntity = DataPortal.Fetch<CallbackGlobal>(new EntityCriteria());
            return lEntity.mFetchWithNoResults || Guid.Empty == lEntity.ID ? null : lEntity;
        }
        #endregion

        #region Overrides

        public override void LoadMembers(Int32 aPageIndex, Int32 aPageSize)
        {
            // Asks Members for Priority ordering before the base pages rows in, so the ordering is
            // set before the load runs.
            this.Members.OrderBy(CallbackPrioritizationRule.Properties.Priority);
            base.LoadMembers(aPageIndex, aPageSize);
        }

        protected override string ParentIdField
        {
            get { return "Pkey"; }
        }

        protected override string MembersTableName
        {
            get { return cMembersTableName; }
        }

        /// <summary>
        /// The rule's column that holds this entity's ID, which links each rule to its parent.
        /// </summary>
        protected override string ChildIdField
        {
            get { return CallbackPrioritizationRule.Properties.CallbackGlobalSettingId.FieldName; }
        }

        /// <summary>
        /// Returns an empty array, so no constraint values are supplied for this entity.
        /// </summary>
        protected override string[] ConstraintValues()
        {
           
            return new string[] { };
        }
        #endregion
        #region Sql Methods
        /// <summary>
        /// Reads the five settings columns named by the registered metadata; Name, SiteRefId, ID
        /// and the audit fields are not read here. Keep this list in step with AdditionalParams.
        /// </summary>
        protected override void LoadFields(IQueryResult aQueryResult)
        {
            m_callbacksAllowedPerHourIPAddress = aQueryResult.GetField<Int32>(Properties.CallbacksAllowedPerHourIPAddress);
            m_allowCallbackRequestOnAbandon = aQueryResult.GetField<Boolean>(Properties.AllowCallbackRequestOnAbandon);
            m_allowCallbackRequestOnShortAbandon = aQueryResult.GetField<Boolean>(Properties.AllowCallbackRequestOnShortAbandon);
            m_outboundCallbackWorkflowId = aQueryResult.GetField<Guid>(Properties.OutboundCallbackWorfklowIdForAbandon);
            m_queueIdForCallbackAbandon=aQueryResult.GetField<Guid>(Properties.QueueIdForCallbackAbandon);
        }

        /// <summary>
        /// Adds the same five settings as save parameters, each keyed by its registered metadata.
        /// </summary>
        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
            AddParamTo(aParams, Properties.CallbacksAllowedPerHourIPAddress, CallbacksAllowedPerHourIPAddress);
            AddParamTo(aParams, Properties.AllowCallbackRequestOnAbandon, AllowCallbackRequestOnAbandon);
            AddParamTo(aParams, Properties.AllowCallbackRequestOnShortAbandon, AllowCallbackRequestOnShortAbandon);
            AddParamTo(aParams, Properties.QueueIdForCallbackAbandon, QueueIdForCallbackAbandon);
            AddParamTo(aParams, Properties.OutboundCallbackWorfklowIdForAbandon, OutboundCallbackWorfklowIdForAbandon);
        }

        protected override void SetupDeleteItemCommand(IDbCommand aCommand, CallbackPrioritizationRule aDeletedItem)
        {
            aCommand.Parameters.Clear();
            aCommand.CommandType = CommandType.StoredProcedure;
            aCommand.CommandText = "proc_Delete_VWM_CallbackPrioritizationRules";
            mDbWrapper.AddParamWithValue(aCommand, "@" + ParentIdField, aDeletedItem.ID);
        }

        protected override void SetupAddedMemberCommand(IDbCommand aCommand, CallbackPrioritizationRule aMember)
        {
            aCommand.Parameters.Clear();
            aCommand.CommandType = CommandType.StoredProcedure;
            aCommand.CommandText = "proc_InsertUpdate_VWM_CallbackPrioritizationRule";

            mDbWrapper.AddParamWithValue(aCommand, "@" + ParentIdField, aMember.ID);
            mDbWrapper.AddParamWithValue(aCommand, CallbackPrioritizationRule.Properties.CallbackGlobalSettingId, this.ID);
            mDbWrapper.AddParamWithValue(aCommand, CallbackPrioritizationRule.Properties.Priority, aMember.Priority);
            mDbWrapper.AddParamWithValue(
                aCommand, CallbackPrioritizationRule.Properties.PriorityRule, aMember.PriorityRule);
            mDbWrapper.AddParamWithValue(aCommand, CallbackPrioritizationRule.Properties.Created, aMember.Created);
            mDbWrapper.AddParamWithValue(aCommand, CallbackPrioritizationRule.Properties.CreatedBy, aMember.CreatedBy);
            mDbWrapper.AddParamWithValue(aCommand, CallbackPrioritizationRule.Properties.LastModified, aMember.LastModified);
            mDbWrapper.AddParamWithValue(aCommand, CallbackPrioritizationRule.Properties.LastModifiedBy, aMember.LastModifiedBy);
        }
        #endregion

        /// <summary>
        /// Attaches the abandon-workflow check to AllowCallbackRequestOnAbandon as an error with
        /// priority 2. It also makes OutboundCallbackWorfklowIdForAbandon a dependent property, so
        /// editing the workflow re-checks the flag's rule.
        /// </summary>
        protected override void AddBusinessRules()
        {
            ValidationRules.AddRule<CallbackGlobal, RuleArgs>(ValidateCallbackbackWorkflowForAbandon, 
                new RuleArgs(CallbackGlobal.Properties.AllowCallbackRequestOnAbandon.Name, RuleSeverity.Error
                    , Resources.ErrorOutboundCallbackSubroutineRequired
                    ), 2);
            ValidationRules.AddDependentProperty(CallbackGlobal.Properties.OutboundCallbackWorfklowIdForAbandon.Name,
                CallbackGlobal.Properties.AllowCallbackRequestOnAbandon.Name);
        }

        /// <summary>
        /// Fails only when callbacks on abandon are on and no workflow is set. Example: a true flag
        /// with a Guid.Empty workflow gives !true || false = false, so the resource error is
        /// raised; a false flag gives true whatever the workflow.
        /// </summary>
        private static bool ValidateCallbackbackWorkflowForAbandon(CallbackGlobal aObj, RuleArgs aArgs)
        {
            return !aObj.AllowCallbackRequestOnAbandon || (aObj.OutboundCallbackWorfklowIdForAbandon != Guid.Empty);
        }

        #region Properties
        /// <summary>
        /// Proxy class containing the 
        /// <see cref="PropertyInfo{T}" /> objects of this entity.
        /// </summary>   
        public new static class Properties
        {

            /// <summary>
            /// Prototype instance created lazily by Local; GetAll reads the registered properties
            /// from its FieldManager.
            /// </summary>
            private static CallbackGlobal local;
            /// <summary>
            /// Map from property name to metadata, built once by GetAll and shared by every later
            /// caller.
            /// </summary>
            private static IDictionary<string, IPropertyInfo> mPropInfoLookup;

            /// <summary>
            /// Creates the prototype on first access, under the sync lock.
            /// </summary>
            private static CallbackGlobal Local
            {
                get
                {
                    if (local == null)
                    {
                        // construct a new prototype object if there is a need
                        lock (sync)
                        {
                            local = new CallbackGlobal();
                        }
                    }
                    return local;
                }
            }
            /// <summary>
            /// Lock object for the one-time build in GetAll.
            /// </summary>
            static object lLookupSync = new object();

            /// <summary>
            /// Called from the static constructor to copy the field names
            /// to the base entity property metadata
            /// </summary>
            internal static void Initialize()
            {
                // Reading Name and ID here forces this class's static registrations to run first,
                // so the base receives ID's column Pkey.
                Entity<CallbackGlobal>.Properties.Name.FieldName = Name.FieldName;
                Entity<CallbackGlobal>.Properties.ID.FieldName = ID.FieldName;
            }

            /// <summary>
            /// Lock object used when Local creates the prototype.
            /// </summary>
            static object sync = new object();
            #region Properties

            ///<summary>
            /// Gets static metadata for the 
            /// <see cref="CallbackGlobal.P:Name"/> property. 
            /// </summary>
            public static PropertyInfo<string> Name = RegisterProperty<string>(typeof(CallbackGlobal), new PropertyInfo<string>("Name", Resources.Name, string.Empty) { FieldName = "", FieldType = typeof(string) });
            /// <summary>
            /// Gets static metadata for the 
            /// <see cref="CallbackGlobal.P:CallbacksAllowedPerHourIPAddress"/> property. 
            /// </summary>
            public static PropertyInfo<Int32> CallbacksAllowedPerHourIPAddress = RegisterProperty<Int32>(typeof(CallbackGlobal), new PropertyInfo<Int32>("CallbacksAllowedPerHourIPAddress", "CallbacksAllowedPerHourIPAddress", 3) { FieldName = "CallbacksAllowedPerHourIPAddress", FieldType = typeof(Int32) });
            /// <summary>
            /// Gets static metadata for the 
            /// <see cref="CallbackGlobal.P:AllowCallbackRequestOnAbandon"/> property. 
            /// </summary>
            public static PropertyInfo<Boolean> AllowCallbackRequestOnAbandon = RegisterProperty<Boolean>(typeof(CallbackGlobal), new PropertyInfo<Boolean>("AllowCallbackRequestOnAbandon", "AllowCallbackRequestOnAbandon", false) { FieldName = "AllowCallbackRequestOnAbandon", FieldType = typeof(Boolean) });
            /// <summary>
            /// Gets static metadata for the 
            /// <see cref="CallbackGlobal.P:AllowCallbackRequestOnShortAbandon"/> property. 
            /// </summary>
            public static PropertyInfo<Boolean> AllowCallbackRequestOnShortAbandon = RegisterProperty<Boolean>(typeof(CallbackGlobal), new PropertyInfo<Boolean>("AllowCallbackRequestOnShortAbandon", "AllowCallbackRequestOnShortAbandon", false) { FieldName = "AllowCallbackRequestOnShortAbandon", FieldType = typeof(Boolean) });
            /// <summary>
            /// Gets static metadata for the 
            /// <see cref="CallbackGlobal.P:QueueIdForCallbackAbandon"/> property. 
            /// </summary>
            public static PropertyInfo<Guid> QueueIdForCallbackAbandon = RegisterProperty<Guid>(typeof(CallbackGlobal), new PropertyInfo<Guid>("QueueIdForCallbackAbandon", "QueueIdForCallbackAbandon", Guid.Empty) { FieldName = "FKQueueForCallbackAbandon", FieldType = typeof(Guid) });
            /// <summary>
            /// Gets static metadata for the 
            /// <see cref="CallbackGlobal.P:OutboundCallbackWorfklowIdForAbandon"/> property. 
            /// </summary>
            public static PropertyInfo<Guid> OutboundCallbackWorfklowIdForAbandon = RegisterProperty<Guid>(typeof(CallbackGlobal), new PropertyInfo<Guid>("OutboundCallbackWorfklowIdForAbandon", "OutboundCallbackWorfklowIdForAbandon", Guid.Empty) { FieldName = "FKOutboundCallbackWorkflowAbandon", FieldType = typeof(Guid) });
            /// <summary>
            /// Gets static metadata for the 
            /// <see cref="CallbackGlobal.P:SiteRefId"/> property. 
            /// </summary>
            public static PropertyInfo<Guid> SiteRefId = RegisterProperty<Guid>(typeof(CallbackGlobal), new PropertyInfo<Guid>("SiteRefId", Resources.SiteRefId, Guid.Empty) { FieldName = "", FieldType = typeof(Guid) });
            /// <summary>
            /// Gets static metadata for the 
            /// <see cref="CallbackGlobal.P:ID"/> property. 
            /// </summary>
            public static PropertyInfo<Guid> ID = RegisterProperty<Guid>(typeof(CallbackGlobal), new PropertyInfo<Guid>("ID", "ID", Guid.Empty) { FieldName = "Pkey", FieldType = typeof(Guid) });
            /// <summary>
            /// Gets static metadata for the 
            /// <see cref="CallbackGlobal.P:Created"/> property. 
            /// </summary>
            public static PropertyInfo<DateTime> Created = RegisterProperty<DateTime>(typeof(CallbackGlobal), new PropertyInfo<DateTime>("Created", Resources.Created, DateTime.MinValue) { FieldName = "CreatedOn", FieldType = typeof(DateTime) });
            /// <summary>
            /// Gets static metadata for the 
            /// <see cref="CallbackGlobal.P:LastModified"/> property. 
            /// </summary>
            public static PropertyInfo<DateTime> LastModified = RegisterProperty<DateTime>(typeof(CallbackGlobal), new PropertyInfo<DateTime>("LastModified", Resources.LastModified, DateTime.MinValue) { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });
            /// <summary>
            /// Gets static metadata for the 
            /// <see cref="CallbackGlobal.P:CreatedBy"/> property. 
            /// </summary>
            public static PropertyInfo<string> CreatedBy = RegisterProperty<string>(typeof(CallbackGlobal), new PropertyInfo<string>("CreatedBy", Resources.CreatedBy, string.Empty) { FieldName = "CreatedBy", FieldType = typeof(string) });
            /// <summary>
            /// Gets static metadata for the 
            /// <see cref="CallbackGlobal.P:LastModifiedBy"/> property. 
            /// </summary>
            public static PropertyInfo<string> LastModifiedBy = RegisterProperty<string>(typeof(CallbackGlobal), new PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, string.Empty) { FieldName = "ModifiedBy", FieldType = typeof(string) });
            #endregion

            /// <summary>
            /// Returns an 
            /// <see cref="IPropertyInfo" /> for a property given the name of the property
            /// </summary>
            /// <param name="propertyName">
            /// The name of the property being requested
            /// </param>
            /// <returns>
            /// The  
            /// <see cref="IPropertyInfo" /> matching the name given
            /// </returns>
            public static IPropertyInfo GetBy(string propertyName)
            {
                // Indexes the shared dictionary, so an unknown name throws KeyNotFoundException
                // instead of returning null.
                return GetAll()[propertyName];
            }

            /// <summary>
            /// Returns an 
            /// <see cref="IDictionary{TKey,TValue}" /> of 
            /// <see cref="IPropertyInfo" /> for each property in this body
            /// </summary>
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    // Built only on the first call; the lock keeps two threads from filling it at
                    // the same time.
                    if (mPropInfoLookup == null)
                    {
                        // instantiate the lookup  
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                        // Keys are property names, for example QueueIdForCallbackAbandon rather
                        // than its column FKQueueForCallbackAbandon; a later entry with the same
                        // name replaces an earlier one.
                        Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => mPropInfoLookup[aInfo.Name] = aInfo);
                    }
                }

                // Every caller receives the same dictionary instance.
                return mPropInfoLookup;
            }
        }
        #endregion
    }
}
