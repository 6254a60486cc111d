using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Runtime.Serialization;
using Csla;
using Csla.Core;
using Csla.Validation;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using CommonRules = jaltaRen.Configuration.BusinessObjects.Util.CommonRules;

namespace jaltaRen.Configuration.BusinessObjects.CallAccounting
{
    /// <summary>
    /// A subscriber plan (tblConfig_CA_SubscriberPlan): the inbound, internal and outbound digit pattern
    /// trees, the inbound DNIS and the minimum costed duration that the subscribers, DNIS and employees
    /// billed under it are rated by. Unlike a carrier plan it is not assigned to media servers or trunk groups.
    /// </summary>
    [Serializable]
    public partial class SubscriberPlan : Entity<SubscriberPlan>, IDigitPatternPlan
    {
        /// <summary>The registered properties and the columns they map to.</summary>
        public static class Properties
        {
            private static SubscriberPlan local;
            private static IDictionary<string, IPropertyInfo> mPropInfoLookup;
            private static readonly object sync = new object();

            public static PropertyInfo<Guid> InboundPatternRootRefId;
            public static PropertyInfo<Guid> InternalPatternRootRefId;
            public static PropertyInfo<Guid> OutboundPatternRootRefId;
            public static PropertyInfo<int> MinDurationToCost;
            public static PropertyInfo<TimeSpan> MinDurationToCostTime;
            public static PropertyInfo<Guid> ID;
            public static PropertyInfo<string> Name;
            public static PropertyInfo<DateTime> Created;
            public static PropertyInfo<DateTime> LastModified;
            public static PropertyInfo<string> CreatedBy;
            public static PropertyInfo<string> LastModifiedBy;
            public static PropertyInfo<Guid> SiteRefId;

            static Properties()
            {
                InboundPatternRootRefId = RegisterProperty<Guid>(typeof(SubscriberPlan), new PropertyInfo<Guid>("InboundPatternRootRefId", "InboundPatternRootRefId", Guid.Empty, RelationshipTypes.PrivateField) { FieldName = "FKInboundPatternRoot", FieldType = typeof(Guid) });
                InternalPatternRootRefId = RegisterProperty<Guid>(typeof(SubscriberPlan), new PropertyInfo<Guid>("InternalPatternRootRefId", "InternalPatternRootRefId", Guid.Empty, RelationshipTypes.PrivateField) { FieldName = "FKInternalPatternRoot", FieldType = typeof(Guid) });
                OutboundPatternRootRefId = RegisterProperty<Guid>(typeof(SubscriberPlan), new PropertyInfo<Guid>("OutboundPatternRootRefId", "OutboundPatternRootRefId", Guid.Empty, RelationshipTypes.PrivateField) { FieldName = "FKOutboundPatternRoot", FieldType = typeof(Guid) });
                MinDurationToCost = RegisterProperty<int>(typeof(SubscriberPlan), new PropertyInfo<int>("MinDurationToCost", global::jaltaRen.Configuration.BusinessObjects.Properties.Resources.MinDurationToCost, 0, RelationshipTypes.PrivateField) { FieldName = "MinDurationToCost", FieldType = typeof(int) });
                MinDurationToCostTime = RegisterProperty<TimeSpan>(typeof(SubscriberPlan), new PropertyInfo<TimeSpan>("MinDurationToCostTime", global::jaltaRen.Configuration.BusinessObjects.Properties.Resources.MinDurationToCostTime, TimeSpan.Zero, RelationshipTypes.PrivateField) { FieldName = "", FieldType = typeof(TimeSpan) });
                ID = RegisterProperty<Guid>(typeof(SubscriberPlan), new PropertyInfo<Guid>("ID", "ID", Guid.Empty, RelationshipTypes.PrivateField) { FieldName = "Pkey", FieldType = typeof(Guid) });
                Name = RegisterProperty<string>(typeof(SubscriberPlan), new PropertyInfo<string>("Name", global::jaltaRen.Configuration.BusinessObjects.Properties.Resources.Name, string.Empty, RelationshipTypes.PrivateField) { FieldName = "Name", FieldType = typeof(string) });
                Created = RegisterProperty<DateTime>(typeof(SubscriberPlan), new PropertyInfo<DateTime>("Created", global::jaltaRen.Configuration.BusinessObjects.Properties.Resources.Created, DateTime.MinValue, RelationshipTypes.PrivateField) { FieldName = "CreatedOn", FieldType = typeof(DateTime) });
                LastModified = RegisterProperty<DateTime>(typeof(SubscriberPlan), new PropertyInfo<DateTime>("LastModified", global::jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModified, DateTime.MinValue, RelationshipTypes.PrivateField) { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });
                CreatedBy = RegisterProperty<string>(typeof(SubscriberPlan), new PropertyInfo<string>("CreatedBy", global::jaltaRen.Configuration.BusinessObjects.Properties.Resources.CreatedBy, string.Empty, RelationshipTypes.PrivateField) { FieldName = "CreatedBy", FieldType = typeof(string) });
                LastModifiedBy = RegisterProperty<string>(typeof(SubscriberPlan), new PropertyInfo<string>("LastModifiedBy", global::jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModifiedBy, string.Empty, RelationshipTypes.PrivateField) { FieldName = "ModifiedBy", FieldType = typeof(string) });
                SiteRefId = RegisterProperty<Guid>(typeof(SubscriberPlan), new PropertyInfo<Guid>("SiteRefId", global::jaltaRen.Configuration.BusinessObjects.Properties.Resources.SiteRefId, Guid.Empty, RelationshipTypes.PrivateField) { FieldName = "", FieldType = typeof(Guid) });
            }

            /// <summary>Points the base entity's Pkey and Name descriptors at this table's columns.</summary>
            internal static void Initialize()
            {
                Entity<SubscriberPlan>.Properties.Name.FieldName = Name.FieldName;
                Entity<SubscriberPlan>.Properties.ID.FieldName = ID.FieldName;
            }

            public static IPropertyInfo GetBy(string propertyName)
            {
                return GetAll()[propertyName];
            }

            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                lock (sync)
                {
                    if (mPropInfoLookup == null)
                    {
                        if (local == null) local = new SubscriberPlan();
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                        local.FieldManager.GetRegisteredProperties().ForEach(aInfo => mPropInfoLookup[aInfo.Name] = aInfo);
                    }
                }
                return mPropInfoLookup;
            }
        }

        static SubscriberPlan()
        {
            Entity<SubscriberPlan>.SetTableName("tblConfig_CA_SubscriberPlan");
            SubscriberPlan.Properties.Initialize();
        }

        private SubscriberPlan() { }

        internal SubscriberPlan(Guid aId) : base(aId) { }

        public SubscriberPlan(IQueryResult aResult, bool aIsChild) : base(aResult, aIsChild) { }

        /// <summary>A new, unsaved plan with no pattern trees (the "not assigned" entry of the lookups).</summary>
        public static SubscriberPlan EmptySubscriberPlan
        {
            get { return new SubscriberPlan(); }
        }

        public new static SubscriberPlan New()
        {
            return New(Guid.NewGuid());
        }

        /// <summary>A new plan through the data portal, with three new pattern roots, each with an empty Children collection.</summary>
        public new static SubscriberPlan New(Guid id)
        {
            SubscriberPlan plan = DataPortal.Create<SubscriberPlan>(id);
            plan.SetOutboundPatternRoot(DigitPattern.New());
            plan.GetOutboundPatternRoot().Children = new DigitPatternCollection();
            plan.SetInboundPatternRoot(DigitPattern.New());
            plan.GetInboundPatternRoot().Children = new DigitPatternCollection();
            plan.SetInternalPatternRoot(DigitPattern.New());
            plan.GetInternalPatternRoot().Children = new DigitPatternCollection();
            return plan;
        }

        private Guid m_inboundPatternRootRefId;
        private Guid m_internalPatternRootRefId;
        private Guid m_outboundPatternRootRefId;
        private int m_MinDurationToCost;

        [NotUndoable]
        private DNISCollection m_DNISCollection;
        [NotUndoable]
        private DigitPattern m_InboundPatternRoot;
        [NotUndoable]
        private DigitPattern m_InternalPatternRoot;
        [NotUndoable]
        private DigitPattern m_OutboundPatternRoot;

        [PropertyMetadataAttribute("FKInboundPatternRoot")]
        public Guid InboundPatternRootRefId
        {
            get { return m_inboundPatternRootRefId; }
            set
            {
                if (m_inboundPatternRootRefId == value) return;
                m_inboundPatternRootRefId = value;
                PropertyHasChanged(Properties.InboundPatternRootRefId);
            }
        }

        [PropertyMetadataAttribute("FKInternalPatternRoot")]
        public Guid InternalPatternRootRefId
        {
            get { return m_internalPatternRootRefId; }
            set
            {
                if (m_internalPatternRootRefId == value) return;
                m_internalPatternRootRefId = value;
                PropertyHasChanged(Properties.InternalPatternRootRefId);
            }
        }

        [PropertyMetadataAttribute("FKOutboundPatternRoot")]
        public Guid OutboundPatternRootRefId
        {
            get { return m_outboundPatternRootRefId; }
            set
            {
                if (m_outboundPatternRootRefId == value) return;
                m_outboundPatternRootRefId = value;
                PropertyHasChanged(Properties.OutboundPatternRootRefId);
            }
        }

        [PropertyMetadataAttribute("MinDurationToCost")]
        public int MinDurationToCost
        {
            get { return m_MinDurationToCost; }
        }

        /// <summary>The minimum costed duration; stored as whole seconds in MinDurationToCost.</summary>
        [PropertyMetadataAttribute("")]
        public TimeSpan MinDurationToCostTime
        {
            get { return TimeSpan.FromSeconds(m_MinDurationToCost); }
            set
            {
                int seconds = Convert.ToInt32(value.TotalSeconds);
                if (m_MinDurationToCost == seconds) return;
                m_MinDurationToCost = seconds;
                PropertyHasChanged(Properties.MinDurationToCostTime);
            }
        }

        public DigitPattern GetInboundPatternRoot()
        {
            return LoadRoot(m_inboundPatternRootRefId, ref m_InboundPatternRoot);
        }

        public DigitPattern GetInternalPatternRoot()
        {
            return LoadRoot(m_internalPatternRootRefId, ref m_InternalPatternRoot);
        }

        public DigitPattern GetOutboundPatternRoot()
        {
            return LoadRoot(m_outboundPatternRootRefId, ref m_OutboundPatternRoot);
        }

        public void SetInboundPatternRoot(DigitPattern value)
        {
            m_InboundPatternRoot = value;
            InboundPatternRootRefId = value == null ? Guid.Empty : value.ID;
        }

        public void SetInternalPatternRoot(DigitPattern value)
        {
            m_InternalPatternRoot = value;
            InternalPatternRootRefId = value == null ? Guid.Empty : value.ID;
        }

        public void SetOutboundPatternRoot(DigitPattern value)
        {
            m_OutboundPatternRoot = value;
            OutboundPatternRootRefId = value == null ? Guid.Empty : value.ID;
        }

        public void SetInboundDNISCollection(DNISCollection dnisCol)
        {
            m_DNISCollection = dnisCol;
        }

        /// <summary>The DNIS billed under this plan, loaded on first use (first page of 50).</summary>
        public DNISCollection GetInboundDNISCollection()
        {
            if (m_DNISCollection == null)
            {
                m_DNISCollection = new DNISCollection().GetAllDNISWithSubscriberPlanOrNull(ID, 1, 50);
                m_DNISCollection.ListChanged += childListChanged;
            }
            return m_DNISCollection;
        }

        [Browsable(false)]
        public override bool IsDirty
        {
            get
            {
                return base.IsDirty
                    || (m_DNISCollection != null && m_DNISCollection.IsDirty)
                    || (m_InboundPatternRoot != null && m_InboundPatternRoot.IsDirty)
                    || (m_InternalPatternRoot != null && m_InternalPatternRoot.IsDirty)
                    || (m_OutboundPatternRoot != null && m_OutboundPatternRoot.IsDirty)
                    || MembershipIsDirty;
            }
        }

        [Browsable(false)]
        public override bool IsValid
        {
            get
            {
                return base.IsValid
                    && m_InboundPatternRoot != null && m_InboundPatternRoot.IsValid
                    && m_InternalPatternRoot != null && m_InternalPatternRoot.IsValid
                    && m_OutboundPatternRoot != null && m_OutboundPatternRoot.IsValid;
            }
        }

        public override void Validate()
        {
            if (m_InboundPatternRoot != null) m_InboundPatternRoot.Validate();
            if (m_InternalPatternRoot != null) m_InternalPatternRoot.Validate();
            if (m_OutboundPatternRoot != null) m_OutboundPatternRoot.Validate();
            base.Validate();
        }

        internal override void MarkOld()
        {
            if (m_InboundPatternRoot != null) m_InboundPatternRoot.MarkOld();
            if (m_InternalPatternRoot != null) m_InternalPatternRoot.MarkOld();
            if (m_OutboundPatternRoot != null) m_OutboundPatternRoot.MarkOld();
            if (m_DNISCollection != null) m_DNISCollection.MarkOld();
            MarkMembershipOld();
            base.MarkOld();
        }

        /// <summary>Plan names are unique per table.</summary>
        protected override string[] ConstraintValues()
        {
            return new string[] { SubscriberPlan.TableName, Name };
        }

        /// <summary>Reads the pattern roots' keys only; each tree loads on first use.</summary>
        protected override void LoadFields(IQueryResult aQueryResult)
        {
            m_inboundPatternRootRefId = aQueryResult.GetField<Guid>(Properties.InboundPatternRootRefId);
            m_outboundPatternRootRefId = aQueryResult.GetField<Guid>(Properties.OutboundPatternRootRefId);
            m_internalPatternRootRefId = aQueryResult.GetField<Guid>(Properties.InternalPatternRootRefId);
            m_MinDurationToCost = aQueryResult.GetField<int>(Properties.MinDurationToCost);
        }

        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
            AddParamTo(aParams, Properties.InboundPatternRootRefId, InboundPatternRootRefId);
            AddParamTo(aParams, Properties.OutboundPatternRootRefId, OutboundPatternRootRefId);
            AddParamTo(aParams, Properties.InternalPatternRootRefId, InternalPatternRootRefId);
            AddParamTo(aParams, Properties.MinDurationToCost, MinDurationToCost);
        }

        /// <summary>The pattern roots and the DNIS are saved before the plan row that refers to them.</summary>
        protected override void InsertUpdateQueryPreOp(IDbCommand aCommand, IDbConnection aConnection)
        {
            if (m_InboundPatternRoot != null && m_InboundPatternRoot.IsDirty) DataPortal.Update(m_InboundPatternRoot);
            if (m_InternalPatternRoot != null && m_InternalPatternRoot.IsDirty) DataPortal.Update(m_InternalPatternRoot);
            if (m_OutboundPatternRoot != null && m_OutboundPatternRoot.IsDirty) DataPortal.Update(m_OutboundPatternRoot);
            if (m_DNISCollection != null && m_DNISCollection.IsDirty) DataPortal.Update(m_DNISCollection);
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Insert()
        {
            base.DataPortal_Insert();
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            base.DataPortal_Update();
        }

        protected override void AddBusinessRules()
        {
            ValidationRules.AddRule(CommonRules.StringRequired, new RuleArgs(Properties.Name, RuleSeverity.Error)
            {
                Description = global::jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorEmptyName
            }, 1);
            AddRootRule(Properties.OutboundPatternRootRefId, global::jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorInvalidOutbound, t => t.GetOutboundPatternRoot());
            AddRootRule(Properties.InboundPatternRootRefId, global::jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorInvalidInbound, t => t.GetInboundPatternRoot());
            AddRootRule(Properties.InternalPatternRootRefId, global::jaltaRen.Configuration.BusinessObjects.Properties.Resources.ErrorInvalidInternal, t => t.GetInternalPatternRoot());
        }

        /// <summary>A pattern root must carry a rate and a call type.</summary>
        private void AddRootRule(IPropertyInfo property, string description, Func<SubscriberPlan, DigitPattern> root)
        {
            ValidationRules.AddRule<SubscriberPlan, RuleArgs>((target, e) =>
            {
                var dp = root(target);
                return dp != null && dp.RateRefId != Guid.Empty && dp.CallTypeRefId != Guid.Empty;
            }, new RuleArgs(property, RuleSeverity.Error) { Description = description }, 2);
        }

        protected override void OnDeserialized(StreamingContext context)
        {
            base.OnDeserialized(context);
            if (m_DNISCollection != null) m_DNISCollection.ListChanged += childListChanged;
        }

        private static DigitPattern LoadRoot(Guid id, ref DigitPattern cached)
        {
            if (id == Guid.Empty) cached = null;
            else if (cached == null || cached.ID != id) cached = DigitPattern.GetByID(id);
            return cached;
        }

        private void childListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType != ListChangedType.Reset) PropertyHasChanged("ChildChanged");
        }
    }
}
