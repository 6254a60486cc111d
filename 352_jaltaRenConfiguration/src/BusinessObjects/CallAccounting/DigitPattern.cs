/*
 * DigitPattern is a persisted call-accounting entity in tblConfig_CA_DigitPatterns that holds a
 * digit pattern plus Guid references to a rate, a call type and an optional parent pattern, and
 * forms a tree through its Children collection. LoadFields reads the scalar columns, then queries
 * the same table for rows whose FKParent equals this ID and attaches them as children. On save,
 * InsertUpdateQueryPreOp checks that a referenced call type and rate can be loaded and persists
 * them if dirty, AdditionalParams supplies this row's columns, and InsertUpdateQueryPostOp saves
 * dirty children. Children's ListChanged events are forwarded as property changes of this pattern;
 * MarkOld detaches them while it runs, and OnDeserialized reattaches them.
 */
using System;
using System.Collections.Generic;
using Csla.Core;
using System.Linq;
using System.ComponentModel;
using Csla;
using System.Linq.Expressions;
using System.Data;
using System.Collections;
using System.Data.SqlClient;
using System.Runtime.Serialization;
using Csla.Serialization;
using System.Security.Principal;
using System.Security.Permissions;

using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.CallAccounting.Rates;
using jaltaRen.Configuration.BusinessObjects.Reusable;

namespace jaltaRen.Configuration.BusinessObjects.CallAccounting
{
    [Serializable()]
    public partial class DigitPattern : Entity<DigitPattern>, IHasRateEntity
    {
        #region Declarations

        /// <summary>
        /// Cached related objects are kept out of CSLA undo; only the Guid references below are
        /// undone, and each Get method reloads a cache whose ID no longer matches its reference.
        /// </summary>
        [NotUndoable]
        private Rate m_Rate;
        [NotUndoable]
        private CallType m_CallType;
        [NotUndoable]
        private DigitPattern m_Parent;
        private Guid m_RateRefId = Guid.Empty;
        private Guid m_CallTypeRefId = Guid.Empty;
        private string m_Pattern = string.Empty;
        private bool m_TollFraud;
        private Guid m_ParentRefId = Guid.Empty;

        [NotUndoable]
        private DigitPatternCollection m_Children;

        #endregion

        /// <summary>
        /// The table name and the column mappings in Properties.Initialize are set once, before the
        /// first instance is created or any static member is used.
        /// </summary>
        static DigitPattern()
        {
            SetTableName("tblConfig_CA_DigitPatterns");
            Properties.Initialize();
        }

        #region Constructors

        private DigitPattern()
        {
        }

        internal DigitPattern(Guid id)
            : base(id)
        {
            
        }

        public DigitPattern(IQueryResult aResult, bool aIsChild) : base(aResult, aIsChild)
        {
            
        }

        #endregion

        #region Properties
        
        #region properties used to build lists and grids
        /// <summary>
        /// The setter also raises RateName, because RateName is looked up from this ID and would
        /// otherwise show a stale value.
        /// </summary>
        [PropertyMetadata("FKRate")]
        public Guid RateRefId
        {
            get { return m_RateRefId; }
            set
            {
                if (!m_RateRefId.Equals(value))
                {
                    m_RateRefId = value;
                    PropertyHasChanged("RateRefId");
                    PropertyHasChanged("RateName");
                }

            }
        } 

        /// <summary>
        /// CallTypeName is raised too, since it is derived from this ID through the lookup list.
        /// </summary>
        [PropertyMetadata("FKCallType")]
        public Guid CallTypeRefId
        {
            get { return m_CallTypeRefId; }
            set
            {
                if (!m_CallTypeRefId.Equals(value))
                {
                    m_CallTypeRefId = value;
                    PropertyHasChanged("CallTypeRefId");
                    PropertyHasChanged("CallTypeName");
                }
            }
        }

        [PropertyMetadata("FKParent")]
        public Guid ParentRefId
        {
            get { return m_ParentRefId; }
            set
            {
                if (!m_ParentRefId.Equals(value))
                {
                    m_ParentRefId = value;
                    PropertyHasChanged("ParentRefId");
                }
            }
        }

        [PropertyMetadata("IsTollFraud", "TollFraud")]
        public bool IsTollFraud
        {
            get { return m_TollFraud; }
            set
            {
                if (m_TollFraud != value)
                {
                    m_TollFraud = value;
                    PropertyHasChanged("IsTollFraud");
                }
            }
        }

        /// <summary>
        /// Writing Name also overwrites m_Pattern directly, so Name and Pattern stay equal; no
        /// Pattern change is raised from here, only whatever base.Name raises.
        /// </summary>
        [PropertyMetadata("")]
        public new string Name
        {
            get { return base.Name; }
            set
            {
                if (Name != value)
                {
                    m_Pattern = value;
                    base.Name = value;                    
                }
            }
        }

        /// <summary>
        /// Pattern is the stored column, and every change is mirrored into base.Name, so setting
        /// Pattern to "9011" makes Name "9011" as well.
        /// </summary>
        [PropertyMetadata("Pattern")]
        public string Pattern
        {
            get { return m_Pattern; }
            set
            {
                if (m_Pattern != value)
                {
                    m_Pattern = value;
                    PropertyHasChanged("Pattern");
                    base.Name = m_Pattern;
                }
            }
        } 
        #endregion

        /// <summary>
        /// The getter supplies a missing back-reference, for example on a collection created by
        /// DigitPatternCollection.Get in LoadFields, which has no Parent set.
        /// </summary>
        public DigitPatternCollection Children
        {
            get
            {
                if (m_Children != null && m_Children.Parent == null)
                {
                    m_Children.Parent = this;
                }

                return m_Children;
            }
            set
            {
                if (m_Children != value)
                {
                    if (m_Children != null)
                    {
                        m_Children.ListChanged -= children_ListChanged;
                    }
                    m_Children = value;
                    PropertyHasChanged("Children");
                    // The previously assigned collection is detached above; setting null here throws
                    // when subscribing.
                    m_Children.ListChanged += children_ListChanged;
                }
            }
        }

        /// <summary>
        /// Additions, edits and deletions inside Children count as changes to this pattern; the
        /// child property's name is used when the event carries one, otherwise "Children". Other
        /// change kinds, such as Reset, are ignored.
        /// </summary>
        void children_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemAdded ||
                e.ListChangedType == ListChangedType.ItemChanged ||
                e.ListChangedType == ListChangedType.ItemDeleted)
            {
                PropertyHasChanged(e.PropertyDescriptor != null ? e.PropertyDescriptor.Name : "Children");
            }
        }

        /// <summary>
        /// Loads lazily and caches: the parent is fetched again only when ParentRefId no longer
        /// matches the cached object's ID, and a Guid.Empty reference clears the cache and returns
        /// null.
        /// </summary>
        public DigitPattern GetParent()
        {
            if (m_ParentRefId == Guid.Empty)
            {
                m_Parent = null;
            }
            else if (m_Parent == null || m_Parent.ID != m_ParentRefId)
            {
                m_Parent = GetByID(m_ParentRefId);
                // The loaded parent is marked as a child object before it is cached and returned.
                m_Parent.MarkAsChild();
            }
            return m_Parent;
        }

        public void SetParent(DigitPattern value)
        {
            // Null, or the same object as the cached parent, is ignored, so a parent link is
            // removed only by setting ParentRefId to Guid.Empty. Besides ParentRefId's own
            // notification, "Parent" is raised.
            if (value != null && !value.Equals(m_Parent))
            {
                m_Parent = value;
                ParentRefId = m_Parent.ID;
                PropertyHasChanged("Parent");
            }
        }

        /// <summary>
        /// Same caching rule as GetParent: reload only on an ID mismatch, and return null for
        /// Guid.Empty.
        /// </summary>
        public CallType GetCallType()
        {
            if (m_CallTypeRefId == Guid.Empty)
            {
                m_CallType = null;
            }
            else if (m_CallType == null || m_CallType.ID != m_CallTypeRefId)
            {
                m_CallType = CallType.GetByID(m_CallTypeRefId);
            }
            return m_CallType;
        }

        /// <summary>
        /// Reads the name from the shared call type lookup list, without loading or caching a
        /// CallType object.
        /// </summary>
        [Browsable(false)]
        public string CallTypeName
        {
            get
            {
                var items = LookupManagerEx.GetLookupValueList<CallTypeCollection>();
                return items.FindNameByID(this.CallTypeRefId);
            }
        }

        /// <summary>
        /// The string is matched against LookUpManager.CallTypeAll; an unknown name creates a new,
        /// unsaved CallType with that name, which is written later by InsertUpdateQueryPreOp when
        /// this pattern is saved, if it reports dirty.
        /// </summary>
        public void SetCallType(string callType)
        {
            var item = LookUpManager.CallTypeAll.Find(callType);
            if ( item == null)
            {
                item = jaltaRen.Configuration.BusinessObjects.CallAccounting.CallType.New();
                item.Name = callType;
            }
            this.SetCallType(item);
        }

        public void SetCallType(CallType value)
        {
            // Null, or the object already cached, is ignored; setting the ID through the property
            // raises the CallTypeRefId and CallTypeName changes.
            if (value != null && !value.Equals(m_CallType))
            {
                m_CallType = value;
                this.CallTypeRefId = m_CallType.ID;
            }
        }

        /// <summary>
        /// Same lazy load as GetCallType, with Guid.Empty meaning no rate.
        /// </summary>
        public Rate GetRate()
        {
            if (m_RateRefId == Guid.Empty)
            {
                m_Rate = null;
            }
            else if (m_Rate == null || m_Rate.ID != m_RateRefId)
            {
                m_Rate = Rate.GetByID(m_RateRefId);
            }
            return m_Rate;
        }

        public string RateName
        {
            get
            {
                var items = LookupManagerEx.GetLookupValueList<RateCollection>();
                return items.FindNameByID(this.RateRefId);
            }
        }

        public void SetRate(Rate value)
        {
            // As with SetCallType, the cached object is stored first, so a later GetRate finds a
            // matching ID and returns this instance rather than reloading it.
            if (value != null && !value.Equals(m_Rate))
            {
                m_Rate = value;
                this.RateRefId = m_Rate.ID;
            }
        }

        public override bool IsDirty
        {
            get
            {
                // An edit in any child makes this pattern dirty, so a save that starts here
                // reaches the child through InsertUpdateQueryPostOp.
                return base.IsDirty || m_Children != null && m_Children.IsDirty;
            }
        }

        public override EntityCriteria GetDeleteCriteria()
        {
            var eC = base.GetDeleteCriteria();
            // Batch delete is turned off for digit patterns; the rest of the base criteria is
            // kept.
            eC.SupportsBatchDelete = false;
            return eC;
        }

        #endregion

        #region Methods

        protected override void AddBusinessRules()
        {
        }

        #endregion

        #region De-Serialization

        protected override void OnDeserialized(StreamingContext context)
        {
            base.OnDeserialized(context);
            // ensure that event handler gets re-hooked to new instance
            if (m_Children != null)
            {
                m_Children.ListChanged += children_ListChanged;
            }
        }

        #endregion

        /// <summary>
        /// Supplies this row's own column values for insert and update; Name is not among them,
        /// because its text is already carried by Pattern.
        /// </summary>
        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {            
            AddParamTo(aParams, Properties.Pattern, Pattern);
            AddParamTo(aParams, Properties.RateRefId, RateRefId);
            AddParamTo(aParams, Properties.CallTypeRefId, CallTypeRefId);
            AddParamTo(aParams, Properties.ParentRefId, ParentRefId);
            AddParamTo(aParams, Properties.IsTollFraud, IsTollFraud);
        }

        protected override void InsertUpdateQueryPostOp(IDbConnection aConnection)
        {
            // Persist Changes in Children Objects ...
            if (m_Children != null)
            {
                // Only dirty children are saved; clean ones are skipped.
                foreach (var child in m_Children.Where(dp => dp.IsDirty))
                {
                    child.InsertUpdate();
                }
            }
        }

        protected override void LoadFields(IQueryResult aQueryResult)
        {
            // Pattern is assigned through its property, so base.Name is filled too and change
            // notifications fire; the other columns go straight into fields without notifications.
            Pattern = aQueryResult.GetField<string>(Properties.Pattern);
            m_RateRefId = aQueryResult.GetField<Guid>(Properties.RateRefId);
            m_CallTypeRefId = aQueryResult.GetField<Guid>(Properties.CallTypeRefId);
            m_ParentRefId = aQueryResult.GetField<Guid>(Properties.ParentRefId);
            m_TollFraud = aQueryResult.GetField<bool>(Properties.IsTollFraud);
            // Placeholder that is replaced by the fetched collection a few lines below.
            m_Children = new DigitPatternCollection {Parent = this};

            // Fetch Child DigitPatterns ...
            var dC = new DataProviderCriteria(GetType(), TableName, Properties.GetAll(), new WhereInfo(Properties.ParentRefId, ID));
            using (var nextLevelResult = DataProviderManager.GetProvider().GetResultFor(dC))
            {
                m_Children = DigitPatternCollection.Get(nextLevelResult);

                // Immediately Mark Child Collection as Child
                m_Children.ToList().ForEach(dp => dp.SetParent(this));
            }
        }

        protected override void InsertUpdateQueryPreOp(IDbCommand aCommand, IDbConnection aConnection)
        {
            // The base step runs first; the checks below then throw, before this row is written,
            // if a referenced call type or rate cannot be loaded.
            base.InsertUpdateQueryPreOp(aCommand, aConnection);

            #region Process the Call Type

            if (m_CallTypeRefId != Guid.Empty)
            {
                // Call Type Does Exist ...
                var callType = GetCallType();
                if (callType == null)
                {
                    // Call Type Specified but Does Not Exist
                    throw new Exception("The call type provided for this digit pattern does not exist");
                }
                else
                {
                    // Call Type Does exist...
                    if (callType.IsDirty)
                    {
                        // Call Type Does Exist but is Dirty and must be updated
                        callType.ApplyEdit();
                        // DataPortal.Update returns the saved object, so both the local variable
                        // and the cached field are replaced with that result before Save is
                        // called.
                        m_CallType = callType = DataPortal.Update(callType);

                        // Ensure the Datasess data is also updated
                        callType.Save();
                    }
                }
            }

            #endregion

            #region Process the Rate Band

            if (m_RateRefId != Guid.Empty)
            {
                // Rate Does Exist ...
                var rate = GetRate();
                if (rate == null)
                {
                    // Rate Specified but Does Not Exist
                    throw new Exception("The rate provided for this digit pattern does not exist");
                }
                else
                {
                    // Rate Does exist...
                    if (rate.IsDirty)
                    {
                        // Rate Does Exist but is Dirty and must be updated
                        rate.ApplyEdit();
                        // Same sequence as for the call type: apply edits, update through the data
                        // portal, keep the returned object, then save it.
                        m_Rate = rate = DataPortal.Update(rate);

                        // Ensure the Datasess data is also updated
                        rate.Save();
                    }
                }
            }

            #endregion
        }

        protected override UniqueConstraintException GenerateUniquenessException()
        {
            // Name always equals the pattern text, so the exception reports the duplicated
            // pattern.
            return new UniqueConstraintException(Name);
        }

        /// <summary>Not read: the uniqueness exception above names the pattern itself.</summary>
        protected override string[] ConstraintValues()
        {
            return null;
        }

        protected override IDbCommand GetDeleteCommand(IDbConnection connection, EntityCriteria criteria)
        {
            // Returns a bare command; SetupDeleteCommand fills it in with the stored procedure and
            // the ID.
            return connection.CreateCommand();
        }

        protected override void SetupDeleteCommand(IDbCommand command, EntityCriteria criteria)
        {
            command.CommandType = CommandType.StoredProcedure;
            command.CommandText = "proc_DeletetblConfig_CA_DigitPatterns";
            // The delete procedure takes only the primary key, added under the Pkey column
            // mapping.
            mDbWrapper.AddParamWithValue(command, Properties.ID, criteria.ID);
        }

        internal void LoadInternal(Guid id)
        {
            // Refetches this same instance in place by ID, rather than returning a new object.
            DataPortal_Fetch(new EntityCriteria(id));
        }

        internal override void MarkOld()
        {
            try
            {
                // The handler is detached and list and child events are turned off, so marking the
                // children old does not come back as property changes on this pattern.
                if (m_Children != null)
                {
                    m_Children.ListChanged -= children_ListChanged;
                    m_Children.RaiseListChangedEvents = false;
                    m_Children.RaisePropertyChangedEventOnChildren = false;
                    m_Children.MarkOld();
                }
                base.MarkOld();
            }
            finally
            {
                // Runs even if MarkOld throws. Because -= comes before +=, exactly one
                // subscription remains whether or not one existed before, for example after
                // LoadFields, which assigns m_Children without subscribing.
                if (m_Children != null)
                {
                    m_Children.RaiseListChangedEvents = true;
                    m_Children.RaisePropertyChangedEventOnChildren = true;
                    m_Children.ListChanged += children_ListChanged;
                }
            }            
        }
    }
}
