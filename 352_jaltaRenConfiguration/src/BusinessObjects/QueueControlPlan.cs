/*
 * A CSLA-based entity for a queue control plan: it watches one queue and affects either a
 * directory number or another queue, with delays for open and close. The static constructor sets
 * the table, copies column names onto the base property infos and registers converters, so
 * SecToDelayOpen is stored as whole seconds and SecToDelayClose as a tick string. LoadFields fills
 * the backing fields and loads the child QueueCondition collection. AdditionalParams writes the
 * fields back, and InsertUpdateQueryPostOp then saves dirty conditions. AffectedQueue, set by
 * SetAffectedQueue, decides which target is writable and validated. Hooked events turn child
 * changes into notifications and revalidation.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Configuration.BusinessObjects.Reusable;

using Csla;
using Csla.Core;
using Csla.Validation;
using Range = jaltaRen.Configuration.BusinessObjects.Util.Range;

namespace jaltaRen.Configuration.BusinessObjects
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    using CommonRules = jaltaRen.Configuration.BusinessObjects.Util.CommonRules;
    [Serializable]
    public class QueueControlPlan : Entity<QueueControlPlan>
    {
        /// <summary>
        /// Builds a new instance through the private constructor on every read, so callers never
        /// share or mutate a common empty plan.
        /// </summary>
        public static QueueControlPlan EmptyQueueControlPlan
        {
            get { return new QueueControlPlan(); }
        }

        #region Private members

        private Guid m_queueToMonitor = Guid.Empty;
        private Guid m_queueToAffect = Guid.Empty;
        private String m_dnToAffect = String.Empty;
        private TimeSpan m_secToDelayOpen;
        private TimeSpan m_secToDelayClose;
        /// <summary>
        /// -1 until SetAffectedQueue runs, which sets 1 for a directory number, 2 for an alternate
        /// queue and 0 for neither; the can-write and validation rules compare against 1 and 2.
        /// </summary>
        private Int32 m_affectedQueue = -1;

        /// <summary>
        /// NotUndoable keeps the collection reference out of CSLA's undo snapshots, so cancelling
        /// an edit does not swap the child collection back.
        /// </summary>
        [NotUndoable]
        private QueueConditionCollection m_queueConditionCollection;

        #endregion

        #region Common Properties

        /// <summary>
        /// Registered metadata for each persisted property: its name, display text, default value,
        /// database column (FieldName) and column type (FieldType).
        /// </summary>
        public static class Properties
        {
            #region Member Declarations

            /// <summary>
            /// Created on first access and used only by GetAll to reach FieldManager's list of
            /// registered properties.
            /// </summary>
            private static QueueControlPlan Local
            {
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new QueueControlPlan();
                        }
                    }

                    return local;
                }
            }

            private static QueueControlPlan local;

            public static PropertyInfo<Guid> QueueToMonitor = RegisterProperty<Guid>(typeof(QueueControlPlan), new PropertyInfo<Guid>("QueueToMonitor", "QueueToMonitor", Guid.Empty, RelationshipTypes.Foreign) { FieldName = "FKQueueToMonitor", FieldType = typeof(Guid) });
            public static PropertyInfo<Guid> QueueToAffect = RegisterProperty<Guid>(typeof(QueueControlPlan), new PropertyInfo<Guid>("QueueToAffect", "QueueToAffect", Guid.Empty, RelationshipTypes.Foreign) { FieldName = "FKQueueToAffect", FieldType = typeof(Guid) });
            public static PropertyInfo<String> DNToAffect = RegisterProperty<String>(typeof(QueueControlPlan), new PropertyInfo<String>("DNToAffect", "DNToAffect", String.Empty, RelationshipTypes.Foreign) { FieldName = "DNToAffect", FieldType = typeof(String) });
            /// <summary>
            /// The column is Int32 while the property is a TimeSpan; the converter registered in
            /// the static constructor bridges the two.
            /// </summary>
            public static PropertyInfo<TimeSpan> SecToDelayOpen = RegisterProperty<TimeSpan>(typeof(QueueControlPlan), new PropertyInfo<TimeSpan>("SecToDelayOpen", "SecToDelayOpen", default(TimeSpan), RelationshipTypes.Foreign) { FieldName = "XXSecToDelayOpen", FieldType = typeof(Int32) });
            public static PropertyInfo<Guid> SiteRefId = RegisterProperty<Guid>(typeof(QueueControlPlan), new PropertyInfo<Guid>("SiteRefId", Resources.SiteRefId, Guid.Empty, RelationshipTypes.Foreign) { FieldName = "FKSite", FieldType = typeof(Guid) });
            /// <summary>
            /// The column is a String; the converter in the static constructor stores the TimeSpan
            /// as its tick count in text.
            /// </summary>
            public static PropertyInfo<TimeSpan> SecToDelayClose = RegisterProperty<TimeSpan>(typeof(QueueControlPlan), new PropertyInfo<TimeSpan>("SecToDelayClose", "SecToDelayClose", default(TimeSpan), RelationshipTypes.Foreign) { FieldName = "XXSecToDelayClose", FieldType = typeof(String) });
            public static PropertyInfo<Guid> ID = RegisterProperty<Guid>(typeof(QueueControlPlan), new PropertyInfo<Guid>("ID", "ID", Guid.Empty, RelationshipTypes.Foreign) { FieldName = "Pkey", FieldType = typeof(Guid) });
            public static PropertyInfo<String> Name = RegisterProperty<String>(typeof(QueueControlPlan), new PropertyInfo<String>("Name", Resources.Name, String.Empty, RelationshipTypes.Foreign) { FieldName = "Name", FieldType = typeof(String) });
            public static PropertyInfo<DateTime> Created = RegisterProperty<DateTime>(typeof(QueueControlPlan), new PropertyInfo<DateTime>("Created", Resources.Created, default(DateTime), RelationshipTypes.Foreign) { FieldName = "CreatedOn", FieldType = typeof(DateTime) });
            public static PropertyInfo<DateTime> LastModified = RegisterProperty<DateTime>(typeof(QueueControlPlan), new PropertyInfo<DateTime>("LastModified", Resources.LastModified, default(DateTime), RelationshipTypes.Foreign) { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });
            public static PropertyInfo<String> CreatedBy = RegisterProperty<String>(typeof(QueueControlPlan), new PropertyInfo<String>("CreatedBy", Resources.CreatedBy, String.Empty, RelationshipTypes.Foreign) { FieldName = "CreatedBy", FieldType = typeof(String) });
            public static PropertyInfo<String> LastModifiedBy = RegisterProperty<String>(typeof(QueueControlPlan), new PropertyInfo<String>("LastModifiedBy", Resources.LastModifiedBy, String.Empty, RelationshipTypes.Foreign) { FieldName = "ModifiedBy", FieldType = typeof(String) });

            #endregion

            /// <summary>
            /// Lock object for creating the Local instance; lLookupSync separately guards the
            /// lookup dictionary.
            /// </summary>
            private static object sync = new object();

            #region Initialization

            /// <summary>
            /// Points the base Entity's Name and ID property infos at this table's "Name" and
            /// "Pkey" columns, so shared base code queries the right fields; it is called from the
            /// static constructor.
            /// </summary>
            internal static void Initialize()
            {
                Entity<QueueControlPlan>.Properties.Name.FieldName = Name.FieldName;                
                Entity<QueueControlPlan>.Properties.ID.FieldName = ID.FieldName;                
            }

            #endregion

            /// <summary>
            /// The dictionary indexer throws KeyNotFoundException for a name that is not
            /// registered.
            /// </summary>
            public static Csla.Core.IPropertyInfo GetBy(string propertyName)
            {
                return GetAll()[propertyName];
            }

            private static object lLookupSync = new object();

            private static IDictionary<String, Csla.Core.IPropertyInfo> mPropInfoLookup;

            /// <summary>
            /// Builds the name-to-PropertyInfo map once under lLookupSync and returns the same
            /// dictionary on every later call; if two registered properties share a name, the later
            /// one wins.
            /// </summary>
            public static IDictionary<String, Csla.Core.IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<String, Csla.Core.IPropertyInfo>();

                        Properties.Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => mPropInfoLookup[aInfo.Name] = aInfo);
                    }
                }

                return mPropInfoLookup;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Order matters: the table name and the column names are set before the converters are
        /// registered, and all of this runs before any instance is used.
        /// </summary>
        static QueueControlPlan()
        {
            #region Initialization

            SetTableName("tblConfig_QueueControlPlan");

            Properties.Initialize();

            // Seconds are rounded to an Int32, so sub-second parts are lost: 90.4 s is stored as
            // 90 and read back as TimeSpan.FromSeconds(90).
            PropertyConverter.GetInstance().Register<TimeSpan, Int32>(Properties.SecToDelayOpen,
                                                    ts => Convert.ToInt32(ts.TotalSeconds),
                                                    seconds => TimeSpan.FromSeconds(seconds));

            // Keeps full precision: 1.5 s is stored as "15000000" and parsed back into ticks.
            PropertyConverter.GetInstance().Register<TimeSpan, String>(Properties.SecToDelayClose,
                                                    ts => ts.Ticks.ToString(),
                                                    str =>
                                                    {
                                                        Int64 lTicks;
                                                        // If the text does not parse, TryParse leaves lTicks
                                                        // at 0, and that value goes to TicksToTimespan.
                                                        Int64.TryParse(str, out lTicks);
                                                        return TicksToTimespan(lTicks);
                                                    });
            #endregion
        }

        /// <summary>
        /// Used by EmptyQueueControlPlan and by Properties.Local.
        /// </summary>
        private QueueControlPlan() {}

        internal QueueControlPlan(Guid id) : base(id) { }

        /// <summary>
        /// Builds a plan from a query result; aIsChild is passed to the base unchanged.
        /// </summary>
        public QueueControlPlan(IQueryResult aResult, Boolean aIsChild) : base(aResult, aIsChild) { }

        #endregion

        #region Class Type Specific

        /// <summary>
        /// The setter is a plain assignment. It does not go through SetPropertyValue, so changing
        /// it marks nothing dirty and raises no PropertyChanged.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        //Given that this is assigned through presenters, it's a sneaky way to pass on data back to the UI.
        //We're not saving this value to the db.
        public int AffectedQueue
        {
            get { return m_affectedQueue; }
            set { m_affectedQueue = value; }
        }

        [PropertyMetadata("FKQueueToMonitor")]
        public Guid QueueToMonitor
        {
            get { return m_queueToMonitor; }
            // Goes through SetPropertyValue with the registered PropertyInfo, unlike the plain
            // assignment for AffectedQueue.
            set { SetPropertyValue(ref m_queueToMonitor, value, Properties.QueueToMonitor); }
        }

        [PropertyMetadata("FKQueueToAffect")]
        public Guid QueueToAffect
        {
            get { return m_queueToAffect; }
            // Its can-write rule, added in AddCanWriteRules, returns true only while AffectedQueue
            // is 2.
            set { SetPropertyValue(ref m_queueToAffect, value, Properties.QueueToAffect); }
        }

        /// <summary>
        /// Don't check the validity of the property in the setter and remove the business rule.  Sould be allowed to be empty
        /// if a Queue is being affected.
        /// </summary>
        [PropertyMetadata("DNToAffect")]
        public String DNToAffect
        {
            get { return m_dnToAffect; }
            // Its can-write rule returns true only while AffectedQueue is 1.
            set { SetPropertyValue(ref m_dnToAffect, value, Properties.DNToAffect); }
        }

        [PropertyMetadata("XXSecToDelayOpen", FieldType = typeof(Int32))]
        public TimeSpan SecToDelayOpen
        {
            get { return m_secToDelayOpen; }
            // Persisted as whole seconds, so a fractional value does not survive a save and
            // reload.
            set { SetPropertyValue(ref m_secToDelayOpen, value, Properties.SecToDelayOpen); }
        }

        [PropertyMetadata("FKSite")]
        public override Guid SiteRefId
        {
            // Delegates to the base property; the override exists so that PropertyMetadata can map
            // it to the FKSite column.
            get { return base.SiteRefId; }
            set { base.SiteRefId = value; }
        }        
        
        [PropertyMetadata("XXSecToDelayClose", FieldType = typeof(String))]
        public TimeSpan SecToDelayClose
        {
            get { return m_secToDelayClose; }
            set { SetPropertyValue(ref m_secToDelayClose, value, Properties.SecToDelayClose); }
        }

        public override bool IsDirty
        {
            get
            {
                // A collection that was never loaded (null) never makes the plan dirty;
                // InsertUpdateQueryPostOp uses the same test to decide whether to save the
                // children.
                return base.IsDirty || ((m_queueConditionCollection != null) && m_queueConditionCollection.IsDirty);
            }
        }
        #endregion

        #region Collections

        /// <summary>
        /// Loads lazily: on the first call it installs an empty collection through
        /// SetQueueConditions, so the events are hooked, then loads it; later calls return the same
        /// instance.
        /// </summary>
        public QueueConditionCollection GetQueueConditions()
        {
            if (m_queueConditionCollection == null)
            {
                SetQueueConditions(new QueueConditionCollection());

                // Fills the collection with the conditions whose QueueConditionId equals this
                // plan's ID.
                m_queueConditionCollection.Where(QueueCondition.Properties.QueueConditionId, ID).Load();
            }

            return m_queueConditionCollection;
        }

        /// <summary>
        /// Unhooks the old collection first, so it stops calling into this plan, then hooks the new
        /// one; passing null leaves no collection, and the next GetQueueConditions reloads it from
        /// the database.
        /// </summary>
        public void SetQueueConditions(QueueConditionCollection aQueueConditions)
        {
            UnhookQueueConditionEvents();

            m_queueConditionCollection = aQueueConditions;

            HookQueueConditionEvents();
        }

        #endregion

        /// <summary>
        /// A non-empty DN takes precedence over a queue: with DN "5551234" and QueueToAffect also
        /// set, the result is 1; with only QueueToAffect set it is 2; with neither it is 0.
        /// </summary>
        public void SetAffectedQueue()
        {
            if (DNToAffect != String.Empty) { AffectedQueue = 1; return; }

            if (QueueToAffect != Guid.Empty) { AffectedQueue = 2; return; }

            AffectedQueue = 0;
        }

        #region Business Rules    

        /// <summary>
        /// Ties the writability of DNToAffect and QueueToAffect to AffectedQueue being 1 or 2, so
        /// AffectedQueue must be set before either setter is used.
        /// </summary>
        protected override void AddCanWriteRules()
        {
            base.AddCanWriteRules();

            AddCanWriteRule(Properties.DNToAffect, IsDirectoryNumberAffected);
            AddCanWriteRule(Properties.QueueToAffect, IsAlternateQueueAffected);
        }

        /// <summary>
        /// The third argument is the rule priority: the Name check runs first, then the
        /// alternate-queue check, then the directory number check.
        /// </summary>
        protected override void AddBusinessRules()
        {
            #region Add Rules
            ValidationRules.AddRule(CommonRules.StringRequired, new RuleArgs(Properties.Name.Name, RuleSeverity.Error) { Description = String.Format(Resources.Invalid_EmptyField, Resources.Name) }, 1);
            // Fails only when AffectedQueue is 2 and QueueToAffect is Guid.Empty.
            ValidationRules.AddRule(GuidRequiredAlternateQueue, new RuleArgs(Properties.QueueToAffect, RuleSeverity.Error) { Description = String.Format(Resources.Invalid_NotSelected, Resources.Queue) }, 2);
            // DialableValidator builds the RuleArgs, with its message and a digit Range of 1 to 7,
            // that VerifyDirectoryNumber hands on to RegExMatch.
            ValidationRules.AddRule<QueueControlPlan, RuleArgs>(VerifyDirectoryNumber, CommonRules.DialableValidator(Properties.DNToAffect.Name, Resources.ErrorDialable7Digits, new Range(1, 7)), 3);

            #endregion
        }

        /// <summary>
        /// Supplies the table name and the plan's Name to the base class as this entity's
        /// constraint values.
        /// </summary>
        protected override string[] ConstraintValues()
        {
            return new[] { TableName, Name };
        }

        #endregion

        /// <summary>
        /// Runs after the base insert or update, so the plan's own row is written before the dirty
        /// conditions are sent through DataPortal.Update; an unloaded collection is skipped.
        /// </summary>
        protected override void InsertUpdateQueryPostOp(IDbConnection aConnection)
        {
            base.InsertUpdateQueryPostOp(aConnection);

            if ((m_queueConditionCollection != null) && m_queueConditionCollection.IsDirty)
            {
                DataPortal.Update(m_queueConditionCollection);
            }
        }

        #region Loading / Saving / Marking / Serializing

        /// <summary>
        /// Each value is keyed by its PropertyInfo, so the converters registered for the two delay
        /// properties can map the TimeSpans to their column types.
        /// </summary>
        protected override void AdditionalParams(IDictionary<String, Object> aParams)
        {
            AddParamTo(aParams, Properties.QueueToMonitor, QueueToMonitor);
            AddParamTo(aParams, Properties.QueueToAffect, QueueToAffect);
            AddParamTo(aParams, Properties.DNToAffect, DNToAffect);
            AddParamTo(aParams, Properties.SecToDelayOpen, SecToDelayOpen);            
            AddParamTo(aParams, Properties.SecToDelayClose, SecToDelayClose);
            AddParamTo(aParams, Properties.SiteRefId, SiteRefId);

            AddRedundantParams(aParams);
        }

        /// <summary>
        /// Assigns the backing fields directly, which bypasses SetPropertyValue and its can-write
        /// rules; only SiteRefId goes through its setter, into the base class.
        /// </summary>
        protected override void LoadFields(IQueryResult aQueryResult)
        {
            m_queueToMonitor        = aQueryResult.GetField<Guid>(Properties.QueueToMonitor);
            m_queueToAffect         = aQueryResult.GetField<Guid>(Properties.QueueToAffect);
            m_dnToAffect            = aQueryResult.GetField<String>(Properties.DNToAffect);
            m_secToDelayOpen        = aQueryResult.GetField<TimeSpan>(Properties.SecToDelayOpen);
            m_secToDelayClose       = aQueryResult.GetField<TimeSpan>(Properties.SecToDelayClose);
            SiteRefId               = aQueryResult.GetField<Guid>(Properties.SiteRefId);

            // Loading a plan also loads its conditions; if a collection is already set,
            // GetQueueConditions returns it and no query runs.
            m_queueConditionCollection = GetQueueConditions();
        }

        /// <summary>
        /// Unhooks before marking and rehooks after, so any change events raised while the children
        /// and the plan are marked old do not reach this plan's handlers and trigger revalidation.
        /// </summary>
        internal override void MarkOld()
        {
            UnhookQueueConditionEvents();

            if (m_queueConditionCollection != null)
            {
                m_queueConditionCollection.MarkOld();
            }

            base.MarkOld();

            HookQueueConditionEvents();
        }

        #region Serialization

        /// <summary>
        /// Reattaches the handlers once deserialization finishes, so a deserialized plan keeps
        /// relaying child changes.
        /// </summary>
        protected override void OnDeserialized(System.Runtime.Serialization.StreamingContext context)
        {
            base.OnDeserialized(context);

            HookQueueConditionEvents();
        }

        #region Hooks

        /// <summary>
        /// Always paired with UnhookQueueConditionEvents: hooking twice without unhooking would
        /// subscribe each handler twice and send every notification twice.
        /// </summary>
        private void HookQueueConditionEvents()
        {
            if (m_queueConditionCollection != null)
            {
                m_queueConditionCollection.ListChanged += MonitorQueueConditionCollection;

                foreach (QueueCondition lQueueCondition in m_queueConditionCollection)
                {
                    lQueueCondition.PropertyChanged += MonitorQueueCondition;
                }
            }
        }

        private void UnhookQueueConditionEvents()
        {
            if (m_queueConditionCollection != null)
            {
                m_queueConditionCollection.ListChanged -= MonitorQueueConditionCollection;

                foreach (QueueCondition lQueueCondition in m_queueConditionCollection)
                {
                    lQueueCondition.PropertyChanged -= MonitorQueueCondition;
                }
            }
        }

        /// <summary>
        /// A NewIndex below 0, such as on a reset, skips the per-item step; otherwise the handler
        /// is first removed from the item at that index and then added back, so the item never
        /// holds two subscriptions. Removing a handler that was never added does nothing.
        /// </summary>
        private void MonitorQueueConditionCollection(object aSender, ListChangedEventArgs aArgs)
        {
            if (aArgs.NewIndex >= 0)
            {
                #region Unhook PropertyChanged handler

                // NewIndex is Item beign changed
                if ((m_queueConditionCollection != null) && (aArgs.NewIndex < m_queueConditionCollection.Count) && (m_queueConditionCollection[aArgs.NewIndex] != null)) m_queueConditionCollection[aArgs.NewIndex].PropertyChanged -= MonitorQueueCondition;

                #endregion

                #region Hook PropertyChanged handler

                // NewIndex is Item beign changed
                if (aArgs.ListChangedType == ListChangedType.ItemAdded
                    || aArgs.ListChangedType == ListChangedType.ItemDeleted
                    || aArgs.ListChangedType == ListChangedType.ItemChanged)
                {
                    // Re-checks the bounds: after an ItemDeleted, NewIndex can equal Count, and
                    // then nothing is hooked.
                    if ((m_queueConditionCollection != null) && (aArgs.NewIndex < m_queueConditionCollection.Count) && (m_queueConditionCollection[aArgs.NewIndex] != null)) m_queueConditionCollection[aArgs.NewIndex].PropertyChanged += MonitorQueueCondition;
                }

                #endregion
            }

            // Every list change raises the notifications and revalidates the plan, whether or not
            // an item was rehooked.
            FireQueueConditionPropertyChanged();
            Validate();
        }

        /// <summary>
        /// An edit to a single condition only relays the notifications; unlike a list change, it
        /// does not call Validate.
        /// </summary>
        private void MonitorQueueCondition(object aSender, PropertyChangedEventArgs aArgs)
        {
            FireQueueConditionPropertyChanged();
        }

        /// <summary>
        /// The names ChildChanged and QueueCondition are not properties of this class, so listeners
        /// have to match on these exact strings.
        /// </summary>
        private void FireQueueConditionPropertyChanged()
        {
            OnPropertyChanged("ChildChanged");
            OnPropertyChanged("QueueCondition");
        }

        #endregion

        #endregion

        #endregion

        #region Business Rules Methods

        /// <summary>
        /// The target is cast with "as", so a target that is not a QueueControlPlan throws
        /// NullReferenceException; the rule arguments are ignored.
        /// </summary>
        private static Boolean IsDirectoryNumberAffected(object target, RuleArgs e)
        {
            if ((target as QueueControlPlan).AffectedQueue == 1) { return true; }

            return false;
        }

        private static Boolean IsAlternateQueueAffected(object target, RuleArgs e)
        {
            if ((target as QueueControlPlan).AffectedQueue == 2) { return true; }

            return false;
        }


        /// <summary>
        /// Passes whenever a DN is not the chosen target; for example, with AffectedQueue 2 the
        /// value "abc" still passes.
        /// </summary>
        private static Boolean VerifyDirectoryNumber(QueueControlPlan aQueue, RuleArgs aArgs)
        {
            if (!IsDirectoryNumberAffected(aQueue, null)) { return true; }

            #region Verify what we got is a DN, not something else

            // When a DN is the target, it must be non-empty and must match the pattern carried by
            // aArgs.
            return (!String.IsNullOrEmpty(aQueue.DNToAffect) &&
                    CommonRules.RegExMatch(aQueue, aArgs));
            #endregion                       
        }
      

        /// <summary>
        /// The || short-circuits, so the property is read only when AffectedQueue is 2; it is read
        /// by name from e.PropertyName through VB CallByName and cast to Guid.
        /// </summary>
        private static Boolean GuidRequiredAlternateQueue(object target, RuleArgs e)
        {

            Boolean lResult = (target as QueueControlPlan).AffectedQueue != 2 ||
                      ((Guid)Microsoft.VisualBasic.Interaction.CallByName(target, e.PropertyName, Microsoft.VisualBasic.CallType.Get) != Guid.Empty);
            return lResult;
        }
        #endregion
    }
}
