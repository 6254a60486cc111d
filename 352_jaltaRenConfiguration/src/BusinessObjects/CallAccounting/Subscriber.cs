/*
 * Defines a CSLA business object for one call-accounting subscriber, stored in table
 * tblConfig_CA_Subscriber, that holds a reporting number and a subscriber plan reference and
 * manages two many-to-many links: extensions and account codes. The nested Properties class
 * registers each property's metadata and database column once, in a static constructor, and builds
 * a name lookup from a throwaway instance. Each link is driven by a lazily created assignment
 * helper whose PropertyChanged events are re-raised as this entity's own property changes. Saving
 * needs a fixed order: OnBeforeSave moves the assigned members into temporary lists and empties
 * the live ones, InsertUpdateQueryPostOp writes removed and dirtied links through stored
 * procedures and reloads page 1, and OnAfterSave puts the temporary lists back. OnAfterSave
 * dereferences those temporary lists, so it needs OnBeforeSave to have run first on the same
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;
using System.Reflection;

using Csla.Data;
using Csla.Core;
using Csla.Validation;
using Csla;

using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;

namespace jaltaRen.Configuration.BusinessObjects.CallAccounting
{    
    /// <summary>
    /// Fields marked NotUndoable are left out of CSLA undo snapshots, and the NonSerialized
    /// temporary lists are not carried when the object is serialized.
    /// </summary>
    [Serializable()]
    public class Subscriber : Entity<Subscriber>
    {
       #region Properties struct

        /// <summary>
        /// Holds one registered PropertyInfo per property, each with a resource label and a
        /// FieldName that names its database column; SubscriberPlanName and SiteRefId are
        /// registered with an empty FieldName.
        /// </summary>
        public static class Properties
        {
            #region constructor

            /// <summary>
            /// Every registration passes typeof(Subscriber), so all these properties land in the
            /// same registry that the FieldManager later lists in GetAll.
            /// </summary>
            static Properties()
            {
                Reporting = RegisterProperty<string>(typeof(Subscriber), new PropertyInfo<string>("Reporting", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Reporting, string.Empty) { FieldName  = "Reporting", FieldType = typeof(string) });
                // Stored in column FKSubscriberPlan; its label is the literal
                // "SubscriberPlanRefId" rather than a resource string.
                SubscriberPlanRefId = RegisterProperty<Guid>(typeof(Subscriber), new PropertyInfo<Guid>("SubscriberPlanRefId", "SubscriberPlanRefId") { FieldName = "FKSubscriberPlan", FieldType = typeof(Guid) });
                // Has no label and no column, because its value is computed from the plan lookup
                // in the SubscriberPlanName getter.
                SubscriberPlanName = RegisterProperty<string>(typeof(Subscriber), new PropertyInfo<string>("SubscriberPlanName", "", string.Empty) { FieldName = "", FieldType = typeof(string)});
                // The key is stored in column Pkey; Initialize copies this column name onto the
                // base entity's ID property.
                ID = RegisterProperty<Guid>(typeof(Subscriber), new PropertyInfo<Guid>("ID","ID") { FieldName = "Pkey",  FieldType = typeof(Guid)});
                Name = RegisterProperty<string>(typeof(Subscriber), new PropertyInfo<string>("Name", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Name,string.Empty) { FieldName = "Name", FieldType = typeof(string) });
                // The audit columns are named differently from the properties: Created reads
                // CreatedOn and LastModified reads ModifiedOn.
                Created = RegisterProperty<DateTime>(typeof(Subscriber), new PropertyInfo<DateTime>("Created", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Created) { FieldName = "CreatedOn", FieldType = typeof(DateTime) });
                LastModified = RegisterProperty<DateTime>(typeof(Subscriber), new PropertyInfo<DateTime>("LastModified",jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModified) { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });
                CreatedBy = RegisterProperty<string>(typeof(Subscriber), new PropertyInfo<string>("CreatedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.CreatedBy, string.Empty) { FieldName = "CreatedBy", FieldType = typeof(string) });
                LastModifiedBy = RegisterProperty<string>(typeof(Subscriber), new PropertyInfo<string>("LastModifiedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModifiedBy, string.Empty) { FieldName = "ModifiedBy", FieldType = typeof(string) });
                // FieldName is empty, so this property is not tied to any column of this table.
                SiteRefId = RegisterProperty<Guid>(typeof(Subscriber), new PropertyInfo<Guid>("SiteRefId", jaltaRen.Configuration.BusinessObjects.Properties.Resources.SiteRefId) { FieldName = "", FieldType = typeof(Guid) });
            }

            #endregion

            #region static fields
            /// <summary>
            /// An instance kept only so GetAll can reach FieldManager.GetRegisteredProperties.
            /// </summary>
            private static Subscriber local;                 
            /// <summary>
            /// Cache keyed by PropertyInfo.Name, filled on the first GetAll call.
            /// </summary>
            private static IDictionary<string, IPropertyInfo> mPropInfoLookup;

            /// <summary>
            /// sync guards creation of the instance, and lLookupSync guards building of the lookup
            /// dictionary.
            /// </summary>
            private static object sync = new object();
            private static object lLookupSync = new object();
            #endregion

            #region methods   
                             
            /// <summary>
            /// Checks for null before taking the lock and then builds the instance through the
            /// private parameterless constructor.
            /// </summary>
            private static Subscriber Local
            {
                get { if(local == null) lock(sync) local = new Subscriber();  return local; }
            }

            /// <summary>
            /// Copies the Name and ID column names ("Name" and "Pkey") onto the generic base's
            /// property infos, so base entity code uses the same columns as this class.
            /// </summary>
            internal static void Initialize()
            {
                Entity<Subscriber>.Properties.Name.FieldName = Properties.Name.FieldName;
                Entity<Subscriber>.Properties.ID.FieldName = Properties.ID.FieldName;
            }

            /// <summary>
            /// Dictionary indexing throws KeyNotFoundException for a name that was never
            /// registered; GetBy("Reporting") returns the info registered under "Reporting".
            /// </summary>
            public static IPropertyInfo GetBy(string propertyName)
            {
                return GetAll()[propertyName];
            }

            /// <summary>
            /// The dictionary is built once under the lock, and every later call returns the same
            /// instance.
            /// </summary>
            public static IDictionary<String, IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                        // Index assignment rather than Add means a repeated name overwrites the
                        // earlier entry instead of throwing.
                        Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => mPropInfoLookup[aInfo.Name] = aInfo);
                    }
                }

                return mPropInfoLookup;
            }

            #endregion


           #region static properties

            /// <summary>
            /// Assigned by the static constructor above, before any other member of this class can
            /// read them.
            /// </summary>
            public static PropertyInfo<string> Reporting;
            public static PropertyInfo<Guid> SubscriberPlanRefId;
            public static PropertyInfo<string> SubscriberPlanName;
            public static PropertyInfo<Guid> ID;
            public static PropertyInfo<string> Name;
            public static PropertyInfo<DateTime> Created;
            public static PropertyInfo<DateTime> LastModified;
            public static PropertyInfo<string> CreatedBy;
            public static PropertyInfo<string> LastModifiedBy;
            public static PropertyInfo<Guid> SiteRefId;
            #endregion
        }
        #endregion 

        #region static methods

        /// <summary>
        /// Returns a new blank instance on each call, never a shared one.
        /// </summary>
        public static Subscriber Empty
        {
            get { return new Subscriber(); }
        }
        #endregion

        #region member variables

        /// <summary>
        /// Backing value for Reporting, filled by LoadFields and validated as required.
        /// </summary>
        private string m_reporting;

        /// <summary>
        /// Cached plan object resolved by GetSubscriberPlan; it is excluded from undo, so undo
        /// restores only the id field below.
        /// </summary>
        [NotUndoable]
        private SubscriberPlan m_subscriberplan = null;

        /// <summary>
        /// The persisted plan key; Guid.Empty means no plan is assigned, which the warning rule
        /// reports.
        /// </summary>
        private Guid m_subscriberplanRefId = Guid.Empty;

        /// <summary>
        /// Created on first read of ExtensionAssignmentHelper.
        /// </summary>
        [NotUndoable]
        private AssignmentHelper<ExtensionCollection, Extension> m_extensionAssignmentHelper;

        /// <summary>
        /// Holds assigned extensions only between OnBeforeSave and OnAfterSave, and is null at all
        /// other times.
        /// </summary>
        [NonSerialized]
        [NotUndoable]
        private ExtensionCollection m_tempAssignedExtensions;

        /// <summary>
        /// Created on first read of AccountCodeAssignmentHelper.
        /// </summary>
        [NotUndoable]
        private AssignmentHelper<AccountCodeCollection, AccountCode> m_accountCodeAssignmentHelper;

        /// <summary>
        /// Holds assigned account codes only between OnBeforeSave and OnAfterSave, and is null at
        /// all other times.
        /// </summary>
        [NonSerialized]
        [NotUndoable]
        private AccountCodeCollection m_tempAssignedAccountCodes;

        #endregion

        #region constructor

        /// <summary>
        /// Used by Empty and by Properties.Local.
        /// </summary>
        private Subscriber() { }

        internal Subscriber(Guid id): base(id) { }

        /// <summary>
        /// Builds the entity from a query row; aIsChild is passed through to the base constructor.
        /// </summary>
        public Subscriber(IQueryResult aResult, bool aIsChild):base(aResult, aIsChild) {}

        /// <summary>
        /// Sets the table name first and then aligns the base Name and ID column names through
        /// Properties.Initialize.
        /// </summary>
        static Subscriber()
        {
            SetTableName("tblConfig_CA_Subscriber");
            Properties.Initialize();
        }

        #endregion

        #region Frontend AssignmentHelpers

        /// <summary>
        /// On first access, creates the helper and subscribes to it, so that helper changes surface
        /// as AssignedExtensions or UnassignedExtensions changes on this entity.
        /// </summary>
        [Browsable(false)]
        protected AssignmentHelper<ExtensionCollection, Extension> ExtensionAssignmentHelper
        {
            get
            {
                if (this.m_extensionAssignmentHelper == null)
                {
                    this.m_extensionAssignmentHelper = new AssignmentHelper<ExtensionCollection, Extension>();
                    this.m_extensionAssignmentHelper.PropertyChanged += new PropertyChangedEventHandler(m_extensionAssignmentHelper_PropertyChanged);
                }
                return this.m_extensionAssignmentHelper;
            }
        }

        /// <summary>
        /// Same lazy creation and event hookup as the extension helper, mapped to
        /// AssignedAccountCodes and UnassignedAccountCodes.
        /// </summary>
        [Browsable(false)]
        protected AssignmentHelper<AccountCodeCollection, AccountCode> AccountCodeAssignmentHelper
        {
            get
            {
                if (this.m_accountCodeAssignmentHelper == null)
                {
                    this.m_accountCodeAssignmentHelper = new AssignmentHelper<AccountCodeCollection, AccountCode>();
                    this.m_accountCodeAssignmentHelper.PropertyChanged += new PropertyChangedEventHandler(m_accountCodeAssignmentHelper_PropertyChanged);
                }
                return this.m_accountCodeAssignmentHelper;
            }
        }

        #endregion

        #region AddBusinessRules

        /// <summary>
        /// Name and Reporting rules are errors at priority 1, and the missing-plan rule is a
        /// warning at priority 2.
        /// </summary>
        protected override void AddBusinessRules()
        {
            //name required
            ValidationRules.AddRule(Util.CommonRules.StringRequired, new RuleArgs("Name", RuleSeverity.Error) { Description = jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorEmptyName }, 1);

            ValidationRules.AddRule(Util.CommonRules.StringRequired, new RuleArgs("Reporting", RuleSeverity.Error) { Description = jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorEmptyReportingNumber }, 1);

            // A subscriber with SubscriberPlanRefId equal to Guid.Empty is flagged with a warning
            // rather than an error.
            ValidationRules.AddRule(Util.CommonRules.EmptyGuidValdation, new RuleArgs("SubscriberPlanRefId", RuleSeverity.Warning) { Description = jaltaRen.Configuration.BusinessObjects.Properties.Resources.WarningNoSubscriberPlanAssigned }, 2);
        }

        #endregion

        #region entity overrides

        /// <summary>
        /// Returns the table name paired with the reporting number as this entity's constraint
        /// values.
        /// </summary>
        protected override string[] ConstraintValues()
        {
            return new string[] { TableName, Reporting };
        }

        /// <summary>
        /// Columns are found through each PropertyInfo's FieldName, so the plan id comes from
        /// FKSubscriberPlan; backing fields are set directly, so no change notifications are
        /// raised.
        /// </summary>
        protected override void LoadFields(IQueryResult aQueryResult)
        {
            m_reporting = aQueryResult.GetField<string>(Properties.Reporting);
            m_subscriberplanRefId = aQueryResult.GetField<Guid>(Properties.SubscriberPlanRefId);
        }

        /// <summary>
        /// Adds the two subscriber-specific values to the parameter dictionary under their
        /// registered property infos.
        /// </summary>
        protected override void AdditionalParams(IDictionary<string, Object> aParams)
        {
            AddParamTo(aParams, Properties.Reporting, Reporting);
            AddParamTo(aParams, Properties.SubscriberPlanRefId, SubscriberPlanRefId);
        }
        
        /// <summary>
        /// Uses the caller's open connection to write link-table changes: removed extensions,
        /// dirtied extensions, removed account codes, then dirtied account codes, one
        /// stored-procedure call per member. For example, one removed and two dirtied extensions
        /// give three calls.
        /// </summary>
        protected override void InsertUpdateQueryPostOp(IDbConnection aConnection)
        {
            // Each call passes this subscriber's ID together with the member's ID.
            foreach (var extension in this.ExtensionAssignmentHelper.PagingStateHelper.MembersRemoved)
            {
                ExecuteNonQuery(aConnection, "proc_RemoveExtensionSubscriberMembers",
                    new KeyValuePair<String, Object>("@FKSubscriber", this.ID),
                    new KeyValuePair<String, Object>("@FKExtension", extension.ID));
            }

            foreach (var extension in this.ExtensionAssignmentHelper.PagingStateHelper.MembersDirtied)
            {
                ExecuteNonQuery(aConnection, "proc_InsertExtensionSubscriberMembers",
                    new KeyValuePair<String, Object>("@FKSubscriber", this.ID),
                    new KeyValuePair<String, Object>("@FKExtension", extension.ID));
            }

            foreach (var accountCode in this.AccountCodeAssignmentHelper.PagingStateHelper.MembersRemoved)
            {
                ExecuteNonQuery(aConnection, "proc_RemoveAccountCodeSubscriberMembers",
                    new KeyValuePair<String, Object>("@FKSubscriber", this.ID),
                    new KeyValuePair<String, Object>("@FKAccountCode", accountCode.ID));
            }

            foreach (var accountCode in this.AccountCodeAssignmentHelper.PagingStateHelper.MembersDirtied)
            {
                ExecuteNonQuery(aConnection, "proc_InsertAccountCodeSubscriberMembers",
                    new KeyValuePair<String, Object>("@FKSubscriber", this.ID),
                    new KeyValuePair<String, Object>("@FKAccountCode", accountCode.ID));
            }

            //reset the state of assignment helpers
            this.m_extensionAssignmentHelper.PagingStateHelper.ResetState();
            // Both resets run only after all four loops have finished reading the removed and
            // dirtied lists.
            this.m_accountCodeAssignmentHelper.PagingStateHelper.ResetState();

            //force load on assigned, in order to bring back the Created and Modified details that update each respective member table
            AccountCodeAssignmentHelper.Assigned.WhereIsAssignedToSubscriber(ID);
            // Reloads page 1 at the helper's current page size, not the full list; the filter is
            // set on the line above before loading.
            AccountCodeAssignmentHelper.LoadAssigned(1, AccountCodeAssignmentHelper.PagingStateHelper.PageSize);

            ExtensionAssignmentHelper.Assigned.WhereIsAssignedToSubscriber(ID);
            ExtensionAssignmentHelper.LoadAssigned(1, ExtensionAssignmentHelper.PagingStateHelper.PageSize);
            
        }

        void ExecuteNonQuery(IDbConnection aConnection, String aCommandText, params KeyValuePair<String, Object>[] aParams)
        {
            using (var command = aConnection.CreateCommand())
            {
                command.CommandText = aCommandText;
                command.CommandType = CommandType.StoredProcedure;

                foreach (var item in aParams)
	            {
                    mDbWrapper.AddParamWithValue(command, item.Key, item.Value);
	            }
                
                command.ExecuteNonQuery();
            }
        }

        #endregion

        #region base overrides

        /// <summary>
        /// Reading the helper properties creates the helpers if they do not exist yet; both are
        /// marked old before the entity itself.
        /// </summary>
        internal override void MarkOld()
        {
            if (this.ExtensionAssignmentHelper != null)
            {
                this.ExtensionAssignmentHelper.MarkOld();
            }

            if (this.AccountCodeAssignmentHelper != null)
            {
                this.AccountCodeAssignmentHelper.MarkOld();
            }

            base.MarkOld();
        }

        #endregion

        #region assign helpers event handlers

        /// <summary>
        /// Maps the helper's "Assigned" to "AssignedAccountCodes" and "Unassigned" to
        /// "UnassignedAccountCodes"; any other name leaves the string empty, which is what gets
        /// passed to PropertyHasChanged.
        /// </summary>
        protected virtual void m_accountCodeAssignmentHelper_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            String lPropertyName = String.Empty;
            if (e.PropertyName == "Assigned")
            {
                lPropertyName = "AssignedAccountCodes";
            }
            else if (e.PropertyName == "Unassigned")
            {
                lPropertyName = "UnassignedAccountCodes";
            }
                        
            this.PropertyHasChanged(lPropertyName);
        }

        /// <summary>
        /// Same mapping as for account codes, using "AssignedExtensions" and
        /// "UnassignedExtensions".
        /// </summary>
        protected virtual void m_extensionAssignmentHelper_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            String lPropertyName = String.Empty;
            if (e.PropertyName == "Assigned")
            {
                lPropertyName = "AssignedExtensions";
            }
            else if (e.PropertyName == "Unassigned")
            {
                lPropertyName = "UnassignedExtensions";
            }

            this.PropertyHasChanged(lPropertyName);
        }

        #endregion

        #region member properties

        [PropertyMetadata("Reporting")]
        public string Reporting
        {
            get { return m_reporting; }
            // Raises a change notification only when the new string differs by value from the
            // current one.
            set
            {
                if (m_reporting != value)
                {
                    m_reporting = value;
                    PropertyHasChanged("Reporting");
                }
            }
        }
        
        [PropertyMetadata("FKSubscriberPlan")]
        public Guid SubscriberPlanRefId
        {
            get { return m_subscriberplanRefId; }
            // Also announces SubscriberPlanName, because that value is derived from this id on
            // every read.
            set
            {
                if (!m_subscriberplanRefId.Equals(value))
                {
                    m_subscriberplanRefId = value;
                    PropertyHasChanged("SubscriberPlanRefId");
                    PropertyHasChanged("SubscriberPlanName");
                }
            }
        }

        /// <summary>
        /// Returns null and drops the cache when the id is empty. It re-reads the plan from
        /// LookUpManager.SubscriberPlanAll when nothing is cached or when the cached plan's ID no
        /// longer matches, for example after SubscriberPlanRefId has been set directly.
        /// </summary>
        public SubscriberPlan GetSubscriberPlan()
        {
            if (m_subscriberplanRefId == Guid.Empty)
			{
			    m_subscriberplan = null;
			}
            else if (m_subscriberplan == null || m_subscriberplan.ID != m_subscriberplanRefId)
            {
                m_subscriberplan = LookUpManager.SubscriberPlanAll[m_subscriberplanRefId];
            }
            
            return m_subscriberplan;
        }

        /// <summary>
        /// Caches the new plan and then sets the id through the property so that both notifications
        /// fire; passing null sets the id to Guid.Empty.
        /// </summary>
        public void SetSubscriberPlan(SubscriberPlan value)
        {
            if (m_subscriberplan != value)
            {
                m_subscriberplan = value;
                if (m_subscriberplan == null)
                {
                    SubscriberPlanRefId = Guid.Empty;
                }
                else
                {
                    SubscriberPlanRefId = m_subscriberplan.ID;
                }
            }
        }

        /// <summary>
        /// Has no backing field; each read looks up the name for the current SubscriberPlanRefId in
        /// the plan lookup collection.
        /// </summary>
        [PropertyMetadata("")]
        public string SubscriberPlanName
        {
            get
            {
                return LookupManagerEx.GetLookupValueList<SubscriberPlanCollection>().FindNameByID(SubscriberPlanRefId);
            }
        }

        #endregion

        #region OnBeforeSave

        /// <summary>
        /// Updates each Unassigned total first, then copies every assigned member into a temporary
        /// list and empties the live Assigned collection, with list-change events switched off.
        /// </summary>
        public override void OnBeforeSave()
        {
            base.OnBeforeSave();

            //which could be left in a temp state if an assignment occurs before saving
            ExtensionAssignmentHelper.Unassigned.TotalNumberOfRecords = ExtensionAssignmentHelper.PagingStateHelper.TotalNumberOfNonMemberRecords(this.m_extensionAssignmentHelper.Unassigned);
            AccountCodeAssignmentHelper.Unassigned.TotalNumberOfRecords = AccountCodeAssignmentHelper.PagingStateHelper.TotalNumberOfNonMemberRecords(this.m_accountCodeAssignmentHelper.Unassigned);

            //create a temporary list of assigned ExtensionCollection
            ExtensionAssignmentHelper.Assigned.RaiseListChangedEvents = false;
            // List-change events on Assigned stay off from here until OnAfterSave switches them
            // back on.
            m_tempAssignedExtensions = new ExtensionCollection();
            foreach (Extension assignedExtension in ExtensionAssignmentHelper.Assigned)
            {
                m_tempAssignedExtensions.Add(assignedExtension);
            }
            // Assigned is emptied only after every member has been copied into the temporary list.
            ExtensionAssignmentHelper.Assigned.EraseAll();

            //create a temporary list of assigned AccountCodeCollection
            AccountCodeAssignmentHelper.Assigned.RaiseListChangedEvents = false;
            m_tempAssignedAccountCodes = new AccountCodeCollection();
            foreach (AccountCode assignedAccountCode in AccountCodeAssignmentHelper.Assigned)
            {
                m_tempAssignedAccountCodes.Add(assignedAccountCode);
            }
            AccountCodeAssignmentHelper.Assigned.EraseAll();
        }

        #endregion

        #region OnAfterSave

        /// <summary>
        /// Resets both helpers, marks the temporary members old, adds them back to Assigned, takes
        /// each Assigned total from updatedItem, clears the temporary lists and switches list
        /// events back on.
        /// </summary>
        public override void OnAfterSave(Subscriber updatedItem)
        {
            base.OnAfterSave(updatedItem);

            //reset the state of assignment helpers
            this.ExtensionAssignmentHelper.PagingStateHelper.ResetState();
            this.AccountCodeAssignmentHelper.PagingStateHelper.ResetState();

            //restore temporarily assigned list of ExtensionCollection items
            m_tempAssignedExtensions.MarkOld();
            foreach (Extension assignedExtension in m_tempAssignedExtensions)
            {
                ExtensionAssignmentHelper.Assigned.Add(assignedExtension);
            }
            // The assigned total is taken from updatedItem's helper rather than recomputed on this
            // instance.
            ExtensionAssignmentHelper.Assigned.TotalNumberOfRecords = updatedItem.ExtensionAssignmentHelper.Assigned.TotalNumberOfRecords;
            // The temporary list is erased only after its members have been re-added to Assigned,
            // and the field is then nulled.
            m_tempAssignedExtensions.EraseAll();
            m_tempAssignedExtensions = null;
            ExtensionAssignmentHelper.Assigned.RaiseListChangedEvents = true;

            //restore temporarily assigned list of AccountCodeCollection items
            m_tempAssignedAccountCodes.MarkOld();
            foreach (AccountCode assignedAccountCode in m_tempAssignedAccountCodes)
            {
                AccountCodeAssignmentHelper.Assigned.Add(assignedAccountCode);
            }
            AccountCodeAssignmentHelper.Assigned.TotalNumberOfRecords = updatedItem.AccountCodeAssignmentHelper.Assigned.TotalNumberOfRecords;
            m_tempAssignedAccountCodes.EraseAll();
            m_tempAssignedAccountCodes = null;
            AccountCodeAssignmentHelper.Assigned.RaiseListChangedEvents = true;
        }

        #endregion

        #region validators

        /// <summary>
        /// Valid only when the base entity and both assigned collections are valid; the unassigned
        /// collections are not checked.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                return base.IsValid &&
                    this.ExtensionAssignmentHelper != null && this.ExtensionAssignmentHelper.Assigned.IsValid &&
                    this.AccountCodeAssignmentHelper != null && this.AccountCodeAssignmentHelper.Assigned.IsValid;
            }
        }

        /// <summary>
        /// Dirty when the base entity or either assigned collection is dirty; the unassigned
        /// collections are not consulted.
        /// </summary>
        public override bool IsDirty
        {
            get
            {
                return base.IsDirty
                    || (m_extensionAssignmentHelper != null && m_extensionAssignmentHelper.Assigned.IsDirty)
                    || (AccountCodeAssignmentHelper != null && AccountCodeAssignmentHelper.Assigned.IsDirty);
            }
        }

        #endregion

        #region assignment helper methods

        /// <summary>
        /// Returns the helper's live collection, not a copy.
        /// </summary>
        [Browsable(false)]
        public ExtensionCollection AssignedExtensions
        {
            get
            {
                return this.ExtensionAssignmentHelper.Assigned;
            }
        }   

        [Browsable(false)]
        public ExtensionCollection UnassignedExtensions
        {
            get
            {
                return this.ExtensionAssignmentHelper.Unassigned;
            }
        }

        /// <summary>
        /// Passes -1 for both the page index and the page size to the paged overload.
        /// </summary>
        public ExtensionCollection LoadAssignedExtensions()
        {
            return this.LoadAssignedExtensions(-1, -1);
        }

        /// <summary>
        /// The filter for this subscriber's ID must be set on Assigned before LoadAssigned runs.
        /// </summary>
        public ExtensionCollection LoadAssignedExtensions(int aPageIndex, int aPageSize)
        {
            ExtensionAssignmentHelper.Assigned.WhereIsAssignedToSubscriber(this.ID);
            return this.ExtensionAssignmentHelper.LoadAssigned(aPageIndex, aPageSize);
        }

        public ExtensionCollection LoadUnassignedExtensions()
        {
            return this.LoadUnassignedExtensions(-1, -1);
        }

        /// <summary>
        /// The unassigned filter takes no subscriber id, unlike the assigned filter.
        /// </summary>
        public ExtensionCollection LoadUnassignedExtensions(int aPageIndex, int aPageSize)
        {
            ExtensionAssignmentHelper.Unassigned.WhereIsNotAssignedToSubscriber();
            return this.ExtensionAssignmentHelper.LoadUnassigned(aPageIndex, aPageSize);
        }

        [Browsable(false)]
        public AccountCodeCollection AssignedAccountCodes
        {
            get
            {
                return this.AccountCodeAssignmentHelper.Assigned;
            }
        }

        [Browsable(false)]
        public AccountCodeCollection UnassignedAccountCodes
        {
            get
            {
                return this.AccountCodeAssignmentHelper.Unassigned;
            }
        }

        public AccountCodeCollection LoadAssignedAccountCodes()
        {
            return this.LoadAssignedAccountCodes(-1, -1);
        }

        /// <summary>
        /// Sets the filter to this subscriber's ID and then loads the requested page through the
        /// helper.
        /// </summary>
        public AccountCodeCollection LoadAssignedAccountCodes(int aPageIndex, int aPageSize)
        {
            AccountCodeAssignmentHelper.Assigned.WhereIsAssignedToSubscriber(this.ID);
            return this.AccountCodeAssignmentHelper.LoadAssigned(aPageIndex, aPageSize);
        }

        public AccountCodeCollection LoadUnassignedAccountCodes()
        {
            return this.LoadUnassignedAccountCodes(-1, -1);
        }

        public AccountCodeCollection LoadUnassignedAccountCodes(int aPageIndex, int aPageSize)
        {
            AccountCodeAssignmentHelper.Unassigned.WhereIsNotAssignedToSubscriber();
            return this.AccountCodeAssignmentHelper.LoadUnassigned(aPageIndex, aPageSize);
        }

        /// <summary>
        /// Hands the whole array to the helper; the single-item overload below wraps its argument
        /// in a one-element array.
        /// </summary>
        public void AssignAccountCodes(AccountCode[] accountCodes)
        {
            AccountCodeAssignmentHelper.Assign(accountCodes);
        }

        public void AssignAccountCodes(AccountCode accountCode)
        {
            AssignAccountCodes(new AccountCode[] { accountCode });
        }

        /// <summary>
        /// Unassigns through the helper; the single-item overload below wraps its argument in a
        /// one-element array.
        /// </summary>
        public void UnassignAccountCodes(AccountCode[] accountCodes)
        {
            AccountCodeAssignmentHelper.Unassign(accountCodes);
        }

        public void UnassignAccountCodes(AccountCode accountCode)
        {
            UnassignAccountCodes(new AccountCode[] { accountCode });
        }

        public void AssignExtensions(Extension[] extensions)
        {
            ExtensionAssignmentHelper.Assign(extensions);
        }

        public void AssignExtensions(Extension extension)
        {
            AssignExtensions(new Extension[] { extension });
        }

        public void UnassignExtensions(Extension[] extensions)
        {
            ExtensionAssignmentHelper.Unassign(extensions);
        }

        public void UnassignExtensions(Extension extension)
        {
            UnassignExtensions(new Extension[] { extension });
        }

        /// <summary>
        /// Counts are computed by the paging state helper from the given collection, not read from
        /// the database here.
        /// </summary>
        public int TotalNumberOfAssignedAccountCodes()
        {
            return this.AccountCodeAssignmentHelper.PagingStateHelper.TotalNumberOfMemberRecords(this.AccountCodeAssignmentHelper.Assigned);
        }

        public int TotalNumberOfUnassignedAccountCodes()
        {
            return this.AccountCodeAssignmentHelper.PagingStateHelper.TotalNumberOfNonMemberRecords(this.AccountCodeAssignmentHelper.Unassigned);
        }

        public int TotalNumberOfAssignedExtensions()
        {
            return this.ExtensionAssignmentHelper.PagingStateHelper.TotalNumberOfMemberRecords(this.ExtensionAssignmentHelper.Assigned);
        }

        public int TotalNumberOfUnassignedExtensions()
        {
            return this.ExtensionAssignmentHelper.PagingStateHelper.TotalNumberOfNonMemberRecords(this.ExtensionAssignmentHelper.Unassigned);
        }

        /// <summary>
        /// Returns the helper's integer result; insertNewAssignments is passed through unchanged.
        /// </summary>
        public int SynchronizeAssignedAccountCode(AccountCodeCollection target, Boolean insertNewAssignments)
        {
            return this.AccountCodeAssignmentHelper.PagingStateHelper.SynchronizeMembersCollection(target, insertNewAssignments);
        }

        public int SynchronizeUnassignedAccountCode(AccountCodeCollection target, Boolean insertNewAssignments)
        {
            return this.AccountCodeAssignmentHelper.PagingStateHelper.SynchronizeNonMembersCollection(target, insertNewAssignments);
        }

        public int SynchronizeAssignedExtension(ExtensionCollection target, Boolean insertNewAssignments)
        {
            return this.ExtensionAssignmentHelper.PagingStateHelper.SynchronizeMembersCollection(target, insertNewAssignments);
        }

        public int SynchronizeUnassignedExtension(ExtensionCollection target, Boolean insertNewAssignments)
        {
            return this.ExtensionAssignmentHelper.PagingStateHelper.SynchronizeNonMembersCollection(target, insertNewAssignments);
        }

        #endregion

        /// <summary>
        /// Clones through the base, then discards the copied helper references so the clone's
        /// getters create fresh helpers of its own, and loads only their unassigned lists; the
        /// clone's assigned lists are left unloaded.
        /// </summary>
        public override IEntity Copy()
        {
            var lTarget = (Subscriber)base.Copy();
            lTarget.m_accountCodeAssignmentHelper = null;
            lTarget.m_extensionAssignmentHelper = null;
            lTarget.AccountCodeAssignmentHelper.LoadUnassigned();
            lTarget.ExtensionAssignmentHelper.LoadUnassigned();
            return lTarget;
        }
    }
}
